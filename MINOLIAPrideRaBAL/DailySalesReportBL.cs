/*
 * Passes daily sales report reads and saves straight to DailySalesReportDB and adds no checks of
 * its own. Save is the only method that changes the outcome: any exception it meets becomes a
 * false result.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class DailySalesReportBL
    {
        public static DailySalesReport GetItem(Guid reportID, DateTime reportDate)
        {
            return DailySalesReportDB.GetItem(reportID, reportDate);
        }

        public static List<DailySalesReport> GetList(Guid reportID, DateTime reportDate)
        {
            return DailySalesReportDB.GetList(reportID, reportDate);
        }

        /// <summary>
        /// False when the report could not be saved.
        /// </summary>
        public static bool Save(DailySalesReport report)
        {
            // Every kind of exception from the save is swallowed here, so the caller sees only
            // false and never the error's message.
            try
            {
                DailySalesReportDB.Save(report);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
