/*
 * Holds a promotion header and the products it covers. The scalar properties are read from a data
 * reader row through EntityReader.Fill, and PromotionDetailsList starts empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A promotion with the products it covers.
    /// </summary>
    public class Promotion
    {
        public Promotion()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public Promotion(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string PromotionName { get; set; } = "";
        public string PromoType { get; set; } = "";
        /// <summary>
        /// The date window and the order-total range are stored as given, and nothing here checks
        /// that a date or a total falls inside them.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public decimal OrderTotalFrom { get; set; }
        public decimal OrderTotalTo { get; set; }
        public bool UseFromPrice { get; set; }
        public int MaxUsage { get; set; }
        public int AvailableUsage { get; set; }
        public Guid UserAccountID { get; set; }
        /// <summary>
        /// Each PromotionDetails carries its own PromotionID and ProductsID, and adding an entry to
        /// this list does not set its PromotionID.
        /// </summary>
        public List<PromotionDetails> PromotionDetailsList { get; set; } = new List<PromotionDetails>();
    }
}
