/*
 * Reads and saves promo codes through spGetPromoCode and spAddOrUpdatePromoCode. Each read can
 * filter by promo code ID, by the code text, by a keyword, or by any mix of these. Guid.Empty and
 * null or empty strings are all sent as NULL. The readers differ only in returning one entity, a
 * list, a DataTable or a DataSet. Save stamps Mode and a UniqueID on the entity and, unlike the
 * newsletter and payment saves, also passes that Mode to the procedure.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{
    public class PromoCodesDB
    {
        #region Public Methods
        /// <summary>
        /// To look up by the code text alone, pass Guid.Empty and a null keyword, as in
        /// GetItem(Guid.Empty, "SUMMER", null).
        /// </summary>
        public static MINOLIA.PrideRa.Entities.PromoCodes GetItem(System.Guid promoCodeID, string promoCode, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@PromoCodeID", promoCodeID != System.Guid.Empty ? (object)promoCodeID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(promoCode) ? (object)promoCode : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveObject<MINOLIA.PrideRa.Entities.PromoCodes>("spGetPromoCode", cmdParms);
        }

        /// <summary>
        /// Takes the same three optional filters as GetItem, but maps every returned row into the
        /// list.
        /// </summary>
        public static List<MINOLIA.PrideRa.Entities.PromoCodes> GetList(System.Guid promoCodeID, string promoCode, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@PromoCodeID", promoCodeID != System.Guid.Empty ? (object)promoCodeID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(promoCode) ? (object)promoCode : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.RetrieveList<MINOLIA.PrideRa.Entities.PromoCodes>("spGetPromoCode", cmdParms);
        }

        public static DataTable GetDataTable(System.Guid promoCodeID, string promoCode, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@PromoCodeID", promoCodeID != System.Guid.Empty ? (object)promoCodeID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(promoCode) ? (object)promoCode : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetPromoCode", cmdParms);
        }

        public static DataSet GetDataSet(System.Guid promoCodeID, string promoCode, string keyword)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@PromoCodeID", promoCodeID != System.Guid.Empty ? (object)promoCodeID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(promoCode) ? (object)promoCode : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetPromoCode", cmdParms);
        }

        /// <summary>
        /// Changes the passed promo code in place, and the caller's object carries the key used for
        /// the save.
        /// </summary>
        public static void Save(MINOLIA.PrideRa.Entities.PromoCodes myPromoCode)
        {
            // The empty-UniqueID check must come before the ID is assigned, or every save would
            // look like an edit.
            myPromoCode.Mode = myPromoCode.UniqueID == System.Guid.Empty ? MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add : MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Edit;
            myPromoCode.UniqueID = myPromoCode.UniqueID == System.Guid.Empty ? System.Guid.NewGuid() : myPromoCode.UniqueID;

            if (myPromoCode.Mode == MINOLIA.PrideRa.Utilities.GlobalConfigurations.Mode.Add)
            {
                // Newly added codes are forced active, while an edit keeps the caller's IsActive.
                myPromoCode.IsActive = true;
            }

            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@PromoCodeID", myPromoCode.UniqueID));
            cmdParms.Add(new SqlParameter("@PromoType", !string.IsNullOrEmpty(myPromoCode.PromoType) ? (object)myPromoCode.PromoType : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(myPromoCode.PromoCode) ? (object)myPromoCode.PromoCode : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@DiscountType", !string.IsNullOrEmpty(myPromoCode.DiscountType) ? (object)myPromoCode.DiscountType : System.DBNull.Value));
            // A Discount of 0 goes as NULL, so the procedure cannot tell no discount from a
            // discount of 0.
            cmdParms.Add(new SqlParameter("@Discount", myPromoCode.Discount == 0.0m ? System.DBNull.Value : (object)myPromoCode.Discount));
            // DateTime.MinValue, the default of an unset DateTime, is sent as NULL, and EndDate
            // below gets the same mapping.
            cmdParms.Add(new SqlParameter("@StartDate", myPromoCode.StartDate == System.DateTime.MinValue ? System.DBNull.Value : (object)myPromoCode.StartDate));
            cmdParms.Add(new SqlParameter("@EndDate", myPromoCode.EndDate == System.DateTime.MinValue ? System.DBNull.Value : (object)myPromoCode.EndDate));
            // Price bounds of 0 become NULL, so a range from 0 to 100 is sent as NULL and 100.
            cmdParms.Add(new SqlParameter("@PriceRangeFrom", myPromoCode.PriceRangeFrom == 0.0m? System.DBNull.Value : (object)myPromoCode.PriceRangeFrom));
            cmdParms.Add(new SqlParameter("@PriceRangeTo", myPromoCode.PriceRangeTo == 0.0m ? System.DBNull.Value : (object)myPromoCode.PriceRangeTo));
            // UseFromPrice is a plain flag, sent as-is with no NULL mapping.
            cmdParms.Add(new SqlParameter("@UseFromPrice", myPromoCode.UseFromPrice));
            // A MaxUsage of 0 is sent as NULL, no usage limit; AvailableUsage is then NULL too,
            // while a limited code that is used up is stored with 0 left.
            cmdParms.Add(new SqlParameter("@MaxUsage", myPromoCode.MaxUsage == 0 ? System.DBNull.Value : (object)myPromoCode.MaxUsage));
            // The test reads MaxUsage, not AvailableUsage. So a stale AvailableUsage such as 5 on
            // an unlimited code is discarded rather than stored.
            cmdParms.Add(new SqlParameter("@AvailableUsage", myPromoCode.MaxUsage == 0 ? System.DBNull.Value : (object)myPromoCode.AvailableUsage));
            cmdParms.Add(new SqlParameter("@CreatedBy", myPromoCode.UserAccountID != System.Guid.Empty ? (object)myPromoCode.UserAccountID : System.DBNull.Value));
            cmdParms.Add(new SqlParameter("@IsActive", myPromoCode.IsActive));
            // Passes the Add or Edit decision made above to the procedure as well.
            cmdParms.Add(new SqlParameter("@Mode", myPromoCode.Mode));


            // After this returns, myPromoCode.UniqueID holds the key that was sent, including a
            // newly generated one.
            SQLHelper.ExecuteQuery("spAddOrUpdatePromoCode", cmdParms);
        }
        #endregion Public Methods
    }
}
