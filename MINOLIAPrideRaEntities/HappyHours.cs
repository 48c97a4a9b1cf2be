using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A happy-hour promotion and the hours it runs.
    /// </summary>
    public class HappyHours
    {
        public HappyHours()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public HappyHours(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public string PromoName { get; set; } = "";
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool IsEnabled { get; set; }
        public string DisplayStartTime { get; set; } = "";
        public string DisplayEndTime { get; set; } = "";
        public Guid CreatedBy { get; set; }
    }
}
