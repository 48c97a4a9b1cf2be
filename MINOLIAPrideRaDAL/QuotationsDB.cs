/*
 * Reads and writes quotation headers through stored procedures called via SQLHelper. The four read
 * methods build the same parameter set for spGetQuotations, turning Guid.Empty, DateTime.MinValue
 * and null or empty keywords into DBNull, and differ only in the shape of the result. GetItem and
 * GetList also fill each quotation's QuotationsDetailsList by calling QuotationsDetailsDB.GetList
 * with that quotation's UniqueID. Save chooses add or edit from UniqueID, writes the new id and
 * mode back onto the object passed in, and sends header fields only. GenerateInvoice and
 * GenerateDO each hand one quotation id to their own procedure.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL {
    /// <summary>
    /// Holds no state: every member is static and each call builds its own parameter list.
    /// </summary>
    public class QuotationsDB {
        /// <summary>
        /// Returns the quotation that SQLHelper.RetrieveObject maps from spGetQuotations for the
        /// given filters, with its detail lines attached; it takes the same filters as GetList, so
        /// an id, a date range and a keyword can be combined here as well.
        /// </summary>
        public static Quotations GetItem(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate) {
            Quotations retVal = null;
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Each filter has an unset value (Guid.Empty, DateTime.MinValue, or a null or empty
            // string), and that value is sent as DBNull so the procedure receives NULL instead of
            // the placeholder itself.
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            parameters.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? System.DBNull.Value : (object)toDate));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            retVal = SQLHelper.RetrieveObject<Quotations>("spGetQuotations", parameters);
            // If the procedure finds no row, null is returned. Guid.Empty becomes
            // DBNull in QuotationsDetailsDB, so the lines are selected by quotation id only.
            if (retVal != null)
                retVal.QuotationsDetailsList = QuotationsDetailsDB.GetList(Guid.Empty, retVal.UniqueID, string.Empty);
            return retVal;
        }

        /// <summary>
        /// Returns every quotation the procedure yields for the filters, each with its detail lines
        /// loaded.
        /// </summary>
        public static List<Quotations> GetList(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate) {
            List<Quotations> retVal = null;
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            parameters.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? System.DBNull.Value : (object)toDate));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            retVal = SQLHelper.RetrieveList<Quotations>("spGetQuotations", parameters);
            // Lines are loaded one quotation at a time. For example, a result of 50 quotations
            // costs 51 procedure calls in total: one spGetQuotations and 50
            // spGetQuotationsDetails.
            foreach (var Item in retVal) {
                Item.QuotationsDetailsList = QuotationsDetailsDB.GetList(Guid.Empty, Item.UniqueID, string.Empty);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the spGetQuotations result as a DataTable. Unlike GetItem and GetList, it loads
        /// no detail lines, so the caller sees only the columns the procedure returns.
        /// </summary>
        public static DataTable GetDataTable(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            parameters.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? System.DBNull.Value : (object)toDate));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetQuotations", parameters);
        }

        /// <summary>
        /// Takes the same parameters as GetDataTable and also loads no detail lines; the result
        /// comes back as a DataSet from SQLHelper.ExecuteDataSet.
        /// </summary>
        public static DataSet GetDataSet(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? (object)quotationsID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            parameters.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? System.DBNull.Value : (object)toDate));
            parameters.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : System.DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetQuotations", parameters);
        }

        /// <summary>
        /// Inserts or updates a quotation header through spAddOrUpdateQuotations and changes the
        /// object passed in: Mode, UniqueID and, for a new row, IsActive are set before the call,
        /// so the caller can read the new id afterwards. QuotationsDetailsList is not sent here,
        /// because each line has its own QuotationsDetailsDB.Save.
        /// </summary>
        public static void Save(Quotations myQuotations) {
            // Mode must be chosen before the next line assigns an id, because after that UniqueID
            // is never Guid.Empty. For example, a UniqueID of Guid.Empty gives Mode Add, a fresh
            // Guid and IsActive true, while a non-empty UniqueID gives Edit and keeps both the id
            // and the caller's IsActive.
            myQuotations.Mode = myQuotations.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit;
            myQuotations.UniqueID = myQuotations.UniqueID == Guid.Empty ? Guid.NewGuid() : myQuotations.UniqueID;
            // A new quotation always starts active whatever the caller set; on an edit the
            // caller's IsActive is sent unchanged.
            myQuotations.IsActive = myQuotations.Mode == GlobalConfigurations.Mode.Add? true : myQuotations.IsActive;
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The id is always sent as a real value, never DBNull, because the lines above
            // guarantee that it is set.
            parameters.Add(new SqlParameter("@QuotationsID", myQuotations.UniqueID));
            // Empty strings and unset Guids are sent as DBNull, so an empty text field and a
            // missing one reach the procedure in the same way.
            parameters.Add(new SqlParameter("@OrderFrom", !string.IsNullOrEmpty(myQuotations.OrderFrom) ? (object)myQuotations.OrderFrom : System.DBNull.Value));
            parameters.Add(new SqlParameter("@UsersAccountID", myQuotations.UsersAccountID != Guid.Empty ? (object)myQuotations.UsersAccountID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@FirstName", !string.IsNullOrEmpty(myQuotations.FirstName) ? (object)myQuotations.FirstName : System.DBNull.Value));
            parameters.Add(new SqlParameter("@LastName", !string.IsNullOrEmpty(myQuotations.LastName) ? (object)myQuotations.LastName : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Email", !string.IsNullOrEmpty(myQuotations.Email) ? (object)myQuotations.Email : System.DBNull.Value));
            parameters.Add(new SqlParameter("@Company", !string.IsNullOrEmpty(myQuotations.Company) ? (object)myQuotations.Company : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingAddress1", !string.IsNullOrEmpty(myQuotations.BillingAddress1) ? (object)myQuotations.BillingAddress1 : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingAddress2", !string.IsNullOrEmpty(myQuotations.BillingAddress2) ? (object)myQuotations.BillingAddress2 : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingCity", !string.IsNullOrEmpty(myQuotations.BillingCity) ? (object)myQuotations.BillingCity : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingState", !string.IsNullOrEmpty(myQuotations.BillingState) ? (object)myQuotations.BillingState : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingCountry", !string.IsNullOrEmpty(myQuotations.BillingCountry) ? (object)myQuotations.BillingCountry : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingPostalCode", !string.IsNullOrEmpty(myQuotations.BillingPostalCode) ? (object)myQuotations.BillingPostalCode : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingMobile", !string.IsNullOrEmpty(myQuotations.BillingMobile) ? (object)myQuotations.BillingMobile : System.DBNull.Value));
            parameters.Add(new SqlParameter("@BillingPhone", !string.IsNullOrEmpty(myQuotations.BillingPhone) ? (object)myQuotations.BillingPhone : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingAddress1", !string.IsNullOrEmpty(myQuotations.ShippingAddress1) ? (object)myQuotations.ShippingAddress1 : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingAddress2", !string.IsNullOrEmpty(myQuotations.ShippingAddress2) ? (object)myQuotations.ShippingAddress2 : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingCity", !string.IsNullOrEmpty(myQuotations.ShippingCity) ? (object)myQuotations.ShippingCity : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingState", !string.IsNullOrEmpty(myQuotations.ShippingState) ? (object)myQuotations.ShippingState : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingCountry", !string.IsNullOrEmpty(myQuotations.ShippingCountry) ? (object)myQuotations.ShippingCountry : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingPostalCode", !string.IsNullOrEmpty(myQuotations.ShippingPostalCode) ? (object)myQuotations.ShippingPostalCode : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingMobile", !string.IsNullOrEmpty(myQuotations.ShippingMobile) ? (object)myQuotations.ShippingMobile : System.DBNull.Value));
            parameters.Add(new SqlParameter("@ShippingPhone", !string.IsNullOrEmpty(myQuotations.ShippingPhone) ? (object)myQuotations.ShippingPhone : System.DBNull.Value));
            parameters.Add(new SqlParameter("@IsShipToBillingAddress", myQuotations.IsShipToBillingAddress));
            // Money fields treat zero as unset: a SubTotal, Discount or Total of 0 is sent as
            // DBNull rather than 0. For example, a quotation with no discount passes NULL for
            // @Discount.
            parameters.Add(new SqlParameter("@SubTotal", myQuotations.SubTotal == 0 ? System.DBNull.Value : (object)myQuotations.SubTotal));
            parameters.Add(new SqlParameter("@Discount", myQuotations.Discount == 0 ? System.DBNull.Value : (object)myQuotations.Discount));
            parameters.Add(new SqlParameter("@Shipping", myQuotations.Shipping == 0 ? System.DBNull.Value : (object)myQuotations.Shipping));
            parameters.Add(new SqlParameter("@TotalBeforeGST", myQuotations.TotalBeforeGST == 0 ? System.DBNull.Value : (object)myQuotations.TotalBeforeGST));
            parameters.Add(new SqlParameter("@GST", myQuotations.GST == 0 ? System.DBNull.Value : (object)myQuotations.GST));
            parameters.Add(new SqlParameter("@Total", myQuotations.Total == 0 ? System.DBNull.Value : (object)myQuotations.Total));
            parameters.Add(new SqlParameter("@Comments", !string.IsNullOrEmpty(myQuotations.Comments) ? (object)myQuotations.Comments : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsNumber", !string.IsNullOrEmpty(myQuotations.QuotationsNumber) ? (object)myQuotations.QuotationsNumber : System.DBNull.Value));
            parameters.Add(new SqlParameter("@QuotationsStatus", !string.IsNullOrEmpty(myQuotations.QuotationsStatus) ? (object)myQuotations.QuotationsStatus : System.DBNull.Value));
            // ExpiryDate uses DateTime.MinValue as its unset value, the same rule the read methods
            // apply to their date filters.
            parameters.Add(new SqlParameter("@ExpiryDate", myQuotations.ExpiryDate == DateTime.MinValue ? System.DBNull.Value : (object)myQuotations.ExpiryDate));
            parameters.Add(new SqlParameter("@DesignerName", !string.IsNullOrEmpty(myQuotations.DesignerName) ? (object)myQuotations.DesignerName : System.DBNull.Value));
            parameters.Add(new SqlParameter("@DesignerRemarks", !string.IsNullOrEmpty(myQuotations.DesignerRemarks) ? (object)myQuotations.DesignerRemarks : System.DBNull.Value));
            // @CreatedBy is filled from AdminUserAccountID, not from UsersAccountID, which is sent
            // in its own parameter above.
            parameters.Add(new SqlParameter("@CreatedBy", myQuotations.AdminUserAccountID != Guid.Empty ? (object)myQuotations.AdminUserAccountID : System.DBNull.Value));
            parameters.Add(new SqlParameter("@IsActive", myQuotations.IsActive));
            // The procedure receives the Mode set at the top of this method, so the add-or-edit
            // decision depends only on whether UniqueID was Guid.Empty on entry.
            parameters.Add(new SqlParameter("@Mode", myQuotations.Mode));

            SQLHelper.ExecuteQuery("spAddOrUpdateQuotations", parameters);
        }

        /// <summary>
        /// Runs spGenerateInvoiceForQuotations for one quotation. The id is passed as given, so
        /// Guid.Empty reaches the procedure as an empty Guid rather than as DBNull, unlike in the
        /// read methods.
        /// </summary>
        public static void GenerateInvoice(Guid QuotationsID) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsID", QuotationsID));

            SQLHelper.ExecuteQuery("spGenerateInvoiceForQuotations", parameters);
        }
        /// <summary>
        /// Follows the same pattern as GenerateInvoice, calling spGenerateDOForQuotations with the
        /// quotation id exactly as given.
        /// </summary>
        public static void GenerateDO(Guid QuotationsID) {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@QuotationsID", QuotationsID));

            SQLHelper.ExecuteQuery("spGenerateDOForQuotations", parameters);
        }

    }
}
