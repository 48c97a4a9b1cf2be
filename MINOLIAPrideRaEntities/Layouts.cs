using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A table of the restaurant floor plan.
    /// </summary>
    public class Layouts
    {
        public Layouts()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public Layouts(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid TableID { get; set; }
        public string TableName { get; set; } = "";
        public int TableCapacity { get; set; }
        public Guid CreatedBy { get; set; }
        public bool IsActive { get; set; }
        public string TableType { get; set; } = "";
        public string TablePosition { get; set; } = "";
    }
}
