/*
 * Reads order payment records from the "spGetOrdersPayment" stored procedure in four shapes: one
 * entity, a list of entities, a DataTable and a DataSet. Each method builds the same four
 * parameters and sends DBNull for any Guid.Empty id or DateTime.MinValue date. This means callers
 * pass those values to send NULL for a parameter rather than a real value. Only the entity forms
 * go on to attach the OCBC and NETS gateway responses, looked up by each payment's UniqueID. The
 * table and set forms return the procedure's rows as they are.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public partial class OrdersPaymentDB
    {
        public static OrdersPayment GetItem(Guid ordersPaymentID, Guid ordersID, DateTime fromDate, DateTime endDate)
        {
            OrdersPayment myOrdersPayment = null;
            List<SqlParameter> myParams = new List<SqlParameter>();
            // The cast to object is needed because both branches of the conditional must share a
            // type, and Guid and DBNull do not. For example, GetItem(Guid.Empty, someOrderId,
            // DateTime.MinValue, DateTime.MinValue) sends a value only for @OrdersID, and the
            // other three go as DBNull.
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? ordersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@FromDate", fromDate != DateTime.MinValue ? fromDate : (object)DBNull.Value));
            // The endDate argument is bound to @ToDate, the same name the report procedures use.
            myParams.Add(new SqlParameter("@ToDate", endDate != DateTime.MinValue ? endDate : (object)DBNull.Value));
            myOrdersPayment = SQLHelper.RetrieveObject<OrdersPayment>("spGetOrdersPayment", myParams);
            // The gateway lookups are keyed only by the payment's UniqueID, so they must run after
            // the payment is read. If no row matches, null is returned before them.
            if (myOrdersPayment == null) return null;
            // Only the UniqueID is passed as a real value; the other two arguments are sent as
            // empty values.
            myOrdersPayment.OCBCResponse = OCBCHelperDB.GetItem(Guid.Empty, myOrdersPayment.UniqueID, string.Empty);
            myOrdersPayment.NETSResponse = NETSHelperDB.GetItem(Guid.Empty, myOrdersPayment.UniqueID, string.Empty);
            return myOrdersPayment;
        }
        public static List<OrdersPayment> GetList(Guid ordersPaymentID, Guid ordersID, DateTime fromDate, DateTime endDate)
        {
            List<OrdersPayment> myOrdersPayment = null;
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? ordersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@FromDate", fromDate != DateTime.MinValue ? fromDate : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@ToDate", endDate != DateTime.MinValue ? endDate : (object)DBNull.Value));
            myOrdersPayment = SQLHelper.RetrieveList<OrdersPayment>("spGetOrdersPayment", myParams);
            // Each returned payment triggers two more lookups, so a result of 10 payments is
            // followed by 20 gateway lookups.
            foreach (OrdersPayment item in myOrdersPayment)
            {
                item.OCBCResponse = OCBCHelperDB.GetItem(Guid.Empty, item.UniqueID, string.Empty);
                item.NETSResponse = NETSHelperDB.GetItem(Guid.Empty, item.UniqueID, string.Empty);
            }
            return myOrdersPayment;
        }
        /// <summary>
        /// Same procedure and parameters as GetList, but no gateway responses are attached to the
        /// rows.
        /// </summary>
        public static DataTable GetDataTable(Guid ordersPaymentID, Guid ordersID, DateTime fromDate, DateTime endDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? ordersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@FromDate", fromDate != DateTime.MinValue ? fromDate : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@ToDate", endDate != DateTime.MinValue ? endDate : (object)DBNull.Value));
            return SQLHelper.ExecuteDataTable("spGetOrdersPayment", myParams);
        }
        /// <summary>
        /// Same procedure and parameters as GetDataTable, returned as a DataSet for callers that
        /// need that type.
        /// </summary>
        public static DataSet GetDataSet(Guid ordersPaymentID, Guid ordersID, DateTime fromDate, DateTime endDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@OrdersPaymentID", ordersPaymentID != Guid.Empty ? ordersPaymentID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@OrdersID", ordersID != Guid.Empty ? ordersID : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@FromDate", fromDate != DateTime.MinValue ? fromDate : (object)DBNull.Value));
            myParams.Add(new SqlParameter("@ToDate", endDate != DateTime.MinValue ? endDate : (object)DBNull.Value));
            return SQLHelper.ExecuteDataSet("spGetOrdersPayment", myParams);
        }
    }
}
