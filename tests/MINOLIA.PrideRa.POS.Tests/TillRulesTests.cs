using System;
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
        public void TotalsRoundToTheNearestMarkupHalvesUp()
        {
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
            disabled.IsEnabled = false;
            HappyHourPromoDB.Save(disabled);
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
        public void Code39EncodesWithItsCheckCharacter()
        {
            BarcodeHelper barcode = new BarcodeHelper { BarcodeType = BarcodeHelper.BarcodeEnum.Code39, Data = "1", CheckDigit = BarcodeHelper.YesNoEnum.Yes };
            barcode.encode();
            Assert.Equal("11", barcode.HumanText);
            Assert.Equal("twttwtwtt" + "t" + "wttwttttw" + "t" + "wttwttttw" + "t" + "twttwtwtt", barcode.EncodedData);

            barcode.Data = "code39";
            barcode.encode();
            Assert.Equal("CODE39W", barcode.HumanText);
        }
    }
}
