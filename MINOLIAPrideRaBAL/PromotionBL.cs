using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class PromotionBL
    {
        /// <summary>
        /// The promotions that run at some time between startDate and endDate, with their products.
        /// </summary>
        public static List<Promotion> GetList(Guid promotionID, DateTime startDate, DateTime endDate, string keyword)
        {
            return PromotionDB.GetList(promotionID, startDate, endDate, keyword);
        }
    }
}
