using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// The till's opening and closing figures for one business day.
    /// </summary>
    public class DailySalesReport
    {
        public DailySalesReport()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public DailySalesReport(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid DailyReportID { get; set; }
        public DateTime ReportDate { get; set; }
        public decimal CashRegisterBalance { get; set; }
        public decimal OpeningBalance { get; set; }
        public decimal MoneyIn { get; set; }
        public decimal MoneyOut { get; set; }
        public decimal ReconcileAmount { get; set; }
        public string Remarks { get; set; } = "";
        public string ReportStatus { get; set; } = "";
        public Guid CreatedBy { get; set; }
        public string OpeningRemarks { get; set; } = "";
    }
}
