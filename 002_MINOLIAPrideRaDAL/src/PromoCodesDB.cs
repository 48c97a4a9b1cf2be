using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for promotion codes; every call goes through the spGetPromoCode or
    /// spAddOrUpdatePromoCode stored procedures.
    /// </summary>
    public class PromoCodesDB
    {
        //Gets single item
        public static PromoCodes GetItem(Guid productCodeID, string promoCode, string keyword)
        {
            var param = new List<SqlParameter>();
            // Guid.Empty, null or empty strings are sent as DBNull, so an unset argument reaches
            // the procedure as NULL rather than as a real value to match.
            param.Add(new SqlParameter("@PromoCodeID", productCodeID == Guid.Empty ? (object) DBNull.Value : productCodeID));
            param.Add(new SqlParameter("@PromoCode", string.IsNullOrEmpty(promoCode) ? (object) DBNull.Value : promoCode));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object) DBNull.Value : keyword));
            // All four getters send the same three parameters to the same procedure and differ
            // only in the SQLHelper call that shapes the result.
            return SQLHelper.RetrieveObject<PromoCodes>("spGetPromoCode", param);
        }

        //Gets List
        public static List<PromoCodes> GetList(Guid productCodeID, string promoCode, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@PromoCodeID", productCodeID == Guid.Empty ? (object)DBNull.Value : productCodeID));
            param.Add(new SqlParameter("@PromoCode", string.IsNullOrEmpty(promoCode) ? (object)DBNull.Value : promoCode));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.RetrieveList<PromoCodes>("spGetPromoCode", param);
        }

        //Gets Data Table
        public static DataTable GetDataTable(Guid productCodeID, string promoCode, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@PromoCodeID", productCodeID == Guid.Empty ? (object)DBNull.Value : productCodeID));
            param.Add(new SqlParameter("@PromoCode", string.IsNullOrEmpty(promoCode) ? (object)DBNull.Value : promoCode));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.ExecuteDataTable("spGetPromoCode", param);
        }

        //Gets Dataset
        public static DataSet GetDataSet(Guid productCodeID, string promoCode, string keyword)
        {
            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@PromoCodeID", productCodeID == Guid.Empty ? (object)DBNull.Value : productCodeID));
            param.Add(new SqlParameter("@PromoCode", string.IsNullOrEmpty(promoCode) ? (object)DBNull.Value : promoCode));
            param.Add(new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword));
            return SQLHelper.ExecuteDataSet("spGetPromoCode", param);
        }

        //Save Single Record
        public static void Save(PromoCodes myPromoCode)
        {
            // Mode must be decided before UniqueID is filled in below, because that step makes
            // every id non-empty and would turn every save into an EDIT.
            myPromoCode.Mode = myPromoCode.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.ADD : GlobalConfigurations.Mode.EDIT;
            // A new record gets its id here, so after Save returns the caller's object always
            // holds the id that was written.
            myPromoCode.UniqueID = myPromoCode.UniqueID == Guid.Empty ? Guid.NewGuid() : myPromoCode.UniqueID;

            if (myPromoCode.Mode == GlobalConfigurations.Mode.ADD)
            {
                // Only new records are forced active; an edit sends whatever IsActive the caller
                // set, so saving can also deactivate a record.
                myPromoCode.IsActive = true;
            }

            var param = new List<SqlParameter>();
            param.Add(new SqlParameter("@PromoCodeID", myPromoCode.UniqueID));
            param.Add(new SqlParameter("@PromoType", string.IsNullOrEmpty(myPromoCode.PromoType) ? (object) DBNull.Value : myPromoCode.PromoType));
            param.Add(new SqlParameter("@PromoCode", string.IsNullOrEmpty(myPromoCode.PromoCode) ? (object) DBNull.Value : myPromoCode.PromoCode));
            param.Add(new SqlParameter("@DiscountType", string.IsNullOrEmpty(myPromoCode.DiscountType) ? (object) DBNull.Value : myPromoCode.DiscountType));
            // A zero Discount is sent as NULL, so a discount of exactly 0 cannot be stored as 0
            // through this method.
            param.Add(new SqlParameter("@Discount", myPromoCode.Discount == 0 ? DBNull.Value : (object) myPromoCode.Discount));
            // DateTime.MinValue is the unset value for a date and goes out as NULL; it also lies
            // outside the range of a SQL datetime.
            param.Add(new SqlParameter("@StartDate", myPromoCode.StartDate == DateTime.MinValue ? DBNull.Value : (object)myPromoCode.StartDate));
            param.Add(new SqlParameter("@EndDate", myPromoCode.EndDate == DateTime.MinValue ? DBNull.Value : (object) myPromoCode.EndDate));
            // Zero means unset for both price bounds, so a range starting at 0 is sent as NULL,
            // not as 0.
            param.Add(new SqlParameter("@PriceRangeFrom", myPromoCode.PriceRangeFrom == 0 ? DBNull.Value : (object) myPromoCode.PriceRangeFrom));
            param.Add(new SqlParameter("@PriceRangeTo", myPromoCode.PriceRangeTo == 0 ? DBNull.Value : (object) myPromoCode.PriceRangeTo));
            // UseFromPrice is a plain flag and is always sent as given, with no NULL case.
            param.Add(new SqlParameter("@UseFromPrice", myPromoCode.UseFromPrice));
            // A zero MaxUsage or AvailableUsage is also sent as NULL, so a count of 0 cannot be
            // told apart from unset.
            param.Add(new SqlParameter("@MaxUsage", myPromoCode.MaxUsage == 0 ? DBNull.Value : (object)myPromoCode.MaxUsage));
            param.Add(new SqlParameter("@AvailableUsage", myPromoCode.AvailableUsage ==0 ? DBNull.Value : (object) myPromoCode.AvailableUsage));
            param.Add(new SqlParameter("@CreatedBy", myPromoCode.UserAccountID == Guid.Empty ? (object) DBNull.Value : myPromoCode.UserAccountID));
            param.Add(new SqlParameter("@IsActive", myPromoCode.IsActive));
            // The procedure receives Mode to choose between insert and update for this id.
            param.Add(new SqlParameter("@Mode", myPromoCode.Mode));
            SQLHelper.ExecuteQuery("spAddOrUpdatePromoCode", param);
        }
    }
}
