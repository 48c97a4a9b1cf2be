/*
 * Reads and writes orders through stored procedures called via SQLHelper. Every read builds the
 * same five filter parameters for spGetOrders, turning Guid.Empty, DateTime.MinValue and null or
 * empty keywords into DBNull. The reads differ only in the shape of the result: one mapped order,
 * a list, an offline list, a DataTable or a DataSet. The object reads then fill child collections
 * through OrdersDetailsDB and, for a single order, OrdersPaymentDB, keyed by the order's UniqueID.
 * Save picks insert or update from UniqueID and sends the whole order to spAddOrUpdateOrders,
 * while GenerateInvoice and Delete each run one statement.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;
using System.Data;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// All members are static and the class has no fields, so each call builds its own parameter
    /// list and calls can come in any order.
    /// </summary>
    public class OrdersDB
    {
        #region [GET_ITEM]
        /// <summary>
        /// Returns one order with both its detail lines and its payments loaded, or null when
        /// spGetOrders maps nothing. All five filters are always sent together, so a call with only
        /// ordersID set passes the other four as DBNull, and the procedure decides what that
        /// selects.
        /// </summary>
        public static Orders GetItem(Guid ordersID, Guid userAccountID, string keyword,
            DateTime fromDate, DateTime toDate)
        {
            Orders myOrders = null;

            List<SqlParameter> ParameterList = new List<SqlParameter>();
            // Guid.Empty is how a caller leaves an ID filter unset here, and it is sent as DBNull
            // instead of as a Guid value.
            ParameterList.Add(new SqlParameter("@OrdersID", (ordersID != Guid.Empty ? ordersID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UserAccountID", (userAccountID != Guid.Empty ? userAccountID : (object)DBNull.Value)));
            // DateTime cannot be null, so MinValue marks an unset date and is sent as DBNull.
            // Passed unchanged, it would also fall below the range of the SQL datetime type.
            ParameterList.Add(new SqlParameter("@FromDate", (fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate)));
            ParameterList.Add(new SqlParameter("@ToDate", (toDate == DateTime.MinValue ? (object)DBNull.Value : toDate)));
            // Null and "" are both sent as DBNull, so an empty search box and a missing keyword
            // reach the procedure in the same way.
            ParameterList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value)));

            // One order is mapped from the result of spGetOrders. The lines after this read its
            // UniqueID, so when no order is found null is returned before them.
            myOrders = SQLHelper.RetrieveObject<Orders>("spGetOrders", ParameterList);
            if (myOrders == null) return null;

            // Details are fetched by the loaded order's UniqueID. The other arguments are the
            // empty values this class itself uses for "no filter".
            myOrders.OrdersDetailsList = OrdersDetailsDB.GetList(Guid.Empty, myOrders.UniqueID, string.Empty);

            // Only this method fills OrdersPaymentList. The list methods below set details alone.
            myOrders.OrdersPaymentList = OrdersPaymentDB.GetList(Guid.Empty, myOrders.UniqueID, DateTime.MinValue, DateTime.MinValue);

            return myOrders;
        }

        /// <summary>
        /// Takes the same filters as GetItem but returns every mapped row, each with its detail
        /// lines and without payments. Each order costs one more call to OrdersDetailsDB.GetList,
        /// so 20 orders make 21 calls in all.
        /// </summary>
        public static List<Orders> GetList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<Orders> myOrdersList = null;

            List<SqlParameter> ParameterList = new List<SqlParameter>();
            ParameterList.Add(new SqlParameter("@OrdersID", (ordersID != Guid.Empty ? ordersID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UserAccountID", (userAccountID != Guid.Empty ? userAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@FromDate", (fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate)));
            ParameterList.Add(new SqlParameter("@ToDate", (toDate == DateTime.MinValue ? (object)DBNull.Value : toDate)));
            ParameterList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value)));

            myOrdersList = SQLHelper.RetrieveList<Orders>("spGetOrders", ParameterList);

            foreach (Orders myOrders in myOrdersList)
            {
                myOrders.OrdersDetailsList = OrdersDetailsDB.GetList(Guid.Empty, myOrders.UniqueID, string.Empty);
            }

            return myOrdersList;
        }

        /// <summary>
        /// Mirrors GetList but reads the orders through SQLHelper.RetrieveOfflineList and their
        /// details through OrdersDetailsDB.GetOfflineList. Keep the two offline calls paired when
        /// changing either of them.
        /// </summary>
        public static List<Orders> GetOfflineList(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<Orders> myOrdersList = null;

            List<SqlParameter> ParameterList = new List<SqlParameter>();
            ParameterList.Add(new SqlParameter("@OrdersID", (ordersID != Guid.Empty ? ordersID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UserAccountID", (userAccountID != Guid.Empty ? userAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@FromDate", (fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate)));
            ParameterList.Add(new SqlParameter("@ToDate", (toDate == DateTime.MinValue ? (object)DBNull.Value : toDate)));
            ParameterList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value)));

            myOrdersList = SQLHelper.RetrieveOfflineList<Orders>("spGetOrders", ParameterList);

            foreach (Orders myOrders in myOrdersList)
            {
                myOrders.OrdersDetailsList = OrdersDetailsDB.GetOfflineList(Guid.Empty, myOrders.UniqueID, string.Empty);
            }

            return myOrdersList;
        }

        /// <summary>
        /// Returns the rows of spGetOrders as a DataTable with nothing added, so no detail or
        /// payment data comes back beyond what the procedure itself selects.
        /// </summary>
        public static DataTable GetDataTable(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            ParameterList.Add(new SqlParameter("@OrdersID", (ordersID != Guid.Empty ? ordersID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UserAccountID", (userAccountID != Guid.Empty ? userAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@FromDate", (fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate)));
            ParameterList.Add(new SqlParameter("@ToDate", (toDate == DateTime.MinValue ? (object)DBNull.Value : toDate)));
            ParameterList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value)));

            return SQLHelper.ExecuteDataTable("spGetOrders", ParameterList);
        }

        /// <summary>
        /// Works like GetDataTable but returns a DataSet, which can hold more than one table if the
        /// procedure returns several result sets.
        /// </summary>
        public static DataSet GetDataSet(Guid ordersID, Guid userAccountID, string keyword, DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            ParameterList.Add(new SqlParameter("@OrdersID", (ordersID != Guid.Empty ? ordersID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UserAccountID", (userAccountID != Guid.Empty ? userAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@FromDate", (fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate)));
            ParameterList.Add(new SqlParameter("@ToDate", (toDate == DateTime.MinValue ? (object)DBNull.Value : toDate)));
            ParameterList.Add(new SqlParameter("@Keyword", (!string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value)));

            return SQLHelper.ExecuteDataSet("spGetOrders", ParameterList);
        }
        #endregion

        #region [SAVE]
        /*
         * Method Name  -   Save
         * 
         * Description  -   Saves the Orders
         * 
         * Arguments    -   Orders
         * 
        */
        public static void Save(Orders myOrders)
        {
            // Mode is read from UniqueID before the next statement replaces an empty UniqueID.
            // Swapping the two statements would make every save an Edit.
            myOrders.Mode = (myOrders.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit);
            // Save changes the object it is given, so after Save the caller can read the new
            // UniqueID. For example, with UniqueID = Guid.Empty the first call gives Mode Add, a
            // fresh Guid and IsActive true, and saving the same object again gives Mode Edit with
            // that Guid.
            myOrders.UniqueID = (myOrders.UniqueID == Guid.Empty ? Guid.NewGuid() : myOrders.UniqueID);

            if (myOrders.Mode == GlobalConfigurations.Mode.Add)
            {
                // IsActive is forced only on insert. On edit the caller's value is sent, so an
                // update can set it to false.
                myOrders.IsActive = true;
            }

            List<SqlParameter> ParameterList = new List<SqlParameter>();
            // By this point OrdersID always holds a Guid, so unlike the read filters it is never
            // sent as DBNull.
            ParameterList.Add(new SqlParameter("@OrdersID", myOrders.UniqueID));
            // Every string field follows the same rule: null or empty is sent as DBNull.
            ParameterList.Add(new SqlParameter("@OrderFrom", (!string.IsNullOrEmpty(myOrders.OrderFrom) ? myOrders.OrderFrom : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@UsersAccountID", (myOrders.UsersAccountID != Guid.Empty ? myOrders.UsersAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@FirstName", (!string.IsNullOrEmpty(myOrders.FirstName) ? myOrders.FirstName : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@LastName", (!string.IsNullOrEmpty(myOrders.LastName) ? myOrders.LastName : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@Email", (!string.IsNullOrEmpty(myOrders.Email) ? myOrders.Email : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@Company", (!string.IsNullOrEmpty(myOrders.Company) ? myOrders.Company : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@BillingAddress1", (!string.IsNullOrEmpty(myOrders.BillingAddress1) ? myOrders.BillingAddress1 : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingAddress2", (!string.IsNullOrEmpty(myOrders.BillingAddress2) ? myOrders.BillingAddress2 : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingCity", (!string.IsNullOrEmpty(myOrders.BillingCity) ? myOrders.BillingCity : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingState", (!string.IsNullOrEmpty(myOrders.BillingState) ? myOrders.BillingState : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingCountry", (!string.IsNullOrEmpty(myOrders.BillingCountry) ? myOrders.BillingCountry : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingPostalCode", (!string.IsNullOrEmpty(myOrders.BillingPostalCode) ? myOrders.BillingPostalCode : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingMobile", (!string.IsNullOrEmpty(myOrders.BillingMobile) ? myOrders.BillingMobile : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@BillingPhone", (!string.IsNullOrEmpty(myOrders.BillingPhone) ? myOrders.BillingPhone : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@ShippingAddress1", (!string.IsNullOrEmpty(myOrders.ShippingAddress1) ? myOrders.ShippingAddress1 : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingAddress2", (!string.IsNullOrEmpty(myOrders.ShippingAddress2) ? myOrders.ShippingAddress2 : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingCity", (!string.IsNullOrEmpty(myOrders.ShippingCity) ? myOrders.ShippingCity : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingState", (!string.IsNullOrEmpty(myOrders.ShippingState) ? myOrders.ShippingState : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingCountry", (!string.IsNullOrEmpty(myOrders.ShippingCountry) ? myOrders.ShippingCountry : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingPostalCode", (!string.IsNullOrEmpty(myOrders.ShippingPostalCode) ? myOrders.ShippingPostalCode : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingMobile", (!string.IsNullOrEmpty(myOrders.ShippingMobile) ? myOrders.ShippingMobile : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingPhone", (!string.IsNullOrEmpty(myOrders.ShippingPhone) ? myOrders.ShippingPhone : (object)DBNull.Value)));

            // Booleans have no unset value and are always sent as they are.
            ParameterList.Add(new SqlParameter("@IsShipToBillingAddress", myOrders.IsShipToBillingAddress));
            // An amount of exactly 0 is sent as DBNull, so a zero reaches the procedure the same
            // way as a missing value. For example, Discount = 0 gives @Discount NULL, and Discount
            // = 5 gives 5.
            ParameterList.Add(new SqlParameter("@SubTotal", (myOrders.SubTotal != 0 ? myOrders.SubTotal : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@Discount", (myOrders.Discount != 0 ? myOrders.Discount : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@Shipping", (myOrders.Shipping != 0 ? myOrders.Shipping : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@TotalBeforeGST", (myOrders.TotalBeforeGST != 0 ? myOrders.TotalBeforeGST : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@GST", (myOrders.GST != 0 ? myOrders.GST : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@Total", (myOrders.Total != 0 ? myOrders.Total : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@PaidAmount", (myOrders.PaidAmount != 0 ? myOrders.PaidAmount : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@PromoCode", (!string.IsNullOrEmpty(myOrders.PromoCode) ? myOrders.PromoCode : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@PromoDiscountAmount", (myOrders.PromoDiscountAmount != 0 ? myOrders.PromoDiscountAmount : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@PaymentMethod", (!string.IsNullOrEmpty(myOrders.PaymentMethod) ? myOrders.PaymentMethod : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@PaymentType", (!string.IsNullOrEmpty(myOrders.PaymentType) ? myOrders.PaymentType : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@PaymentStatus", (!string.IsNullOrEmpty(myOrders.PaymentStatus) ? myOrders.PaymentStatus : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@TransactionReference", (!string.IsNullOrEmpty(myOrders.TransactionReference) ? myOrders.TransactionReference : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@Comments", (!string.IsNullOrEmpty(myOrders.Comments) ? myOrders.Comments : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@IsUrgentDelivery", myOrders.IsUrgentDelivery));
            ParameterList.Add(new SqlParameter("@OrderNumber", (!string.IsNullOrEmpty(myOrders.OrderNumber) ? myOrders.OrderNumber : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@InvoiceNo", (!string.IsNullOrEmpty(myOrders.InvoiceNo) ? myOrders.InvoiceNo : (object)DBNull.Value)));
            // An unset quotation reference (Guid.Empty) is sent as DBNull, the same as the ID
            // filters in the reads.
            ParameterList.Add(new SqlParameter("@QuotationReferenceID", (myOrders.QuotationReferenceID != Guid.Empty ? myOrders.QuotationReferenceID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@OrderStatus", (!string.IsNullOrEmpty(myOrders.OrderStatus) ? myOrders.OrderStatus : (object)DBNull.Value)));

            // MinValue stands for "no date" here, as it does in the read filters.
            ParameterList.Add(new SqlParameter("@EarliestAvailableDate", (myOrders.EarliestAvailableDate != DateTime.MinValue ? myOrders.EarliestAvailableDate : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@DeliveryTime", (!string.IsNullOrEmpty(myOrders.DeliveryTime) ? myOrders.DeliveryTime : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ShippingOption", (!string.IsNullOrEmpty(myOrders.ShippingOption) ? myOrders.ShippingOption : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@DesignerName", (!string.IsNullOrEmpty(myOrders.DesignerName) ? myOrders.DesignerName : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@DesignerRemarks", (!string.IsNullOrEmpty(myOrders.DesignerRemarks) ? myOrders.DesignerRemarks : (object)DBNull.Value)));

            // @CreatedBy is filled from AdminUserAccountID, while UsersAccountID goes to
            // @UsersAccountID above.
            ParameterList.Add(new SqlParameter("@CreatedBy", (myOrders.AdminUserAccountID != Guid.Empty ? myOrders.AdminUserAccountID : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@IsActive", myOrders.IsActive));
            // Mode carries the Add/Edit choice made at the top of Save to spAddOrUpdateOrders,
            // along with the OrdersID it applies to.
            ParameterList.Add(new SqlParameter("@Mode", myOrders.Mode));

            // These three amounts are sent as they are, zero included, unlike most other amounts
            // here, which send 0 as DBNull.
            ParameterList.Add(new SqlParameter("@ServiceTax", myOrders.ServiceTax));
            ParameterList.Add(new SqlParameter("@TotalDiscount", myOrders.TotalDiscount));
            ParameterList.Add(new SqlParameter("@HappyHoursDiscount", myOrders.HappyHoursDiscount));

            ParameterList.Add(new SqlParameter("@TableNumber", (!string.IsNullOrEmpty(myOrders.TableNumber) ? myOrders.TableNumber : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@DiscountType", (!string.IsNullOrEmpty(myOrders.DiscountType) ? myOrders.DiscountType : (object)DBNull.Value)));
            // DiscountValue and ServiceTaxValue follow the zero-to-DBNull rule, even though
            // ServiceTax above does not.
            ParameterList.Add(new SqlParameter("@DiscountValue", (myOrders.DiscountValue != 0 ? myOrders.DiscountValue : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ServiceTaxType", (!string.IsNullOrEmpty(myOrders.ServiceTaxType) ? myOrders.ServiceTaxType : (object)DBNull.Value)));
            ParameterList.Add(new SqlParameter("@ServiceTaxValue", (myOrders.ServiceTaxValue != 0 ? myOrders.ServiceTaxValue : (object)DBNull.Value)));

            ParameterList.Add(new SqlParameter("@RoundedAmount", (myOrders.RoundedAmount != 0 ? myOrders.RoundedAmount : (object)DBNull.Value)));

            // Nothing is returned. The caller sees only the UniqueID, Mode and IsActive written
            // onto myOrders before this call.
            SQLHelper.ExecuteQuery("spAddOrUpdateOrders", ParameterList);
        }
        #endregion

        #region [DELETE]
        /// <summary>
        /// Runs a DELETE with no WHERE clause, removing every row of Orders in one statement. It
        /// takes no arguments and does not call OrdersDetailsDB or OrdersPaymentDB, so this method
        /// does nothing about their rows.
        /// </summary>
        public static void Delete()
        {
            SQLHelper.ExecuteQueryStatement("DELETE FROM Orders");
        }
        #endregion

        /// <summary>
        /// ordersID is passed as it is, with no Guid.Empty-to-DBNull step like the reads have.
        /// Callers should pass the UniqueID of a saved order, such as the one Save assigned.
        /// </summary>
        public static void GenerateInvoice(Guid ordersID)
        {
            List<SqlParameter> ParameterList = new List<SqlParameter>();
            ParameterList.Add(new SqlParameter("@OrdersID", ordersID));

            SQLHelper.ExecuteQuery("spGenerateInvoiceForOrders", ParameterList);
        }
    }
}
