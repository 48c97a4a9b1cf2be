using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Date-range reports. Each returns the procedure's rows unchanged.
    /// </summary>
    public class ReportsDB
    {
        #region Public Methods
        /// <summary>
        /// DateTime.MinValue for either bound is sent as NULL, leaving that side of the range open.
        /// It would also fall outside the SQL Server datetime range, which starts in 1753.
        /// </summary>
        public static DataTable GetTop20Products(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            // Only MinValue counts as "no date"; any other value, including a time of day, is
            // passed through unchanged.
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetTop20Products", cmdParms);
        }

        /// <summary>
        /// Same open-ended date handling. Which products count as never purchased in the range is
        /// decided by the procedure.
        /// </summary>
        public static DataTable GetProductsNeverPurchased(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetProductsNeverPurchased", cmdParms);
        }

        /// <summary>
        /// Customers ranked by order total within the range; a MinValue bound is sent as NULL.
        /// </summary>
        public static DataTable GetCustomersByOrderTotal(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetCustomersByOrderTotal", cmdParms);
        }

        /// <summary>
        /// Customers ranked by number of orders within the range, with the same NULL rule for
        /// MinValue.
        /// </summary>
        public static DataTable GetCustomersByNoofOrders(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetCustomersByNoofOrders", cmdParms);
        }

        /// <summary>
        /// Customers registered within the range; MinValue on either side leaves it unbounded.
        /// </summary>
        public static DataTable GetRegisteredCustomers(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetRegisteredCustomers", cmdParms);
        }

        /// <summary>
        /// Sales rows for the range from spRptGetSales.
        /// </summary>
        public static DataTable GetSalesReport(System.DateTime fromDate, System.DateTime toDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", fromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)fromDate));
            cmdParms.Add(new SqlParameter("@ToDate", toDate == System.DateTime.MinValue ? System.DBNull.Value : (object)toDate));

            return SQLHelper.ExecuteDataTable("spRptGetSales", cmdParms);
        }

        /// <summary>
        /// Order-detail totals for the range. The parameter names differ in case only, but the
        /// bounds are handled the same way.
        /// </summary>
        public static DataTable GetMasterSalesReport(System.DateTime FromDate, System.DateTime ToDate)
        {
            List<SqlParameter> cmdParms = new List<SqlParameter>();
            cmdParms.Add(new SqlParameter("@FromDate", FromDate == System.DateTime.MinValue ? System.DBNull.Value : (object)FromDate));
            cmdParms.Add(new SqlParameter("@ToDate", ToDate == System.DateTime.MinValue ? System.DBNull.Value : (object)ToDate));

            return SQLHelper.ExecuteDataTable("spRptGetTotalOrderDetails", cmdParms);
        }
        #endregion Public Methods
    }
}
