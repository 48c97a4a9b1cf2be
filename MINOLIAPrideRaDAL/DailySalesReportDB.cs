/*
 * Reads and writes daily sales report records by calling stored procedures through SQLHelper. Both
 * reads send the same report ID and date to one read procedure: GetItem maps a single
 * DailySalesReport and GetList maps many. Save builds the full parameter set and calls the
 * add-or-update procedure. Each method turns an unset marker (Guid.Empty, DateTime.MinValue,
 * decimal.MinValue, or a null or empty string) into DBNull.Value before sending it.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.Utilities;
using System.Data.SqlClient;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.DAL
{
    public class DailySalesReportDB
    {
        #region "Methods"

        public static DailySalesReport GetItem(Guid ReportID, DateTime ReportDate)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // The (object) cast lets both branches of the conditional share one type. An empty ID,
            // or a date equal to DateTime.MinValue, is sent as SQL NULL rather than as that marker
            // value.
            parameters.Add(new SqlParameter("@ReportID", ReportID != Guid.Empty ? ReportID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ReportDate", ReportDate != DateTime.MinValue ? ReportDate : (object)DBNull.Value));

            return SQLHelper.RetrieveObject<DailySalesReport>("spGetDailySalesReport", parameters);
        }

        public static List<DailySalesReport> GetList(Guid ReportID, DateTime ReportDate)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            parameters.Add(new SqlParameter("@ReportID", ReportID != Guid.Empty ? ReportID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ReportDate", ReportDate != DateTime.MinValue ? ReportDate : (object)DBNull.Value));

            return SQLHelper.RetrieveList<DailySalesReport>("spGetDailySalesReport", parameters);
        }

        public static void Save(DailySalesReport SalesReport)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // A new ID assigned here changes the caller's object, so after Save the caller holds
            // the ID that was written. It also means the ReportID conditional below always takes
            // the ID branch.
            if (SalesReport.DailyReportID == Guid.Empty)
            {
                SalesReport.DailyReportID = Guid.NewGuid();
            }

            parameters.Add(new SqlParameter("@ReportID", SalesReport.DailyReportID != Guid.Empty ? SalesReport.DailyReportID : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ReportDate", SalesReport.ReportDate != DateTime.MinValue ? SalesReport.ReportDate : (object)DBNull.Value));
            // Only decimal.MinValue counts as unset, so an amount of 0 is sent as 0 and not as
            // NULL. For example, an OpeningBalance of 0 and a MoneyIn of 250.00 both reach the
            // procedure as numbers.
            parameters.Add(new SqlParameter("@CashRegisterBalance", SalesReport.CashRegisterBalance != decimal.MinValue ? SalesReport.CashRegisterBalance : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OpeningBalance", SalesReport.OpeningBalance != decimal.MinValue ? SalesReport.OpeningBalance : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@MoneyIn", SalesReport.MoneyIn != decimal.MinValue ? SalesReport.MoneyIn : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@MoneyOut", SalesReport.MoneyOut != decimal.MinValue ? SalesReport.MoneyOut : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@ReconcileAmount", SalesReport.ReconcileAmount != decimal.MinValue ? SalesReport.ReconcileAmount : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@Remarks", string.IsNullOrEmpty(SalesReport.Remarks) ? (object)DBNull.Value : SalesReport.Remarks));
            parameters.Add(new SqlParameter("@ReportStatus", string.IsNullOrEmpty(SalesReport.ReportStatus) ? (object)DBNull.Value : SalesReport.ReportStatus));
            parameters.Add(new SqlParameter("@CreatedBy", SalesReport.CreatedBy != Guid.Empty ? SalesReport.CreatedBy : (object)DBNull.Value));
            parameters.Add(new SqlParameter("@OpeningRemarks", string.IsNullOrEmpty(SalesReport.OpeningRemarks) ? (object)DBNull.Value : SalesReport.OpeningRemarks));

            SQLHelper.ExecuteQuery("spAddOrUpdateDailySalesReport", parameters);
        }

        #endregion
    }
}
