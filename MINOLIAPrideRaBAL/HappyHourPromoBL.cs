/*
 * Passes happy-hour promotion reads, saves and deletes straight to HappyHourPromoDB. Neither Save
 * nor Delete has a try, so any exception they raise reaches the caller.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class HappyHourPromoBL
    {
        public static List<HappyHours> GetList(Guid promoID)
        {
            return HappyHourPromoDB.GetList(promoID);
        }

        public static void Save(HappyHours promo)
        {
            HappyHourPromoDB.Save(promo);
        }

        public static void Delete(Guid promoID)
        {
            HappyHourPromoDB.Delete(promoID);
        }
    }
}
