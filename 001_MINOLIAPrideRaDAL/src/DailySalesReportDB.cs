using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.Entities.OCBCHelper;
using MINOLIA.PrideRa.Utilities;


namespace MINOLIA.PrideRa.DAL
{
    /// <summary>
    /// Data access for daily cash-register reports holding opening balance, money in and out, and
    /// reconciliation.
    /// </summary>
    public class DailySalesReportDB
    {

        /// <summary>
        /// DateTime.MinValue and Guid.Empty stand for "not given" and are sent as DBNull.
        /// </summary>
        public static DailySalesReport GetItem(Guid ReportID, DateTime ReportDate)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@ReportID", (ReportID != Guid.Empty) ? (object)ReportID : DBNull.Value),
                new SqlParameter("@ReportDate", (ReportDate != DateTime.MinValue) ? (object)ReportDate : DBNull.Value)
            };
            return SQLHelper.RetrieveObject<DailySalesReport>("spGetDailySalesReport", parameters);
        }

        /// <summary>
        /// Same filters as GetItem, returning every matching report.
        /// </summary>
        public static List<DailySalesReport> GetList(Guid ReportID, DateTime ReportDate)
        {
            List<SqlParameter> parameters = new List<SqlParameter> 
            { 
                new SqlParameter("@ReportID", (ReportID != Guid.Empty) ? (object)ReportID : DBNull.Value),
                new SqlParameter("@ReportDate", (ReportDate != DateTime.MinValue) ? (object)ReportDate : DBNull.Value)
            };
            return SQLHelper.RetrieveList<DailySalesReport>("spGetDailySalesReport", parameters);
        }

        /// <summary>
        /// Inserts or updates a report; an empty DailyReportID is replaced by a new GUID and
        /// written back to the entity.
        /// </summary>
        public static void Save(DailySalesReport SalesReport)
        {
            // For the money fields only decimal.MinValue means unset; zero is a real value here
            // and is stored as 0, unlike the terminal amounts in OCBCHelperDB.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@ReportID", (SalesReport.DailyReportID == Guid.Empty) ? SalesReport.DailyReportID = Guid.NewGuid() : SalesReport.DailyReportID),
                new SqlParameter("@ReportDate", (SalesReport.ReportDate != DateTime.MinValue) ? SalesReport.ReportDate : (object)DBNull.Value),
                new SqlParameter("@CashRegisterBalance", (SalesReport.CashRegisterBalance != decimal.MinValue) ? SalesReport.CashRegisterBalance: (object)DBNull.Value),
                new SqlParameter("@OpeningBalance", (SalesReport.OpeningBalance != decimal.MinValue ) ? SalesReport.OpeningBalance: (object)DBNull.Value),
                new SqlParameter("@MoneyIn", (SalesReport.MoneyIn != decimal.MinValue ) ? SalesReport.MoneyIn: (object)DBNull.Value),
                new SqlParameter("@MoneyOut", (SalesReport.MoneyOut != decimal.MinValue) ? SalesReport.MoneyOut: (object)DBNull.Value),
                new SqlParameter("@ReconcileAmount", (SalesReport.ReconcileAmount != decimal.MinValue) ? SalesReport.ReconcileAmount: (object)DBNull.Value),
                new SqlParameter("@Remarks", (string.IsNullOrEmpty(SalesReport.Remarks)) ? (object)DBNull.Value : SalesReport.Remarks),
                new SqlParameter("@ReportStatus", (string.IsNullOrEmpty(SalesReport.ReportStatus)) ? (object)DBNull.Value : SalesReport.ReportStatus),
                new SqlParameter("@CreatedBy", (SalesReport.CreatedBy != Guid.Empty) ? SalesReport.CreatedBy : (object)DBNull.Value),
                new SqlParameter("@OpeningRemarks", (string.IsNullOrEmpty(SalesReport.OpeningRemarks)) ? (object)DBNull.Value : SalesReport.OpeningRemarks),
            };
            SQLHelper.ExecuteQuery("spAddOrUpdateDailySalesReport", parameters);
        }
    }
}
