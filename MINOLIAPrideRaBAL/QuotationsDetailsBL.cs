/*
 * Reads and saves single quotation lines through QuotationsDetailsDB. GetItem filters by line ID,
 * quotation ID and keyword.
 */
using System;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class QuotationsDetailsBL
    {
        public static QuotationsDetails GetItem(Guid quotationsDetailsID, Guid quotationsID, string keyword)
        {
            return QuotationsDetailsDB.GetItem(quotationsDetailsID, quotationsID, keyword);
        }

        /// <summary>
        /// False when the line could not be saved.
        /// </summary>
        public static bool Save(QuotationsDetails detail)
        {
            // Every exception from the save maps to false, and its detail is lost.
            try
            {
                QuotationsDetailsDB.Save(detail);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
