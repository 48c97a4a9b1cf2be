using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for happy-hour promotions, including enable state and display times.
    /// </summary>
    public class HappyHourPromoDB
    {
        /// <summary>
        /// An empty PromoID is sent as DBNull.
        /// </summary>
        public static HappyHours GetItem(Guid PromoID)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@PromoID", (PromoID != Guid.Empty) ? (object)PromoID : DBNull.Value)
            };
            return SQLHelper.RetrieveObject<HappyHours>("spGetHappyHourPromos", parameters);
        }

        /// <summary>
        /// Same filter as GetItem, returning every matching promotion.
        /// </summary>
        public static List<HappyHours> GetList(Guid PromoID)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@PromoID", (PromoID != Guid.Empty) ? (object)PromoID : DBNull.Value)
            };
            return SQLHelper.RetrieveList<HappyHours>("spGetHappyHourPromos", parameters);
        }

        /// <summary>
        /// Inserts or updates a promotion; only a new one (empty UniqueID) is forced enabled.
        /// </summary>
        public static void Save(HappyHours Promo)
        {
            // This check must run before the parameter list, which replaces an empty UniqueID with
            // a new GUID.
            if (Promo.UniqueID == Guid.Empty)
            {
                Promo.IsEnabled = true;
            }
            // StartTime and EndTime use DateTime.MinValue as unset; the display times are strings,
            // so null or empty is sent as DBNull.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@PromoID", (Promo.UniqueID == Guid.Empty) ? Promo.UniqueID = Guid.NewGuid() : Promo.UniqueID),
                new SqlParameter("@PromoName",(Promo.PromoName == null || string.IsNullOrEmpty(Promo.PromoName)) ? (object)DBNull.Value : Promo.PromoName),
                new SqlParameter("@StartTime", (Promo.StartTime != DateTime.MinValue) ? Promo.StartTime: (object)DBNull.Value),
                new SqlParameter("@EndTime", (Promo.EndTime != DateTime.MinValue) ? Promo.EndTime: (object)DBNull.Value),
                new SqlParameter("@IsEnabled", Promo.IsEnabled),
                new SqlParameter("@DisplayStartTime",(Promo.DisplayStartTime == null || string.IsNullOrEmpty(Promo.DisplayStartTime)) ? (object)DBNull.Value : Promo.DisplayStartTime),
                new SqlParameter("@DisplayEndTime",(Promo.DisplayEndTime == null || string.IsNullOrEmpty(Promo.DisplayEndTime)) ? (object)DBNull.Value : Promo.DisplayEndTime),
                new SqlParameter("@CreatedBy", (Promo.CreatedBy != Guid.Empty) ? Promo.CreatedBy : (object)DBNull.Value)
            };
            SQLHelper.ExecuteQuery("spAddOrUpdateHappyHourPromo", parameters);
        }

        /// <summary>
        /// An empty TableID is sent as DBNull to spRemoveHappyHourPromos.
        /// </summary>
        public static void Delete(Guid TableID)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@PromoID", (TableID != Guid.Empty) ? (object)TableID : DBNull.Value)
            };
            SQLHelper.ExecuteQuery("spRemoveHappyHourPromos", parameters);
        }
    }
}
