/*
 * Fetches four report tables for a fromDate to toDate range from ReportsDB. They come back as
 * untyped DataTables rather than entity lists, and each method passes both dates on unchanged.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.DAL;

namespace MINOLIA.PrideRa.BAL
{
    public static class ReportsBL
    {
        public static DataTable GetMasterSalesReport(DateTime fromDate, DateTime toDate)
        {
            return ReportsDB.GetMasterSalesReport(fromDate, toDate);
        }

        public static DataTable GetProductsNeverPurchased(DateTime fromDate, DateTime toDate)
        {
            return ReportsDB.GetProductsNeverPurchased(fromDate, toDate);
        }

        public static DataTable GetRegisteredCustomers(DateTime fromDate, DateTime toDate)
        {
            return ReportsDB.GetRegisteredCustomers(fromDate, toDate);
        }

        /// <summary>
        /// The top-20 limit comes only from the ReportsDB method's name; nothing here caps the row
        /// count.
        /// </summary>
        public static DataTable GetTop20Products(DateTime fromDate, DateTime toDate)
        {
            return ReportsDB.GetTop20Products(fromDate, toDate);
        }
    }
}
