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
    /// Reads and saves quotation headers through stored procedures; every read shares one procedure
    /// and one filter set, so a change to its parameters must be made in all four read methods.
    /// </summary>
    public class QuotationsDB
    {
        #region Get List

        #region GetItem

        /// <summary>
        /// Each filter left at its "unset" value (Guid.Empty, DateTime.MinValue, null or empty
        /// keyword) is sent as DBNull, so the procedure is expected to treat a NULL filter as "do
        /// not filter on this".
        /// </summary>
        public static Quotations GetItem(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            #region Variable Declaration

            Quotations quotationItem = null;

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            spList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            // The result is used without a null check, so if no row matches, the next line throws
            // when it reads UniqueID.
            quotationItem = (Quotations)SQLHelper.RetrieveObject<Quotations>("spGetQuotations", spList);
            // Line items are loaded by quotation ID only, with no detail ID and no keyword, so the
            // list holds every detail row the detail procedure returns for this quotation.
            quotationItem.QuotationsDetailsList = QuotationsDetailsDB.GetList(Guid.Empty, quotationItem.UniqueID, string.Empty);
            return quotationItem;
        }

        #endregion GetItem

        #region GetList

        /// <summary>
        /// Same filters and procedure as GetItem, but every returned quotation gets its own detail
        /// query, so N quotations cost N+1 database calls.
        /// </summary>
        public static List<Quotations> GetList(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            #region Variable Declaration

            List<Quotations> Items = null;

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            spList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            Items = (List<Quotations>)SQLHelper.RetrieveList<Quotations>("spGetQuotations", spList);
            // If the procedure returns no rows, this loop does nothing and the list is returned as
            // is.
            foreach (Quotations quotationItem in Items)
            {
                quotationItem.QuotationsDetailsList = QuotationsDetailsDB.GetList(Guid.Empty, quotationItem.UniqueID, string.Empty);
            }
            return Items;
        }

        #endregion GetList

        #region GetDataTable

        /// <summary>
        /// Returns the raw procedure result without line items; only GetItem and GetList attach
        /// details.
        /// </summary>
        public static DataTable GetDataTable(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            spList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            return SQLHelper.ExecuteDataTable("spGetQuotations", spList);
        }

        #endregion GetDataTable

        /// <summary>
        /// Same as GetDataTable but wrapped in a DataSet, so any extra result sets the procedure
        /// returns are kept.
        /// </summary>
        public static DataSet GetDataSet(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            #region Variable Declaration



            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsID", quotationsID != Guid.Empty ? quotationsID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            spList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            spList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? keyword : (object)DBNull.Value));
            #endregion Variable Declaration

            return SQLHelper.ExecuteDataSet("spGetQuotations", spList);
        }

        #endregion Get List
            
        #region Save

        /// <summary>
        /// Inserts or updates in one procedure call, chosen by Mode; the passed object is changed
        /// in place and keeps the new ID after the call.
        /// </summary>
        public static void Save(Quotations myQuotations)
        {
            // Mode must be decided before the next line, because that line replaces an empty ID
            // and would make every save look like an edit.
            myQuotations.Mode = myQuotations.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.New;
            myQuotations.UniqueID = myQuotations.UniqueID != Guid.Empty ? myQuotations.UniqueID : Guid.NewGuid();
            if (myQuotations.Mode == GlobalConfigurations.Mode.New)
            {
                // Only new records are forced active; an edit sends IsActive as the caller left
                // it.
                myQuotations.IsActive = true;
            }
            #region Variable Declaration

            

            List<SqlParameter> spList = new List<SqlParameter>();

            spList.Add(new SqlParameter("@QuotationsID", myQuotations.UniqueID));
            // Empty strings become NULL, so a field cleared to "" is stored as NULL and not as an
            // empty string.
            spList.Add(new SqlParameter("@OrderFrom", !string.IsNullOrEmpty(myQuotations.OrderFrom) ? myQuotations.OrderFrom : (object)DBNull.Value));
            spList.Add(new SqlParameter("@UsersAccountID", myQuotations.UsersAccountID != Guid.Empty ? myQuotations.UsersAccountID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@FirstName", !string.IsNullOrEmpty(myQuotations.FirstName) ? myQuotations.FirstName : (object)DBNull.Value));
            spList.Add(new SqlParameter("@LastName", !string.IsNullOrEmpty(myQuotations.LastName) ? myQuotations.LastName : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Email", !string.IsNullOrEmpty(myQuotations.Email) ? myQuotations.Email : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Company", !string.IsNullOrEmpty(myQuotations.Company) ? myQuotations.Company : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingAddress1", !string.IsNullOrEmpty(myQuotations.BillingAddress1) ? myQuotations.BillingAddress1 : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingAddress2", !string.IsNullOrEmpty(myQuotations.BillingAddress2) ? myQuotations.BillingAddress2 : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingCity", !string.IsNullOrEmpty(myQuotations.BillingCity) ? myQuotations.BillingCity : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingState", !string.IsNullOrEmpty(myQuotations.BillingState) ? myQuotations.BillingState : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingCountry", !string.IsNullOrEmpty(myQuotations.BillingCountry) ? myQuotations.BillingCountry : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingPostalCode", !string.IsNullOrEmpty(myQuotations.BillingPostalCode) ? myQuotations.BillingPostalCode : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingMobile", !string.IsNullOrEmpty(myQuotations.BillingMobile) ? myQuotations.BillingMobile : (object)DBNull.Value));
            spList.Add(new SqlParameter("@BillingPhone", !string.IsNullOrEmpty(myQuotations.BillingPhone) ? myQuotations.BillingPhone : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingAddress1", !string.IsNullOrEmpty(myQuotations.ShippingAddress1) ? myQuotations.ShippingAddress1 : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingAddress2", !string.IsNullOrEmpty(myQuotations.ShippingAddress2) ? myQuotations.ShippingAddress2 : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingCity", !string.IsNullOrEmpty(myQuotations.ShippingCity) ? myQuotations.ShippingCity : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingState", !string.IsNullOrEmpty(myQuotations.ShippingState) ? myQuotations.ShippingState : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingCountry", !string.IsNullOrEmpty(myQuotations.ShippingCountry) ? myQuotations.ShippingCountry : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingPostalCode", !string.IsNullOrEmpty(myQuotations.ShippingPostalCode) ? myQuotations.ShippingPostalCode : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingMobile", !string.IsNullOrEmpty(myQuotations.ShippingMobile) ? myQuotations.ShippingMobile : (object)DBNull.Value));
            spList.Add(new SqlParameter("@ShippingPhone", !string.IsNullOrEmpty(myQuotations.ShippingPhone) ? myQuotations.ShippingPhone : (object)DBNull.Value));
            spList.Add(new SqlParameter("@IsShipToBillingAddress", myQuotations.IsShipToBillingAddress));
            // Amounts of exactly zero are sent as NULL, so a real zero discount, shipping or GST
            // cannot be told apart from "not set" by this parameter.
            spList.Add(new SqlParameter("@SubTotal", myQuotations.SubTotal != 0 ? myQuotations.SubTotal : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Discount", myQuotations.Discount != 0 ? myQuotations.Discount : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Shipping", myQuotations.Shipping != 0 ? myQuotations.Shipping : (object)DBNull.Value));
            spList.Add(new SqlParameter("@TotalBeforeGST", myQuotations.TotalBeforeGST != 0 ? myQuotations.TotalBeforeGST : (object)DBNull.Value));
            spList.Add(new SqlParameter("@GST", myQuotations.GST != 0 ? myQuotations.GST : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Total", myQuotations.Total != 0 ? myQuotations.Total : (object)DBNull.Value));
            spList.Add(new SqlParameter("@Comments", !string.IsNullOrEmpty(myQuotations.Comments) ? myQuotations.Comments : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsNumber", !string.IsNullOrEmpty(myQuotations.QuotationsNumber) ? myQuotations.QuotationsNumber : (object)DBNull.Value));
            spList.Add(new SqlParameter("@QuotationsStatus", !string.IsNullOrEmpty(myQuotations.QuotationsStatus) ? myQuotations.QuotationsStatus : (object)DBNull.Value));
            // DateTime.MinValue means no expiry date and is sent as NULL; it also lies outside the
            // SQL datetime range.
            spList.Add(new SqlParameter("@ExpiryDate", myQuotations.ExpiryDate != DateTime.MinValue ? myQuotations.ExpiryDate : (object)DBNull.Value));
            spList.Add(new SqlParameter("@DesignerName", !string.IsNullOrEmpty(myQuotations.DesignerName) ? myQuotations.DesignerName : (object)DBNull.Value));
            spList.Add(new SqlParameter("@DesignerRemarks", !string.IsNullOrEmpty(myQuotations.DesignerRemarks) ? myQuotations.DesignerRemarks : (object)DBNull.Value));
            // The creator is taken from AdminUserAccountID, which is a separate value from the
            // customer's UsersAccountID sent above.
            spList.Add(new SqlParameter("@CreatedBy", myQuotations.AdminUserAccountID != Guid.Empty ? myQuotations.AdminUserAccountID : (object)DBNull.Value));
            spList.Add(new SqlParameter("@IsActive", myQuotations.IsActive));
            // Mode is passed as the enum value itself and tells the procedure whether to insert or
            // update.
            spList.Add(new SqlParameter("@Mode", myQuotations.Mode));

            #endregion Variable Declaration

            SQLHelper.ExecuteQuery("spAddOrUpdateQuotations", spList);
        }

        /// <summary>
        /// The conversion happens entirely inside the procedure; the ID is sent as given, even when
        /// it is Guid.Empty.
        /// </summary>
        public static void GenerateInvoice(Guid QuotationsID)
        {
            List<SqlParameter> spList = new List<SqlParameter>();
            spList.Add(new SqlParameter("@QuotationsID", QuotationsID));

            SQLHelper.ExecuteQuery("spGenerateInvoiceForQuotations", spList);
        }

        /// <summary>
        /// Like GenerateInvoice, but creates a delivery order from the quotation.
        /// </summary>
        public static void GenerateDO(Guid QuotationsID)
        {
            List<SqlParameter> spList = new List<SqlParameter>();
            spList.Add(new SqlParameter("@QuotationsID", QuotationsID));

            SQLHelper.ExecuteQuery("spGenerateDOForQuotations", spList);
        }

        

        #endregion Save
    }
}
