/*
 * Loads, saves and deletes happy hour promotion records by calling stored procedures through
 * SQLHelper. GetItem and GetList send the same promo ID filter to one read procedure and differ
 * only in whether one HappyHours or many are mapped. Save and Delete each call their own
 * procedure. An empty promo ID is sent as SQL NULL in every method except Save, which first
 * replaces it with a new ID.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.Utilities;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class HappyHourPromoDB
    {
        #region "Methods"

        public static HappyHours GetItem(Guid PromoID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromoID", PromoID != Guid.Empty ? PromoID : (object)DBNull.Value));

            return SQLHelper.RetrieveObject<HappyHours>("spGetHappyHourPromos", parameters);
        }

        public static List<HappyHours> GetList(Guid PromoID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromoID", PromoID != Guid.Empty ? PromoID : (object)DBNull.Value));

            return SQLHelper.RetrieveList<HappyHours>("spGetHappyHourPromos", parameters);
        }

        public static void Save(HappyHours Promo)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            if (Promo.UniqueID == Guid.Empty)
            {
                // A promo without an ID is treated as new: it gets a fresh ID and is forced to
                // enabled. An existing promo keeps whatever IsEnabled the caller set. Both changes
                // stay on the caller's object after Save returns.
                Promo.UniqueID = Guid.NewGuid();
                Promo.IsEnabled = true;
            }

            parameters.Add(new SqlParameter("@PromoID", Promo.UniqueID != Guid.Empty ? Promo.UniqueID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@PromoName", string.IsNullOrEmpty(Promo.PromoName) ? (object)DBNull.Value : Promo.PromoName));
            parameters.Add(new SqlParameter("@StartTime", Promo.StartTime != DateTime.MinValue ? Promo.StartTime : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@EndTime", Promo.EndTime != DateTime.MinValue ? Promo.EndTime : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@IsEnabled", Promo.IsEnabled));
            // The display times are strings sent separately from the StartTime and EndTime values,
            // and a null or empty string is sent as NULL.
            parameters.Add(new SqlParameter("@DisplayStartTime", string.IsNullOrEmpty(Promo.DisplayStartTime) ? (object)DBNull.Value : Promo.DisplayStartTime));
            parameters.Add(new SqlParameter("@DisplayEndTime", string.IsNullOrEmpty(Promo.DisplayEndTime) ? (object)DBNull.Value : Promo.DisplayEndTime));
            parameters.Add(new SqlParameter("@CreatedBy", Promo.CreatedBy != Guid.Empty ? Promo.CreatedBy : (object)DBNull.Value));

            SQLHelper.ExecuteQuery("spAddOrUpdateHappyHourPromo", parameters);
        }

        public static void Delete(Guid PromoID)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromoID", PromoID != Guid.Empty ? PromoID : (object)DBNull.Value));

            SQLHelper.ExecuteQuery("spRemoveHappyHourPromos", parameters);
        }

        #endregion
    }
}
