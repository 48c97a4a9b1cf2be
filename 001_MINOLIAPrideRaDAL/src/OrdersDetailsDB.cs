using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class OrdersDetailsDB
    {
        #region Standard Procedures

        /// <summary>
        /// Empty Guids and an empty or null keyword are sent as DBNull, which leaves that filter
        /// unset; the same mapping is used by the other spGetOrdersDetails readers below.
        /// </summary>
        public static OrdersDetails GetItem(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));

            return SQLHelper.RetrieveObject<OrdersDetails>("spGetOrdersDetails", param);
        }

        public static List<OrdersDetails> GetList(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));

            return SQLHelper.RetrieveList<OrdersDetails>("spGetOrdersDetails", param);
        }

        /// <summary>
        /// Same query and filters as GetList, read through RetrieveOfflineList instead.
        /// </summary>
        public static List<OrdersDetails> GetOfflineList(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));

            return SQLHelper.RetrieveOfflineList<OrdersDetails>("spGetOrdersDetails", param);
        }

        public static DataTable GetDataTable(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));

            return SQLHelper.ExecuteDataTable("spGetOrdersDetails", param);
        }

        /// <summary>
        /// Returns the raw DataSet from spGetOrdersDetails, with the same filter mapping as
        /// GetItem.
        /// </summary>
        public static DataSet GetDataSet(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@Keyword", !string.IsNullOrEmpty(keyword) ? (object)keyword : DBNull.Value));

            return SQLHelper.ExecuteDataSet("spGetOrdersDetails", param);
        }

        /// <summary>
        /// Inserts or updates one line item; an empty UniqueID means a new line, and the object is
        /// changed in place so the caller sees the generated ID, Mode and IsActive afterwards.
        /// </summary>
        public static void Save(OrdersDetails myOrdersDetails)
        {
            // Mode must be decided before UniqueID is filled in, because the next step replaces an
            // empty ID and would make every line look like an update.
            myOrdersDetails.Mode = myOrdersDetails.UniqueID == Guid.Empty ?
                PrideRa.Utilities.GlobalConfigurations.Mode.New : PrideRa.Utilities.GlobalConfigurations.Mode.Update;

            myOrdersDetails.UniqueID = myOrdersDetails.UniqueID == Guid.Empty ?
                Guid.NewGuid() : myOrdersDetails.UniqueID;

            // Only new lines are forced active; on update the caller's IsActive value is passed
            // through unchanged.
            if (myOrdersDetails.Mode == PrideRa.Utilities.GlobalConfigurations.Mode.New)
                myOrdersDetails.IsActive = true;

            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersDetailsID", myOrdersDetails.UniqueID));
            param.Add(new SqlParameter("@OrdersID", myOrdersDetails.OrdersID));
            param.Add(new SqlParameter("@ProductID", myOrdersDetails.ProductID));
            param.Add(new SqlParameter("@ProductName", !string.IsNullOrEmpty(myOrdersDetails.ProductName) ? (object)myOrdersDetails.ProductName : DBNull.Value));
            // A zero price is sent as DBNull, not 0, so a free item is stored as NULL; the same
            // zero-to-NULL rule applies to OrderPrice, DiscountValue, Quantity, DiscountQuantity,
            // Amount and SequenceNo below.
            param.Add(new SqlParameter("@UnitPrice", myOrdersDetails.UnitPrice == 0 ? DBNull.Value : (object)myOrdersDetails.UnitPrice));
            param.Add(new SqlParameter("@OrderPrice", myOrdersDetails.OrderPrice == 0 ? DBNull.Value : (object)myOrdersDetails.OrderPrice));
            param.Add(new SqlParameter("@DiscountType", !string.IsNullOrEmpty(myOrdersDetails.DiscountType) ? (object)myOrdersDetails.DiscountType : DBNull.Value));
            param.Add(new SqlParameter("@DiscountValue", myOrdersDetails.DiscountValue == 0 ? DBNull.Value : (object)myOrdersDetails.DiscountValue));
            param.Add(new SqlParameter("@Quantity", myOrdersDetails.Quantity == 0 ? DBNull.Value : (object)myOrdersDetails.Quantity));
            param.Add(new SqlParameter("@DiscountQuantity", myOrdersDetails.DiscountQuantity == 0 ? DBNull.Value : (object)myOrdersDetails.DiscountQuantity));
            param.Add(new SqlParameter("@Amount", myOrdersDetails.Amount == 0 ? DBNull.Value : (object)myOrdersDetails.Amount));
            param.Add(new SqlParameter("@SpecialInstruction", !string.IsNullOrEmpty(myOrdersDetails.SpecialInstruction) ? (object)myOrdersDetails.SpecialInstruction : DBNull.Value));
            param.Add(new SqlParameter("@CanApplyDiscount", myOrdersDetails.CanApplyDiscount));
            param.Add(new SqlParameter("@Remarks", !string.IsNullOrEmpty(myOrdersDetails.Remarks) ? (object)myOrdersDetails.Remarks : DBNull.Value));
            param.Add(new SqlParameter("@DONumber", !string.IsNullOrEmpty(myOrdersDetails.DONumber) ? (object)myOrdersDetails.DONumber : DBNull.Value));
            // DateTime.MinValue stands for "no delivery date" and becomes DBNull; it is also below
            // the SQL datetime range, so sending it as a value would fail.
            param.Add(new SqlParameter("@DODate", myOrdersDetails.DODate == DateTime.MinValue ? DBNull.Value : (object)myOrdersDetails.DODate));
            param.Add(new SqlParameter("@OrderStatus", !string.IsNullOrEmpty(myOrdersDetails.OrderStatus) ? (object)myOrdersDetails.OrderStatus : DBNull.Value));
            param.Add(new SqlParameter("@IsMiscellaneous", myOrdersDetails.IsMiscellaneous));
            param.Add(new SqlParameter("@SequenceNo", myOrdersDetails.SequenceNo == 0 ? DBNull.Value : (object)myOrdersDetails.SequenceNo));
            // The user account is sent as CreatedBy on both insert and update; an empty Guid
            // becomes DBNull.
            param.Add(new SqlParameter("@CreatedBy", myOrdersDetails.UserAccountID == Guid.Empty ? DBNull.Value : (object)myOrdersDetails.UserAccountID));
            param.Add(new SqlParameter("@IsActive", myOrdersDetails.IsActive));
            // The stored procedure uses Mode to pick between insert and update for the same
            // OrdersDetailsID.
            param.Add(new SqlParameter("@Mode", myOrdersDetails.Mode));

            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersDetails", param);
        }

        #endregion

        /// <summary>
        /// Removes every row in OrdersDetails with no filter, across all orders.
        /// </summary>
        public static void Delete()
        {
            string SQLString = string.Empty;

            SQLString = "DELETE FROM OrdersDetails";

            SQLHelper.ExecuteQueryStatement(SQLString.ToString());
        }

        /// <summary>
        /// Asks spGenerateDOForOrders for a delivery-order number; empty Guids and an empty invoice
        /// number are sent as DBNull.
        /// </summary>
        public static string GetNewDONumber(Guid ordersID, Guid ordersDetailsID, string invoiceNo)
        {
            List<SqlParameter> param = new List<SqlParameter>();

            param.Add(new SqlParameter("@OrdersID", ordersID == Guid.Empty ? DBNull.Value : (object)ordersID));
            param.Add(new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? DBNull.Value : (object)ordersDetailsID));
            param.Add(new SqlParameter("@InvoiceNo", !string.IsNullOrEmpty(invoiceNo) ? (object)invoiceNo : DBNull.Value));

            // ExecuteScalar's first-column value is turned into a string, so a NULL result from
            // the procedure throws here.
            return SQLHelper.ExecuteScalar("spGenerateDOForOrders", param).ToString();
        }
    }
}
