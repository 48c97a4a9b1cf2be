/*
 * Checks the HappyHourPromoDB round trip against the database. The first save gives the promo an
 * ID, a second save of the same object updates that row, and after Delete, GetItem returns null.
 */
using System;
using System.Linq;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;
using Xunit;

namespace MINOLIA.PrideRa.Tests
{
    public class HappyHourPromoTests
    {
        [Fact]
        public void SaveInsertsThenUpdatesAndDeleteRemoves()
        {
            // The assertions check only the hour of StartTime, so the date part is never compared.
            HappyHours promo = new HappyHours { PromoName = "Evening", StartTime = new DateTime(2026, 1, 1, 17, 0, 0), EndTime = new DateTime(2026, 1, 1, 19, 0, 0) };
            HappyHourPromoDB.Save(promo);
            Assert.NotEqual(Guid.Empty, promo.UniqueID);
            HappyHours stored = HappyHourPromoDB.GetItem(promo.UniqueID);
            // IsEnabled is never set before the first save, yet the stored promo is expected to be
            // enabled.
            Assert.True(stored.IsEnabled);
            Assert.Equal("Evening", stored.PromoName);
            Assert.Equal(17, stored.StartTime.Hour);

            promo.PromoName = "Late";
            promo.IsEnabled = false;
            HappyHourPromoDB.Save(promo);
            HappyHours updated = HappyHourPromoDB.GetList(Guid.Empty).Single(p => p.UniqueID == promo.UniqueID);
            Assert.Equal("Late", updated.PromoName);
            Assert.False(updated.IsEnabled);
            // A disabled promo is expected to show an empty DisplayStartTime.
            Assert.Equal("", updated.DisplayStartTime);

            HappyHourPromoDB.Delete(promo.UniqueID);
            Assert.Null(HappyHourPromoDB.GetItem(promo.UniqueID));
        }
    }
}
