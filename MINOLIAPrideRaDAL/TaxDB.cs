/*
 * Maps tax records and per-order tax lines to stored procedure calls through SQLHelper. Unset
 * values become database NULLs: Guid.Empty, null or empty strings, and decimal.MinValue are all
 * sent as DBNull.Value. Reads build Tax or OrdersTax objects from the result rows. Writes send
 * every field of a record to a single add-or-update procedure.
 */
using MINOLIA.PrideRa.Entities;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{
    public class TaxDB
    {
        #region Methods

        /// <summary>
        /// Uses the same procedure and filters as GetList but keeps only the first row, returning
        /// null when nothing matches; Guid.Empty and an empty keyword send both filters as NULL.
        /// </summary>
        public static Entities.Tax GetItem(Guid TaxID, string keyword)
        {
            return SQLHelper.RetrieveObject<Tax>("spGetTaxes", new List<SqlParameter>() { 
             new SqlParameter("@TaxID", TaxID != Guid.Empty ? TaxID : (object)DBNull.Value),
             new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? DBNull.Value : (object)keyword),

            });
        }

        public static List<Tax> GetList(Guid TaxID, string keyword)
        {
            return SQLHelper.RetrieveList<Tax>("spGetTaxes", new List<SqlParameter>() { 
             new SqlParameter("@TaxID", TaxID != Guid.Empty ? TaxID : (object)DBNull.Value),
             new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? DBNull.Value : (object)keyword),

            });
        }

        public static void Save(Tax TaxItem)
        {
            List<SqlParameter> paramList = new List<SqlParameter>();
            // An empty TaxID marks a new tax. It gets a fresh Guid and is made active, and both
            // values are written back to the passed object, so the caller can read the new ID
            // after Save returns. An existing tax keeps its current IsActive value.
            if (TaxItem.TaxID == Guid.Empty)
            {
                TaxItem.TaxID = Guid.NewGuid();
                TaxItem.IsActive = true;
            }
            paramList.Add(new SqlParameter("@TaxID", TaxItem.TaxID));
            paramList.Add(new SqlParameter("@TaxName", string.IsNullOrEmpty(TaxItem.TaxName) ? DBNull.Value : (object)TaxItem.TaxName));
            paramList.Add(new SqlParameter("@TaxDescription", string.IsNullOrEmpty(TaxItem.TaxDescription) ? DBNull.Value : (object)TaxItem.TaxDescription));
            paramList.Add(new SqlParameter("@TaxType", string.IsNullOrEmpty(TaxItem.TaxType) ? DBNull.Value : (object)TaxItem.TaxType));
            // decimal.MinValue means not set; any other value, including 0, is sent unchanged.
            paramList.Add(new SqlParameter("@TaxValue", TaxItem.TaxValue != decimal.MinValue ? TaxItem.TaxValue : (object)DBNull.Value));
            paramList.Add(new SqlParameter("@CreatedBy", TaxItem.CreatedBy != Guid.Empty ? TaxItem.CreatedBy :(object)DBNull.Value));
            paramList.Add(new SqlParameter("@IsActive", TaxItem.IsActive));
            paramList.Add(new SqlParameter("@ApplyTaxAsDefault", TaxItem.ApplyTaxAsDefault));
            SQLHelper.ExecuteQuery("spAddOrUpdateTax", paramList);
        }

        public static void Delete(Guid TaxID)
        {
            // An empty ID is sent to the procedure as NULL instead of being rejected here.
            SQLHelper.ExecuteQuery("spRemoveTax", new List<SqlParameter>() { 
             new SqlParameter("@TaxID", TaxID != Guid.Empty ? TaxID : (object)DBNull.Value),

            
            });
        }

        #endregion Methods
        #region Order Taxation
        /// <summary>
        /// To Save Taxes applies to order
        /// </summary>
        public static void SaveOrderTaxation(List<OrdersTax> OrderTaxing, Guid OrderID)
        {
            // Each item gets its own call and connection, in list order. If one call fails, the
            // earlier items stay saved and the rest are never sent. A null list throws before any
            // call is made.
            foreach (var item in OrderTaxing)
            {
                List<SqlParameter> paramList = new List<SqlParameter>();
                paramList.Add(new SqlParameter("@TaxID", item.TaxID != Guid.Empty ? item.TaxID : (object)DBNull.Value));
                paramList.Add(new SqlParameter("@OrdersID", OrderID != Guid.Empty ? OrderID : (object)DBNull.Value));
                // As in Save, null and empty names are both sent as NULL.
                paramList.Add(new SqlParameter("@TaxName", (item.TaxName != null && item.TaxName != string.Empty) ? (object)item.TaxName : DBNull.Value));
                paramList.Add(new SqlParameter("@TaxType", (item.TaxType != null && item.TaxType != string.Empty) ? (object)item.TaxType : DBNull.Value));
                paramList.Add(new SqlParameter("@TaxValue", item.TaxValue != decimal.MinValue ? item.TaxValue : (object)DBNull.Value));
                paramList.Add(new SqlParameter("@TaxAmount", item.TaxAmount != decimal.MinValue ? item.TaxAmount : (object)DBNull.Value));
                SQLHelper.ExecuteQuery("spAddOrUpdateOrderTaxing", paramList);
            }
        }

        public static List<OrdersTax> GetOrderTaxing(Guid OrderID)
        {
            // Returns an empty list when the order has no tax lines.
            return SQLHelper.RetrieveList<OrdersTax>("spGetOrderTaxing", new List<SqlParameter>() { 
             new SqlParameter("@OrderID", OrderID != Guid.Empty ? OrderID : (object)DBNull.Value),

            });
        }

        #endregion
    }
}
