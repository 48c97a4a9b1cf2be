using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// One product of a promotion.
    /// </summary>
    public class PromotionDetails
    {
        public PromotionDetails()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public PromotionDetails(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid PromotionID { get; set; }
        public Guid ProductsID { get; set; }
        public string PromoType { get; set; } = "";
        public string DiscountType { get; set; } = "";
        public decimal Discount { get; set; }
        public int BuyingQty { get; set; }
        public int DiscountQty { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
