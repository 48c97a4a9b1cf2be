using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A tax applied to an order.
    /// </summary>
    public class OrdersTax
    {
        public OrdersTax()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public OrdersTax(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid TaxID { get; set; }
        public string TaxName { get; set; } = "";
        public string TaxType { get; set; } = "";
        public decimal TaxValue { get; set; }
        public decimal TaxAmount { get; set; }
    }
}
