using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A size a product is sold in and how many base units it holds.
    /// </summary>
    public class ProductsXMeasurements
    {
        public ProductsXMeasurements()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ProductsXMeasurements(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid ProductsXMeasurementID { get; set; }
        public Guid BaseSizeID { get; set; }
        public Guid TargetSizeID { get; set; }
        public Guid ProductID { get; set; }
        public int TargetConversion { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatedBy { get; set; }
        public string TargetSizeName { get; set; } = "";
    }
}
