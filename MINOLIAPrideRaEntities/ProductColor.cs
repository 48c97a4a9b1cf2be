using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A product colour.
    /// </summary>
    public class ProductColor
    {
        public ProductColor()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ProductColor(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string ColorName { get; set; } = "";
        public int SequenceNo { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
