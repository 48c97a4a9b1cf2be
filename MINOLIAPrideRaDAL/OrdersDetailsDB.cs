/*
 * Reads and writes order line records through stored procedures, using SQLHelper for every
 * database call. The five read methods send the same three filters to spGetOrdersDetails and
 * differ only in the shape of result they ask SQLHelper for: one object, a list, an offline list,
 * a DataTable or a DataSet. Save decides between add and edit from whether the record already has
 * an ID, assigns one when needed and passes every field to spAddOrUpdateOrdersDetails. The two
 * Delete overloads remove either the whole table or one line, and GetNewDONumber returns the
 * scalar result of spGenerateDOForOrders as a string.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MINOLIA.PrideRa.Utilities;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class OrdersDetailsDB
    {
        public static OrdersDetails GetItem(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword)
			};
            return SQLHelper.RetrieveObject<OrdersDetails>("spGetOrdersDetails", myParameters);
        }

        /// <summary>
        /// Uses the same filter mapping as GetItem; the five read methods build identical parameter
        /// lists, so a change to one filter has to be made in all five.
        /// </summary>
        public static List<OrdersDetails> GetList(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword)
			};
            return SQLHelper.RetrieveList<OrdersDetails>("spGetOrdersDetails", myParameters);
        }

        /// <summary>
        /// Same procedure and filters as GetList, but the rows are materialised through
        /// SQLHelper.RetrieveOfflineList instead.
        /// </summary>
        public static List<OrdersDetails> GetOfflineList(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword)
			};
            return SQLHelper.RetrieveOfflineList<OrdersDetails>("spGetOrdersDetails", myParameters);
        }

        /// <summary>
        /// Returns the raw rows of spGetOrdersDetails as a DataTable rather than as mapped
        /// OrdersDetails objects.
        /// </summary>
        public static DataTable GetDataTable(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword)
			};
            return SQLHelper.ExecuteDataTable("spGetOrdersDetails", myParameters);
        }

        /// <summary>
        /// Returns every result set of spGetOrdersDetails as a DataSet, using the same filter
        /// mapping as the other read methods.
        /// </summary>
        public static DataSet GetDataSet(Guid ordersDetailsID, Guid ordersID, string keyword)
        {
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@Keyword", string.IsNullOrEmpty(keyword) ? (object)DBNull.Value : keyword)
			};
            return SQLHelper.ExecuteDataSet("spGetOrdersDetails", myParameters);
        }

        public static void Save(OrdersDetails myOrdersDetails)
        {
            // Mode must be set before the next line replaces an empty UniqueID; in the reverse
            // order every record would already have an ID and would be saved as Edit.
            myOrdersDetails.Mode = (myOrdersDetails.UniqueID == Guid.Empty ? GlobalConfigurations.Mode.Add : GlobalConfigurations.Mode.Edit);
            // A new record gets its ID here, and the caller's object keeps that ID after the call
            // because the assignment is made on the passed instance.
            myOrdersDetails.UniqueID = (myOrdersDetails.UniqueID == Guid.Empty ? Guid.NewGuid() : myOrdersDetails.UniqueID);

            if (myOrdersDetails.Mode == GlobalConfigurations.Mode.Add)
            {
                // Only new records are forced active; an edit sends IsActive exactly as the caller
                // left it.
                myOrdersDetails.IsActive = true;
            }

            // Zero or empty values are sent as DBNull rather than as themselves: Quantity 0 goes
            // as NULL while Quantity 3 goes as 3, and a DODate of DateTime.MinValue goes as NULL.
            // OrdersID, ProductID, the boolean flags, IsActive and Mode are always sent as given.
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersDetailsID", myOrdersDetails.UniqueID),
				new SqlParameter("@OrdersID", myOrdersDetails.OrdersID),
				new SqlParameter("@ProductID", myOrdersDetails.ProductID),
				new SqlParameter("@ProductName", string.IsNullOrEmpty(myOrdersDetails.ProductName) ? (object)DBNull.Value : myOrdersDetails.ProductName),
				new SqlParameter("@UnitPrice", myOrdersDetails.UnitPrice == Decimal.Zero ? (object)DBNull.Value : myOrdersDetails.UnitPrice),
				new SqlParameter("@OrderPrice", myOrdersDetails.OrderPrice == Decimal.Zero ? (object)DBNull.Value : myOrdersDetails.OrderPrice),
				new SqlParameter("@DiscountType", string.IsNullOrEmpty(myOrdersDetails.DiscountType) ? (object)DBNull.Value : myOrdersDetails.DiscountType),
				new SqlParameter("@DiscountValue", myOrdersDetails.DiscountValue == Decimal.Zero ? (object)DBNull.Value : myOrdersDetails.DiscountValue),
				new SqlParameter("@Quantity", myOrdersDetails.Quantity == 0 ? (object)DBNull.Value : myOrdersDetails.Quantity),
				new SqlParameter("@DiscountQuantity", myOrdersDetails.DiscountQuantity == 0 ? (object)DBNull.Value : myOrdersDetails.DiscountQuantity),
				new SqlParameter("@Amount", myOrdersDetails.Amount == Decimal.Zero ? (object)DBNull.Value : myOrdersDetails.Amount),
				new SqlParameter("@SpecialInstruction", string.IsNullOrEmpty(myOrdersDetails.SpecialInstruction) ? (object)DBNull.Value : myOrdersDetails.SpecialInstruction),
				new SqlParameter("@CanApplyDiscount", myOrdersDetails.CanApplyDiscount),
				new SqlParameter("@Remarks", string.IsNullOrEmpty(myOrdersDetails.Remarks) ? (object)DBNull.Value : myOrdersDetails.Remarks),
				new SqlParameter("@DONumber", string.IsNullOrEmpty(myOrdersDetails.DONumber) ? (object)DBNull.Value : myOrdersDetails.DONumber),
				new SqlParameter("@DODate", myOrdersDetails.DODate == DateTime.MinValue ? (object)DBNull.Value : myOrdersDetails.DODate),
				new SqlParameter("@OrderStatus", string.IsNullOrEmpty(myOrdersDetails.OrderStatus) ? (object)DBNull.Value : myOrdersDetails.OrderStatus),
				new SqlParameter("@IsMiscellaneous", myOrdersDetails.IsMiscellaneous),
				new SqlParameter("@SequenceNo",  myOrdersDetails.SequenceNo == 0 ? (object)DBNull.Value : myOrdersDetails.SequenceNo),
				new SqlParameter("@CreatedBy", myOrdersDetails.UserAccountID == Guid.Empty ? (object)DBNull.Value : myOrdersDetails.UserAccountID),
				new SqlParameter("@IsActive", myOrdersDetails.IsActive),
				new SqlParameter("@Mode", myOrdersDetails.Mode)
			};
            SQLHelper.ExecuteQuery("spAddOrUpdateOrdersDetails", myParameters);
        }

        public static void Delete()
        {
            // Runs a raw statement with no WHERE clause, so every row of OrdersDetails is removed.
            SQLHelper.ExecuteQueryStatement("DELETE FROM OrdersDetails");
        }

        /// <summary>
        /// Removes one order line.
        /// </summary>
        public static void Delete(Guid ordersDetailsID)
        {
            // The ID is sent as given, without the Guid.Empty to DBNull mapping that the read
            // methods apply.
            SQLHelper.ExecuteQuery("spRemoveOrdersDetails", new List<SqlParameter>() { new SqlParameter("@OrdersDetailsID", ordersDetailsID) });
        }

        public static string GetNewDONumber(Guid ordersID, Guid ordersDetailsID, string invoiceNo)
        {
            // An empty order ID, line ID or invoice number is sent as DBNull, following the same
            // mapping as the read methods.
            List<SqlParameter> myParameters = new List<SqlParameter>()
			{
				new SqlParameter("@OrdersID", ordersID == Guid.Empty ? (object)DBNull.Value : ordersID),
				new SqlParameter("@OrdersDetailsID", ordersDetailsID == Guid.Empty ? (object)DBNull.Value : ordersDetailsID),
				new SqlParameter("@InvoiceNo", string.IsNullOrEmpty(invoiceNo) ? (object)DBNull.Value : invoiceNo)
			};
            // The first value the procedure returns is converted with ToString, so the DO number
            // comes back as text whatever its column type.
            return SQLHelper.ExecuteScalar("spGenerateDOForOrders", myParameters).ToString();
        }

    }
}
