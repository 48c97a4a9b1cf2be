#region NameSpaces

using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

#endregion NameSpaces

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Reads and saves quotation line items through stored procedures; all four reads share one
    /// procedure and one filter set.
    /// </summary>
    public class QuotationsDetailsDB
    {
        #region Get List

        #region GetItem

        /// <summary>
        /// Unset filters are sent as DBNull; with only a quotation ID given, the first matching
        /// line is returned.
        /// </summary>
        public static QuotationsDetails GetItem(Guid quotationsDetailsID, Guid quotationsID, string keyword)
        {
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? quotationsDetailsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            // May return null when nothing matches, since no check is made here.
            return (QuotationsDetails)SQLHelper.RetrieveObject<QuotationsDetails>("spGetQuotationsDetails", spList);
        }

        #endregion GetItem

        #region GetList

        /// <summary>
        /// Used by QuotationsDB to attach lines to each quotation, so a change to these filters
        /// affects every quotation read.
        /// </summary>
        public static List<QuotationsDetails> GetList(Guid quotationsDetailsID, Guid quotationsID, string keyword)
        {
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? quotationsDetailsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            return (List<QuotationsDetails>)SQLHelper.RetrieveList<QuotationsDetails>("spGetQuotationsDetails", spList);
        }

        #endregion GetList

        #region GetDataTable

        /// <summary>
        /// Returns the raw rows with the same filters, without mapping them to entities.
        /// </summary>
        public static DataTable GetDataTable(Guid quotationsDetailsID, Guid quotationsID, string keyword)
        {
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? quotationsDetailsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            return SQLHelper.ExecuteDataTable("spGetQuotationsDetails", spList);
        }

        #endregion GetDataTable

        /// <summary>
        /// Same as GetDataTable but keeps every result set the procedure returns.
        /// </summary>
        public static DataSet GetDataSet(Guid quotationsDetailsID, Guid quotationsID, string keyword)
        {
            #region Variable Declaration



            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? quotationsDetailsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            return SQLHelper.ExecuteDataSet("spGetQuotationsDetails", spList);
        }

        #endregion Get List
            
        #region Save

        /// <summary>
        /// Inserts or updates in one call; the entity gets a new ID and Mode in place, so saving it
        /// again becomes an edit.
        /// </summary>
        public static void Save(QuotationsDetails myQuotationsDetails)
        {
            // Mode is read before the ID is filled in, otherwise a new line would be saved as an
            // edit.
            myQuotationsDetails.Mode = myQuotationsDetails.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.New;
            myQuotationsDetails.UniqueID = myQuotationsDetails.UniqueID != Guid.Empty ? myQuotationsDetails.UniqueID : Guid.NewGuid();
            if (myQuotationsDetails.Mode == GlobalConfigurations.Mode.New)
            {
                myQuotationsDetails.IsActive = true;
            }
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsDetailsID", myQuotationsDetails.UniqueID));
            // QuotationsID and ProductID are sent as they are, with no empty-to-NULL mapping, so
            // an unset Guid.Empty value reaches the procedure.
            spList.Add(new SqlParameter("@QuotationsID", myQuotationsDetails.QuotationsID));
            spList.Add(new SqlParameter("@ProductID", myQuotationsDetails.ProductID));
            spList.Add(new SqlParameter("@ProductName", !string.IsNullOrEmpty(myQuotationsDetails.ProductName) ? myQuotationsDetails.ProductName : (object)DBNull.Value));
            // A zero price, quantity or amount is sent as NULL, so a free line or a zero quantity
            // is stored as NULL.
            spList.Add(new SqlParameter("@UnitPrice", myQuotationsDetails.UnitPrice != 0 ? myQuotationsDetails.UnitPrice : (object)DBNull.Value));
            spList.Add(new SqlParameter("@OrderPrice", myQuotationsDetails.OrderPrice != 0 ? myQuotationsDetails.OrderPrice : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Quantity", myQuotationsDetails.Quantity != 0 ? myQuotationsDetails.Quantity : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Amount", myQuotationsDetails.Amount != 0 ? myQuotationsDetails.Amount : (object)DBNull.Value));
            spList.Add(new SqlParameter("@SpecialInstruction", !string.IsNullOrEmpty(myQuotationsDetails.SpecialInstruction) ? myQuotationsDetails.SpecialInstruction : (object)DBNull.Value));
            spList.Add(new SqlParameter("@CanApplyDiscount", myQuotationsDetails.CanApplyDiscount));
            spList.Add(new SqlParameter("@Remarks", !string.IsNullOrEmpty(myQuotationsDetails.Remarks) ? myQuotationsDetails.Remarks : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsStatus", !string.IsNullOrEmpty(myQuotationsDetails.QuotationsStatus) ? myQuotationsDetails.QuotationsStatus : (object)DBNull.Value));
            spList.Add(new SqlParameter("@IsMiscellaneous", myQuotationsDetails.IsMiscellaneous));
            // The creator comes from UserAccountID on the line item.
            spList.Add(new SqlParameter("@CreatedBy", myQuotationsDetails.UserAccountID != Guid.Empty ? myQuotationsDetails.UserAccountID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@IsActive", myQuotationsDetails.IsActive));
            spList.Add(new SqlParameter("@Mode", myQuotationsDetails.Mode));

            #endregion Variable Declaration

            SQLHelper.ExecuteQuery("spAddOrUpdateQuotationsDetails", spList);
        }

        #endregion Save
    }
}
