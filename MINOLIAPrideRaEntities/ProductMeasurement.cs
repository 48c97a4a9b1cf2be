using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A size or unit a product is sold in.
    /// </summary>
    public class ProductMeasurement
    {
        public ProductMeasurement()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ProductMeasurement(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string MeasurementName { get; set; } = "";
        public int SequenceNo { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
