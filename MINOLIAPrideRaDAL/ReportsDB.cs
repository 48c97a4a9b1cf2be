/*
 * Runs the reporting stored procedures over a date range and returns each result as a DataTable.
 * Every method passes the same two parameters, @FromDate and @ToDate, and a DateTime.MinValue
 * bound is sent as DBNull. The class keeps no state, so the methods are independent and can be
 * called in any order. Filtering, ranking and row limits are all left to the procedures.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.DAL
{
    public class ReportsDB
    {
        /// <summary>
        /// The method applies no row limit itself; any cap of 20 rows would come from the
        /// procedure.
        /// </summary>
        public static DataTable GetTop20Products(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            // The comparison is written the other way round from OrdersPaymentDB, but the effect
            // is the same. An unset default(DateTime) equals DateTime.MinValue, so it is sent as
            // DBNull rather than as the year-one date.
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetTop20Products", myParams);
        }
        /// <summary>
        /// Takes the same date bounds as the other reports; how the range is applied to "never
        /// purchased" is decided inside the procedure.
        /// </summary>
        public static DataTable GetProductsNeverPurchased(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetProductsNeverPurchased", myParams);
        }
        public static DataTable GetCustomersByOrderTotal(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetCustomersByOrderTotal", myParams);
        }
        /// <summary>
        /// The procedure name carries the same "NoofOrders" spelling as the method.
        /// </summary>
        public static DataTable GetCustomersByNoofOrders(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetCustomersByNoofOrders", myParams);
        }
        public static DataTable GetRegisteredCustomers(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetRegisteredCustomers", myParams);
        }
        /// <summary>
        /// The method name does not match the procedure it calls, which is spRptGetSales.
        /// </summary>
        public static DataTable GetSalesReport(DateTime fromDate, DateTime toDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", fromDate == DateTime.MinValue ? (object)DBNull.Value : fromDate));
            myParams.Add(new SqlParameter("@ToDate", toDate == DateTime.MinValue ? (object)DBNull.Value : toDate));
            return SQLHelper.ExecuteDataTable("spRptGetSales", myParams);
        }
        /// <summary>
        /// The parameters are capitalised unlike the other methods, but they are handled the same
        /// way. This report calls spRptGetTotalOrderDetails, not a procedure named after the
        /// method.
        /// </summary>
        public static DataTable GetMasterSalesReport(DateTime FromDate, DateTime ToDate)
        {
            List<SqlParameter> myParams = new List<SqlParameter>();
            myParams.Add(new SqlParameter("@FromDate", FromDate == DateTime.MinValue ? (object)DBNull.Value : FromDate));
            myParams.Add(new SqlParameter("@ToDate", ToDate == DateTime.MinValue ? (object)DBNull.Value : ToDate));
            return SQLHelper.ExecuteDataTable("spRptGetTotalOrderDetails", myParams);
        }
    }
}
