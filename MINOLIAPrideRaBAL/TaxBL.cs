/*
 * Lists, saves and deletes tax records through TaxDB. None of the three catches exceptions, so any
 * failure reaches the caller.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class TaxBL
    {
        public static List<Tax> GetList(Guid taxID, string keyword)
        {
            return TaxDB.GetList(taxID, keyword);
        }

        public static void Save(Tax tax)
        {
            TaxDB.Save(tax);
        }

        public static void Delete(Guid taxID)
        {
            TaxDB.Delete(taxID);
        }
    }
}
