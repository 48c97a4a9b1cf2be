/*
 * Checks the tills' helpers directly: the embedded WPF resources of both till assemblies, amount
 * rounding, and the happy-hour check against promotions in the database. It also checks how the
 * cart keeps open items apart and Code 39 barcode encoding. The happy-hour test first deletes
 * every stored promotion, so it changes shared data.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Helper;
using Xunit;

namespace MINOLIA.PrideRa.POS.Tests
{
    /// <summary>
    /// The till's cart and label rules.
    /// </summary>
    public class TillRulesTests
    {
        [Fact]
        public void TheStartWindowAndImagesAreBuiltUnderTheNamesWpfLooksUp()
        {
            foreach (string till in new[] { "MINOLIA.PrideRa.POSFB", "MINOLIA.PrideRa.POSRetail" })
            {
                // Each till is loaded by name and its compiled .g.resources stream is read, so a
                // missing assembly or stream fails the test.
                using (ResourceReader reader = new ResourceReader(Assembly.Load(till).GetManifestResourceStream(till + ".g.resources")))
                {
                    // WPF looks a URI's path up lowercased, from the application's root.
                    string[] names = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
                    foreach (string name in new[] { "masterwindow.baml", "resources/images/logo.jpg", "resources/images/sofa.png", "resources/images/stools.png", "resources/images/table.png", "resources/images/delete.png" })
                        Assert.Contains(name, names);
                }
            }
        }

        [Fact]
        public void TotalsRoundToTheNearestMarkupHalvesUp()
        {
            // Amounts round to the nearest 0.05: 10.02 goes down to 10.00 and 10.03 up to 10.05.
            // The midpoint 10.025 and its negative round away from zero, to 10.05 and -10.05.
            Assert.Equal(10.00m, AppSession.RoundAmount(10.02m));
            Assert.Equal(10.05m, AppSession.RoundAmount(10.03m));
            Assert.Equal(10.05m, AppSession.RoundAmount(10.025m));
            Assert.Equal(-10.05m, AppSession.RoundAmount(-10.025m));
        }

        [Fact]
        public void HappyHourRunsWhileAnEnabledPromotionCoversTheHour()
        {
            foreach (HappyHours promo in HappyHourPromoDB.GetList(Guid.Empty))
                HappyHourPromoDB.Delete(promo.UniqueID);
            DateTime hour = DateTime.Today.AddHours(DateTime.Now.Hour);

            HappyHours disabled = new HappyHours { PromoName = "Off", StartTime = hour, EndTime = hour.AddHours(1) };
            HappyHourPromoDB.Save(disabled);
            // The promotion is saved again with IsEnabled false, so a stored promotion spanning
            // the current hour is disabled.
            disabled.IsEnabled = false;
            HappyHourPromoDB.Save(disabled);
            // This one ends at the current hour, and an end time equal to the hour must not count
            // as covering it.
            HappyHourPromoDB.Save(new HappyHours { PromoName = "Ended", StartTime = hour.AddHours(-1), EndTime = hour });
            Assert.False(AppSession.IsHappyHour);

            // No promotion can cover 23:00, as end hours stop at 23.
            if (hour.Hour < 23)
            {
                HappyHourPromoDB.Save(new HappyHours { PromoName = "Now", StartTime = hour, EndTime = hour.AddHours(1) });
                Assert.True(AppSession.IsHappyHour);
            }
        }

        [Fact]
        public void OpenItemsOfOneProductStayApartByName()
        {
            Orders order = new Orders();
            Products open = new Products { UniqueID = Guid.NewGuid(), ProductName = "Cake", UnitPrice = 4m };
            // The same product object, with one UniqueID, is added as Cake at 4 and then, renamed,
            // as Wine at 9. The lines stay apart by name. The third call leaves the Wine line at
            // quantity 3 and amount 3 × 9 = 27.00 instead of adding to its 1.
            AppSession.AddProductToCart(order, open, 4m, "", 0, 1, 0, "", true, true);
            open.ProductName = "Wine";
            AppSession.AddProductToCart(order, open, 9m, "", 0, 1, 0, "", true, true);
            AppSession.AddProductToCart(order, open, 9m, "", 0, 3, 0, "", false, true);
            Assert.Equal(new[] { "Cake 1 4.00", "Wine 3 27.00" }, order.OrdersDetailsList.Select(d => d.ProductName + " " + d.Quantity + " " + d.Amount.ToString("0.00")));
        }

        [Fact]
        public void Code39EncodesWithItsCheckCharacter()
        {
            BarcodeHelper barcode = new BarcodeHelper { BarcodeType = BarcodeHelper.BarcodeEnum.Code39, Data = "1", CheckDigit = BarcodeHelper.YesNoEnum.Yes };
            // The Code 39 check character is the sum of the character values mod 43, so "1" gives
            // 1 and HumanText "11". EncodedData is the start character, the data, the check
            // character and the stop character, with t for a thin element and w for a wide one,
            // joined by a thin gap t.
            barcode.encode();
            Assert.Equal("11", barcode.HumanText);
            Assert.Equal("twttwtwtt" + "t" + "wttwttttw" + "t" + "wttwttttw" + "t" + "twttwtwtt", barcode.EncodedData);

            // Lowercase data comes out upper-cased. C, O, D, E, 3 and 9 are 12 + 24 + 13 + 14 + 3
            // + 9 = 75, and 75 mod 43 = 32, which is W.
            barcode.Data = "code39";
            barcode.encode();
            Assert.Equal("CODE39W", barcode.HumanText);
        }
    }
}
