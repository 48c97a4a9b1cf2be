/*
 * Reads and writes promotion detail rows through stored procedures, each row carrying a promotion
 * key and a product key. All four lookups send the same filters, the detail key, promotion key,
 * product key and keyword, where Guid.Empty and a null or empty string become database NULL.
 * PromotionDB.GetItem and GetList call GetList here with only the promotion key set. Save follows
 * the same pattern as PromotionDB.Save: it picks Add or Edit from the key, generates a key for new
 * rows and maps zero amounts to NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public class PromotionDetailsDB
    {
        public static PromotionDetails GetItem(Guid promotionDetailsID, Guid promotionID, Guid productID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionDetailsID", promotionDetailsID != Guid.Empty ? (object)promotionDetailsID : DBNull.Value));
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            // The parameter is named @ProductsID while the argument is productID; the name given
            // to SqlParameter is what must match the procedure.
            parameters.Add(new SqlParameter("@ProductsID", productID != Guid.Empty ? (object)productID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // The filters are passed together as given; with all four left empty every parameter
            // is NULL and the result depends on the procedure.
            return SQLHelper.RetrieveObject<PromotionDetails>("spGetPromotionDetails", parameters);
        }

        public static List<PromotionDetails> GetList(Guid promotionDetailsID, Guid promotionID, Guid productID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionDetailsID", promotionDetailsID != Guid.Empty ? (object)promotionDetailsID : DBNull.Value));
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@ProductsID", productID != Guid.Empty ? (object)productID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));            
            // PromotionDB calls this as GetList(Guid.Empty, promotion.UniqueID, Guid.Empty,
            // String.Empty), which sends three NULLs and one key.
            return SQLHelper.RetrieveList<PromotionDetails>("spGetPromotionDetails", parameters);

        }

        public static DataTable GetDataTable(Guid promotionDetailsID, Guid promotionID, Guid productID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionDetailsID", promotionDetailsID != Guid.Empty ? (object)promotionDetailsID : DBNull.Value));
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@ProductsID", productID != Guid.Empty ? (object)productID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            // Returns the procedure's rows untyped instead of as PromotionDetails objects.
            return SQLHelper.ExecuteDataTable("spGetPromotionDetails", parameters);

        }

        public static DataSet GetDataSet(Guid promotionDetailsID, Guid promotionID, Guid productID, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionDetailsID", promotionDetailsID != Guid.Empty ? (object)promotionDetailsID : DBNull.Value));
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@ProductsID", productID != Guid.Empty ? (object)productID : DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));      
            // Same filters as GetDataTable, with the result wrapped as a DataSet.
            return SQLHelper.ExecuteDataSet("spGetPromotionDetails", parameters);

        }

        public static void Save(PromotionDetails myPromotionDetails)
        {
            // Mode is read from the incoming key before the next line fills it in; once a key is
            // generated UniqueID is never empty, so this order is what separates Add from Edit.
            myPromotionDetails.Mode = myPromotionDetails.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            myPromotionDetails.UniqueID = myPromotionDetails.UniqueID != Guid.Empty ? myPromotionDetails.UniqueID : Guid.NewGuid();
            // New detail rows start active; edited ones keep the caller's IsActive, so an edit can
            // send false.
            if (myPromotionDetails.Mode == GlobalConfigurations.Mode.Add)
                myPromotionDetails.IsActive = true;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionDetailsID", myPromotionDetails.UniqueID));
            // An unset PromotionID or ProductsID is sent as NULL rather than as an all-zero Guid.
            parameters.Add(new SqlParameter("@PromotionID", myPromotionDetails.PromotionID != Guid.Empty ? (object)myPromotionDetails.PromotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@ProductsID", myPromotionDetails.ProductsID != Guid.Empty ? (object)myPromotionDetails.ProductsID : DBNull.Value));
            parameters.Add(new SqlParameter("@PromoType", !String.IsNullOrEmpty(myPromotionDetails.PromoType) ? (object)myPromotionDetails.PromoType : DBNull.Value));
            parameters.Add(new SqlParameter("@DiscountType", !String.IsNullOrEmpty(myPromotionDetails.DiscountType) ? (object)myPromotionDetails.DiscountType : DBNull.Value));
            // Discount, BuyingQty and DiscountQty treat 0 as unset: a Discount of 0 is passed as
            // NULL, so a zero value cannot be written through Save.
            parameters.Add(new SqlParameter("@Discount", myPromotionDetails.Discount == 0 ? DBNull.Value : (object)myPromotionDetails.Discount));
            parameters.Add(new SqlParameter("@BuyingQty", myPromotionDetails.BuyingQty == 0 ? DBNull.Value : (object)myPromotionDetails.BuyingQty));
            parameters.Add(new SqlParameter("@DiscountQty", myPromotionDetails.DiscountQty == 0 ? DBNull.Value : (object)myPromotionDetails.DiscountQty));
            // The creator is taken from UserAccountID and passed as @CreatedBy.
            parameters.Add(new SqlParameter("@CreatedBy", myPromotionDetails.UserAccountID != Guid.Empty ? (object)myPromotionDetails.UserAccountID : DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", myPromotionDetails.IsActive));
            // Mode stays on the object for the caller but is not passed; the procedure gets the
            // same parameter set for new and existing rows.
            SQLHelper.ExecuteQuery("spAddOrUpdatePromotionDetails", parameters);
        }


    }
}
