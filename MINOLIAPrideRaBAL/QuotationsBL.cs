/*
 * Reads quotations by ID, keyword and date range, and saves them, through QuotationsDB. Save has
 * no try, so a failure surfaces as an exception, unlike QuotationsDetailsBL.Save, which returns
 * false.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class QuotationsBL
    {
        public static Quotations GetItem(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            return QuotationsDB.GetItem(quotationsID, keyword, fromDate, toDate);
        }

        public static List<Quotations> GetList(Guid quotationsID, string keyword, DateTime fromDate, DateTime toDate)
        {
            return QuotationsDB.GetList(quotationsID, keyword, fromDate, toDate);
        }

        public static void Save(Quotations quotation)
        {
            QuotationsDB.Save(quotation);
        }
    }
}
