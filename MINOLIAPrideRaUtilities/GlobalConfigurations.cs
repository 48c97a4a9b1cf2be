using System;
using System.Configuration;

namespace MINOLIA.PrideRa.Utilities
{
    /// <summary>
    /// Settings shared by the data layer, the tills and the web site.
    /// </summary>
    public static class GlobalConfigurations
    {
        /// <summary>
        /// Whether a record is new or already stored. The spellings of one state share one value,
        /// because the procedures receive it as an int.
        /// </summary>
        public enum Mode
        {
            Add = 1,
            Edit = 2
        }

        /// <summary>
        /// Reads the appSettings of the program's config file.
        /// </summary>
        public static class AppConfiguration
        {
            /// <summary>
            /// The main database.
            /// </summary>
            public static string ConnectionString
            {
                get { return ConfigurationManager.AppSettings["ConnectionString"]; }
            }

            /// <summary>
            /// The till's offline copy of the database.
            /// </summary>
            public static string LocalConnectionString()
            {
                return ConfigurationManager.AppSettings["LocalConnectionString"];
            }

            /// <summary>
            /// Copies of each receipt to print; none when the setting is missing.
            /// </summary>
            public static short ReceiptCount()
            {
                short count;
                return short.TryParse(ConfigurationManager.AppSettings["ReceiptCount"], out count) ? count : (short)0;
            }
        }
    }
}
