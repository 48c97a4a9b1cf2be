/*
 * Reads and writes quotation line items through spGetQuotationsDetails and
 * spAddOrUpdateQuotationsDetails, using SQLHelper the same way QuotationsDB does. The four read
 * methods share one parameter set and differ only in the shape of the result. QuotationsDB uses
 * GetList to fill a quotation's QuotationsDetailsList, passing Guid.Empty for the line id and an
 * empty keyword so that only @QuotationsID carries a value. Save follows the same add-or-edit rule
 * as the header save.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL {
    public class QuotationsDetailsDB {
        /// <summary>
        /// Returns one line item for the filters and loads nothing further. The line id, the
        /// quotation id and the keyword can each be left unset (Guid.Empty, or a null or empty
        /// string), and each unset filter is then sent as DBNull.
        /// </summary>
        public static QuotationsDetails GetItem(Guid quotationsDetailsID, Guid quotationsID, string keyword) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? (object)quotationsDetailsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.RetrieveObject<QuotationsDetails>("spGetQuotationsDetails", parameters);
        }

        /// <summary>
        /// Returns every line the procedure yields; QuotationsDB calls it with only the quotation
        /// id set, to collect one quotation's lines.
        /// </summary>
        public static List<QuotationsDetails> GetList(Guid quotationsDetailsID, Guid quotationsID, string keyword) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? (object)quotationsDetailsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.RetrieveList<QuotationsDetails>("spGetQuotationsDetails", parameters);
        }

        /// <summary>
        /// Returns the procedure's result as a DataTable, built from the same three parameters.
        /// </summary>
        public static DataTable GetDataTable(Guid quotationsDetailsID, Guid quotationsID, string keyword) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? (object)quotationsDetailsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetQuotationsDetails", parameters);
        }

        /// <summary>
        /// Uses the same three parameters and returns the result as a DataSet.
        /// </summary>
        public static DataSet GetDataSet(Guid quotationsDetailsID, Guid quotationsID, string keyword) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsDetailsID", quotationsDetailsID != Guid.Empty ? (object)quotationsDetailsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetQuotationsDetails", parameters);
        } 
        /// <summary>
        /// Inserts or updates one line. As in QuotationsDB.Save, Mode is set from whether UniqueID
        /// is Guid.Empty before a new id is assigned, and IsActive is then forced true for new
        /// lines, so the object passed in keeps the new id and mode.
        /// </summary>
        public static void Save(QuotationsDetails myQuotationsDetails) {
            myQuotationsDetails.Mode = myQuotationsDetails.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
            myQuotationsDetails.UniqueID = myQuotationsDetails.UniqueID == Guid.Empty ? Guid.NewGuid() : myQuotationsDetails.UniqueID;
            myQuotationsDetails.IsActive = myQuotationsDetails.Mode == GlobalConfigurations.Mode.Add ? true : myQuotationsDetails.IsActive;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsDetailsID", myQuotationsDetails.UniqueID));
            // QuotationsID and ProductID are sent as given, with no DBNull conversion, so a line
            // saved with Guid.Empty in either one reaches the procedure as an empty Guid rather
            // than as NULL.
            parameters.Add(new SqlParameter("@QuotationsID", myQuotationsDetails.QuotationsID));
            parameters.Add(new SqlParameter("@ProductID", myQuotationsDetails.ProductID));
            parameters.Add(new SqlParameter("@ProductName", !string.IsNullOrEmpty(myQuotationsDetails.ProductName) ? (object)myQuotationsDetails.ProductName : System.DBNull.Value));
            // Zero counts as unset for UnitPrice, OrderPrice, Quantity and Amount. For example, a
            // line with Quantity 0 passes DBNull for @Quantity, not 0.
            parameters.Add(new SqlParameter("@UnitPrice", myQuotationsDetails.UnitPrice == 0 ? System.DBNull.Value : (object)myQuotationsDetails.UnitPrice));
            parameters.Add(new SqlParameter("@OrderPrice", myQuotationsDetails.OrderPrice == 0 ? System.DBNull.Value : (object)myQuotationsDetails.OrderPrice));
            parameters.Add(new SqlParameter("@Quantity", myQuotationsDetails.Quantity == 0 ? System.DBNull.Value : (object)myQuotationsDetails.Quantity));
            parameters.Add(new SqlParameter("@Amount", myQuotationsDetails.Amount == 0 ? System.DBNull.Value : (object)myQuotationsDetails.Amount));
            parameters.Add(new SqlParameter("@SpecialInstruction", !string.IsNullOrEmpty(myQuotationsDetails.SpecialInstruction) ? (object)myQuotationsDetails.SpecialInstruction : System.DBNull.Value));
            parameters.Add(new SqlParameter("@CanApplyDiscount", myQuotationsDetails.CanApplyDiscount));
            parameters.Add(new SqlParameter("@Remarks", !string.IsNullOrEmpty(myQuotationsDetails.Remarks) ? (object)myQuotationsDetails.Remarks : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsStatus", !string.IsNullOrEmpty(myQuotationsDetails.QuotationsStatus) ? (object)myQuotationsDetails.QuotationsStatus : System.DBNull.Value));
            parameters.Add(new SqlParameter("@IsMiscellaneous", myQuotationsDetails.IsMiscellaneous));
            // @CreatedBy comes from UserAccountID here, whereas the header save fills it from
            // AdminUserAccountID.
            parameters.Add(new SqlParameter("@CreatedBy", myQuotationsDetails.UserAccountID != Guid.Empty ? (object)myQuotationsDetails.UserAccountID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", myQuotationsDetails.IsActive));
            // Mode, as set at the top of Save, is what tells the procedure to insert or to update.
            parameters.Add(new SqlParameter("@Mode", myQuotationsDetails.Mode));
            SQLHelper.ExecuteQuery("spAddOrUpdateQuotationsDetails", parameters);
        }
    }
}
