#region Namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
#endregion

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Order data access through stored procedures. The five lookup methods all call spGetOrders
    /// with the same parameters and differ only in the shape of the result.
    /// </summary>
    public class OrdersDB
    {
        #region SelectMethods

        /// <summary>
        /// Each filter is optional. Guid.Empty, DateTime.MinValue and a null or empty keyword are
        /// sent as NULL. The line items and payments of the returned order are then loaded by its
        /// UniqueID.
        /// </summary>
        public static Orders GetItem(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            Orders myOrders = null;
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? (object)ordersID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UserAccountID", userAccountID != Guid.Empty ? (object)userAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            sqlParameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            sqlParameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            myOrders = SQLHelper.RetrieveObject<Orders>("spGetOrders", sqlParameterList);
            // Child lists are fetched by the ID read back from the database, not by the ordersID
            // argument, so they belong to whichever row the procedure returned.
            myOrders.OrdersDetailsList = OrdersDetailsDB.GetList(Guid.Empty, myOrders.UniqueID, String.Empty);
            myOrders.OrdersPaymentList = OrdersPaymentDB.GetList(Guid.Empty, myOrders.UniqueID);
            return myOrders;
        }

        /// <summary>
        /// The list form loads each order's line items but not its payments. Only GetItem fills
        /// OrdersPaymentList.
        /// </summary>
        public static List<Orders> GetList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<Orders> ordersList = null;
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? (object)ordersID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UserAccountID", userAccountID != Guid.Empty ? (object)userAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            sqlParameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            sqlParameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            ordersList = SQLHelper.RetrieveList<Orders>("spGetOrders", sqlParameterList);

            // One extra line-item query runs for every order returned, so a list of n orders costs
            // n + 1 database calls.
            foreach (Orders myOrders in ordersList)
            {
                myOrders.OrdersDetailsList = OrdersDetailsDB.GetList(Guid.Empty, myOrders.UniqueID, String.Empty);
            }
            return ordersList;
        }


        /// <summary>
        /// Same as GetList, but rows and line items both come through the offline retrieval helpers
        /// instead of the regular ones.
        /// </summary>
        public static List<Orders> GetOfflineList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<Orders> ordersList = null;
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? (object)ordersID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UserAccountID", userAccountID != Guid.Empty ? (object)userAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            sqlParameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            sqlParameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            ordersList = SQLHelper.RetrieveOfflineList<Orders>("spGetOrders", sqlParameterList);

            // Line items are read with the offline variant too, so an order and its lines come
            // from the same source.
            foreach (Orders myOrders in ordersList)
            {
                myOrders.OrdersDetailsList = OrdersDetailsDB.GetOfflineList(Guid.Empty, myOrders.UniqueID, String.Empty);
            }
            return ordersList;
        }

        /// <summary>
        /// Returns the raw spGetOrders result without line items or payments.
        /// </summary>
        public static DataTable GetDataTable(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? (object)ordersID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UserAccountID", userAccountID != Guid.Empty ? (object)userAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            sqlParameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            sqlParameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetOrders", sqlParameterList);
        }

        /// <summary>
        /// Same filters as GetDataTable; the result is wrapped in a DataSet, and no child lists are
        /// loaded.
        /// </summary>
        public static DataSet GetDataSet(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? (object)ordersID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UserAccountID", userAccountID != Guid.Empty ? (object)userAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? DBNull.Value : (object)fromDate));
            sqlParameterList.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? DBNull.Value : (object)toDate));
            sqlParameterList.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetOrders", sqlParameterList);
        }


        #endregion //SelectMethods

        #region SaveMethods


        public static void Save(Orders myOrders)
        {
            // Mode has to be worked out before the next line runs, because both read UniqueID. If
            // the ID were assigned first, every order would look like an existing one and be saved
            // as Edit.
            myOrders.Mode = myOrders.UniqueID != Guid.Empty ? GlobalConfigurations.Mode.Edit : GlobalConfigurations.Mode.Add;
            // Save writes back to the caller's object. After it returns, a new order carries the
            // generated ID, so the caller can read it to load or invoice that order.
            myOrders.UniqueID = myOrders.UniqueID != Guid.Empty ? myOrders.UniqueID : Guid.NewGuid();
            // IsActive is forced to true only for new orders. On Edit the caller's value is passed
            // through, so an order saved with IsActive false stays inactive. For example, an empty
            // UniqueID gives Add, a fresh Guid and IsActive true; a set UniqueID gives Edit with
            // IsActive unchanged.
            if (myOrders.Mode == GlobalConfigurations.Mode.Add)
                myOrders.IsActive = true;

            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", myOrders.UniqueID));
            // Every text field follows the same rule: null or empty becomes NULL, so an empty
            // string is never stored.
            sqlParameterList.Add(new SqlParameter("@OrderFrom", !string.IsNullOrEmpty(myOrders.OrderFrom) ? (object)myOrders.OrderFrom : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@UsersAccountID", myOrders.UsersAccountID != Guid.Empty ? (object)myOrders.UsersAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@FirstName", !string.IsNullOrEmpty(myOrders.FirstName) ? (object)myOrders.FirstName : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@LastName", !string.IsNullOrEmpty(myOrders.LastName) ? (object)myOrders.LastName : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Email", !string.IsNullOrEmpty(myOrders.Email) ? (object)myOrders.Email : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Company", !string.IsNullOrEmpty(myOrders.Company) ? (object)myOrders.Company : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingAddress1", !string.IsNullOrEmpty(myOrders.BillingAddress1) ? (object)myOrders.BillingAddress1 : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingAddress2", !string.IsNullOrEmpty(myOrders.BillingAddress2) ? (object)myOrders.BillingAddress2 : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingCity", !string.IsNullOrEmpty(myOrders.BillingCity) ? (object)myOrders.BillingCity : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingState", !string.IsNullOrEmpty(myOrders.BillingState) ? (object)myOrders.BillingState : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingCountry", !string.IsNullOrEmpty(myOrders.BillingCountry) ? (object)myOrders.BillingCountry : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingPostalCode", !string.IsNullOrEmpty(myOrders.BillingPostalCode) ? (object)myOrders.BillingPostalCode : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingMobile", !string.IsNullOrEmpty(myOrders.BillingMobile) ? (object)myOrders.BillingMobile : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@BillingPhone", !string.IsNullOrEmpty(myOrders.BillingPhone) ? (object)myOrders.BillingPhone : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingAddress1", !string.IsNullOrEmpty(myOrders.ShippingAddress1) ? (object)myOrders.ShippingAddress1 : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingAddress2", !string.IsNullOrEmpty(myOrders.ShippingAddress2) ? (object)myOrders.ShippingAddress2 : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingCity", !string.IsNullOrEmpty(myOrders.ShippingCity) ? (object)myOrders.ShippingCity : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingState", !string.IsNullOrEmpty(myOrders.ShippingState) ? (object)myOrders.ShippingState : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingCountry", !string.IsNullOrEmpty(myOrders.ShippingCountry) ? (object)myOrders.ShippingCountry : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingPostalCode", !string.IsNullOrEmpty(myOrders.ShippingPostalCode) ? (object)myOrders.ShippingPostalCode : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingMobile", !string.IsNullOrEmpty(myOrders.ShippingMobile) ? (object)myOrders.ShippingMobile : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingPhone", !string.IsNullOrEmpty(myOrders.ShippingPhone) ? (object)myOrders.ShippingPhone : DBNull.Value));
            // Flags are always sent, so false is passed as a real value rather than NULL.
            sqlParameterList.Add(new SqlParameter("@IsShipToBillingAddress", myOrders.IsShipToBillingAddress));
            // Zero amounts are sent as NULL, not 0, so the stored value cannot tell "zero" from
            // "not given". A SubTotal of 0 reaches the procedure as NULL.
            sqlParameterList.Add(new SqlParameter("@SubTotal", myOrders.SubTotal != 0 ? (object)myOrders.SubTotal : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Discount", myOrders.Discount != 0 ? (object)myOrders.Discount : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Shipping", myOrders.Shipping != 0 ? (object)myOrders.Shipping : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@TotalBeforeGST", myOrders.TotalBeforeGST != 0 ? (object)myOrders.TotalBeforeGST : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@GST", myOrders.GST != 0 ? (object)myOrders.GST : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Total", myOrders.Total != 0 ? (object)myOrders.Total : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PaidAmount", myOrders.PaidAmount != 0 ? (object)myOrders.PaidAmount : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PromoCode", !string.IsNullOrEmpty(myOrders.PromoCode) ? (object)myOrders.PromoCode : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PromoDiscountAmount", myOrders.PromoDiscountAmount != 0 ? (object)myOrders.PromoDiscountAmount : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PaymentMethod", !string.IsNullOrEmpty(myOrders.PaymentMethod) ? (object)myOrders.PaymentMethod : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PaymentType", !string.IsNullOrEmpty(myOrders.PaymentType) ? (object)myOrders.PaymentType : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@PaymentStatus", !string.IsNullOrEmpty(myOrders.PaymentStatus) ? (object)myOrders.PaymentStatus : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@TransactionReference", !string.IsNullOrEmpty(myOrders.TransactionReference) ? (object)myOrders.TransactionReference : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@Comments", !string.IsNullOrEmpty(myOrders.Comments) ? (object)myOrders.Comments : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@IsUrgentDelivery", myOrders.IsUrgentDelivery));
            sqlParameterList.Add(new SqlParameter("@OrderNumber", !string.IsNullOrEmpty(myOrders.OrderNumber) ? (object)myOrders.OrderNumber : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@InvoiceNo", !string.IsNullOrEmpty(myOrders.InvoiceNo) ? (object)myOrders.InvoiceNo : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@QuotationReferenceID", myOrders.QuotationReferenceID != Guid.Empty ? (object)myOrders.QuotationReferenceID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@OrderStatus", !string.IsNullOrEmpty(myOrders.OrderStatus) ? (object)myOrders.OrderStatus : DBNull.Value));
            // DateTime.MinValue marks "no date" and is sent as NULL, matching the sentinel used by
            // the lookup methods.
            sqlParameterList.Add(new SqlParameter("@EarliestAvailableDate", myOrders.EarliestAvailableDate == DateTime.MinValue ? DBNull.Value : (object)myOrders.EarliestAvailableDate));
            sqlParameterList.Add(new SqlParameter("@DeliveryTime", !string.IsNullOrEmpty(myOrders.DeliveryTime) ? (object)myOrders.DeliveryTime : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ShippingOption", !string.IsNullOrEmpty(myOrders.ShippingOption) ? (object)myOrders.ShippingOption : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@DesignerName", !string.IsNullOrEmpty(myOrders.DesignerName) ? (object)myOrders.DesignerName : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@DesignerRemarks", !string.IsNullOrEmpty(myOrders.DesignerRemarks) ? (object)myOrders.DesignerRemarks : DBNull.Value));
            // The creator recorded is the admin account, not the customer account sent in
            // @UsersAccountID.
            sqlParameterList.Add(new SqlParameter("@CreatedBy", myOrders.AdminUserAccountID != Guid.Empty ? (object)myOrders.AdminUserAccountID : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@IsActive", myOrders.IsActive));
            // The procedure receives Add or Edit from here, which it can use to choose between
            // insert and update for the same @OrdersID.
            sqlParameterList.Add(new SqlParameter("@Mode", myOrders.Mode));
            // Unlike the amounts above, these three values are always sent as they are, so a zero
            // here is passed as 0 and never as NULL.
            sqlParameterList.Add(new SqlParameter("@ServiceTax", myOrders.ServiceTax));
            sqlParameterList.Add(new SqlParameter("@TotalDiscount", myOrders.TotalDiscount));
            sqlParameterList.Add(new SqlParameter("@HappyHoursDiscount", myOrders.HappyHoursDiscount));
            sqlParameterList.Add(new SqlParameter("@TableNumber", !string.IsNullOrEmpty(myOrders.TableNumber) ? (object)myOrders.TableNumber : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@DiscountType", !string.IsNullOrEmpty(myOrders.DiscountType) ? (object)myOrders.DiscountType : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@DiscountValue", myOrders.DiscountValue != 0 ? (object)myOrders.DiscountValue : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ServiceTaxType", !string.IsNullOrEmpty(myOrders.ServiceTaxType) ? (object)myOrders.ServiceTaxType : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@ServiceTaxValue", myOrders.ServiceTaxValue != 0 ? (object)myOrders.ServiceTaxValue : DBNull.Value));
            sqlParameterList.Add(new SqlParameter("@RoundedAmount", myOrders.RoundedAmount != 0 ? (object)myOrders.RoundedAmount : DBNull.Value));
            SQLHelper.ExecuteQuery("spAddOrUpdateOrders", sqlParameterList);
        }


        #endregion //SaveMethods

        #region DeleteMethods
        /// <summary>
        /// Removes every row in Orders with no filter, as a plain statement rather than a stored
        /// procedure. Line items and payments are not touched here.
        /// </summary>
        public static void Delete()
        {
            string delete = string.Empty;
            delete = "DELETE FROM Orders";
            SQLHelper.ExecuteQueryStatement(delete.ToString());
        }
        #endregion


        /// <summary>
        /// ordersID is passed as it is. Unlike the lookups, Guid.Empty is not turned into NULL, so
        /// the procedure receives the empty Guid itself.
        /// </summary>
        public static void GenerateInvoice(Guid ordersID)
        {
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@OrdersID", ordersID));           
            SQLHelper.ExecuteQuery("spGenerateInvoiceForOrders", sqlParameterList);
        }
    }
}
