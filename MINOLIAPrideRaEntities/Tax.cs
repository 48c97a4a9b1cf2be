using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A tax rate.
    /// </summary>
    public class Tax
    {
        public Tax()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public Tax(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid TaxID { get; set; }
        public string TaxName { get; set; } = "";
        public string TaxDescription { get; set; } = "";
        public string TaxType { get; set; } = "";
        public decimal TaxValue { get; set; }
        public Guid CreatedBy { get; set; }
        public bool IsActive { get; set; }
        public bool ApplyTaxAsDefault { get; set; }
    }
}
