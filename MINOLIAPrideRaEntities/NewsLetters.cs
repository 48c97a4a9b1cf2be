using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A newsletter e-mail.
    /// </summary>
    public class NewsLetters
    {
        public NewsLetters()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public NewsLetters(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string EmailSubject { get; set; } = "";
        public string EmailMessage { get; set; } = "";
        public bool IsNewsLetterSent { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
