/*
 * Loads and saves promotions through stored procedures, attaching each promotion's detail rows by
 * calling PromotionDetailsDB. Every lookup sends the same four filters, turning Guid.Empty,
 * DateTime.MinValue and a null or empty keyword into database NULL. GetItem and GetList return
 * entities with their details filled in, whereas GetDataTable and GetDataSet return the
 * procedure's rows without details. Save chooses Add or Edit from the key before generating one,
 * and leaves that Mode on the object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public class PromotionDB
    {
        public static Promotion GetItem(Guid promotionID, DateTime startDate, DateTime endDate, string keyword)
        {
            Promotion promotion = null;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@StartDate", startDate == DateTime.MinValue ? DBNull.Value : (object)startDate));
            parameters.Add(new SqlParameter("@EndDate", endDate == DateTime.MinValue ? DBNull.Value : (object)endDate));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            promotion = SQLHelper.RetrieveObject<Promotion>("spGetPromotion", parameters);
            // Details are fetched with a second query keyed only on the promotion's UniqueID; the
            // other three filters are sent empty, so they become NULL.
            promotion.PromotionDetailsList = PromotionDetailsDB.GetList(Guid.Empty, promotion.UniqueID, Guid.Empty, String.Empty);
            return promotion;
        }

        public static List<Promotion> GetList(Guid promotionID, DateTime startDate, DateTime endDate, string keyword)
        {
            List<Promotion> promotionList = null;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@StartDate", startDate == DateTime.MinValue ? DBNull.Value : (object)startDate));
            parameters.Add(new SqlParameter("@EndDate", endDate == DateTime.MinValue ? DBNull.Value : (object)endDate));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            promotionList = SQLHelper.RetrieveList<Promotion>("spGetPromotion", parameters);
            // Each promotion costs one more procedure call, so a list of 10 promotions makes 11
            // calls in total.
            foreach (Promotion item in promotionList)
            {
                item.PromotionDetailsList = PromotionDetailsDB.GetList(Guid.Empty, item.UniqueID, Guid.Empty, String.Empty);
            }
            return promotionList; 

        }

        public static DataTable GetDataTable(Guid promotionID, DateTime startDate, DateTime endDate, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@StartDate", startDate == DateTime.MinValue ? DBNull.Value : (object)startDate));
            parameters.Add(new SqlParameter("@EndDate", endDate == DateTime.MinValue ? DBNull.Value : (object)endDate));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // Rows come back exactly as spGetPromotion returns them; PromotionDetailsList is not
            // filled here.
            return SQLHelper.ExecuteDataTable("spGetPromotion", parameters);

        }

        public static DataSet GetDataSet(Guid promotionID, DateTime startDate, DateTime endDate, string keyword)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@PromotionID", promotionID != Guid.Empty ? (object)promotionID : DBNull.Value));
            parameters.Add(new SqlParameter("@StartDate", startDate == DateTime.MinValue ? DBNull.Value : (object)startDate));
            parameters.Add(new SqlParameter("@EndDate", endDate == DateTime.MinValue ? DBNull.Value : (object)endDate));
            parameters.Add(new SqlParameter("@Keyword", !String.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            // Same four filters as GetDataTable, with the result returned as a DataSet rather than
            // a single table.
            return SQLHelper.ExecuteDataSet("spGetPromotion", parameters);

        }

        public static void Save(Promotion myPromotion)
        {
            // Mode must be computed before the next line assigns a key; with the two swapped,
            // UniqueID would never be empty here and every record would look like an edit.
            myPromotion.Mode = myPromotion.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            myPromotion.UniqueID = myPromotion.UniqueID != Guid.Empty ? myPromotion.UniqueID : Guid.NewGuid();
            // Only a new promotion is forced active; on edit the caller's IsActive is sent, so
            // Save can also pass false for an existing one.
            if (myPromotion.Mode == GlobalConfigurations.Mode.Add)
                myPromotion.IsActive = true;
            List<SqlParameter> parameters = new List<SqlParameter>();
            // UniqueID can no longer be empty at this point, so it is sent directly without the
            // NULL mapping.
            parameters.Add(new SqlParameter("@PromotionID", myPromotion.UniqueID));
            parameters.Add(new SqlParameter("@PromotionName", !String.IsNullOrEmpty(myPromotion.PromotionName) ? (object)myPromotion.PromotionName : DBNull.Value));
            parameters.Add(new SqlParameter("@PromoType", !String.IsNullOrEmpty(myPromotion.PromoType) ? (object)myPromotion.PromoType : DBNull.Value));
            parameters.Add(new SqlParameter("@StartDate", myPromotion.StartDate == DateTime.MinValue ? DBNull.Value : (object)myPromotion.StartDate));
            parameters.Add(new SqlParameter("@EndDate", myPromotion.EndDate == DateTime.MinValue ? DBNull.Value : (object)myPromotion.EndDate));
            // Zero means unset for the numeric fields: an OrderTotalFrom of 0 is sent as NULL, so
            // a literal zero cannot be written through this method.
            parameters.Add(new SqlParameter("@OrderTotalFrom", myPromotion.OrderTotalFrom == 0 ? DBNull.Value : (object)myPromotion.OrderTotalFrom));
            parameters.Add(new SqlParameter("@OrderTotalTo", myPromotion.OrderTotalTo == 0 ? DBNull.Value : (object)myPromotion.OrderTotalTo));
            // UseFromPrice and IsActive are booleans and are always sent as values.
            parameters.Add(new SqlParameter("@UseFromPrice", myPromotion.UseFromPrice));
            parameters.Add(new SqlParameter("@MaxUsage", myPromotion.MaxUsage == 0 ? DBNull.Value : (object)myPromotion.MaxUsage));
            parameters.Add(new SqlParameter("@AvailableUsage", myPromotion.AvailableUsage == 0 ? DBNull.Value : (object)myPromotion.AvailableUsage));
            // The creator comes from UserAccountID and is passed as @CreatedBy.
            parameters.Add(new SqlParameter("@CreatedBy", myPromotion.UserAccountID != Guid.Empty ? (object)myPromotion.UserAccountID : DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", myPromotion.IsActive));
            // Mode is not among the parameters, so the procedure receives the same set of key and
            // field values for both new and existing promotions.
            SQLHelper.ExecuteQuery("spAddOrUpdatePromotion", parameters);
        }


    }
}
