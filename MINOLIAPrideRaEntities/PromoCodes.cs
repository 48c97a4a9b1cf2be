/*
 * Holds one promotion code row as plain properties read from a data reader through
 * EntityReader.Fill. The class itself does no checking of dates, price range or usage.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A promotion code customers enter.
    /// </summary>
    public class PromoCodes
    {
        public PromoCodes()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public PromoCodes(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string PromoType { get; set; } = "";
        public string PromoCode { get; set; } = "";
        public string DiscountType { get; set; } = "";
        public decimal Discount { get; set; }
        /// <summary>
        /// A date that is never set stays at DateTime.MinValue, and nothing here requires StartDate
        /// to come before EndDate or PriceRangeFrom to be below PriceRangeTo.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal PriceRangeFrom { get; set; }
        public decimal PriceRangeTo { get; set; }
        public bool UseFromPrice { get; set; }
        public int MaxUsage { get; set; }
        /// <summary>
        /// MaxUsage and AvailableUsage are separate ints, and nothing here lowers AvailableUsage or
        /// caps it at MaxUsage.
        /// </summary>
        public int AvailableUsage { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
