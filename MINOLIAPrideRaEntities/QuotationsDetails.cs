/*
 * Holds one quotation line as plain properties read from a data reader row through
 * EntityReader.Fill, and QuotationsID ties the line to its quotation.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// One line of a quotation.
    /// </summary>
    public class QuotationsDetails
    {
        public QuotationsDetails()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public QuotationsDetails(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid QuotationsID { get; set; }
        public Guid ProductID { get; set; }
        public string ProductName { get; set; } = "";
        /// <summary>
        /// UnitPrice, OrderPrice, Quantity and Amount are all stored values, and Amount is not
        /// computed from the others here.
        /// </summary>
        public decimal UnitPrice { get; set; }
        public decimal OrderPrice { get; set; }
        public int Quantity { get; set; }
        public decimal Amount { get; set; }
        public string SpecialInstruction { get; set; } = "";
        public bool CanApplyDiscount { get; set; }
        public string Remarks { get; set; } = "";
        /// <summary>
        /// This line status is separate from the header's QuotationsStatus, and nothing here keeps
        /// the two in step.
        /// </summary>
        public string QuotationsStatus { get; set; } = "";
        public bool IsMiscellaneous { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
