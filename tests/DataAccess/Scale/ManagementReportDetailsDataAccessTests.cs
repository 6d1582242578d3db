/*
 * Tests the management report queries on mixes recorded for a ScaleShop. Each test records its
 * mixes, then reads the reports with today as both start and end date. Formatted fields are
 * compared as one string. The Scale collection keeps these tests from running in parallel with the
 * other Scale tests.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class ManagementReportDetailsDataAccessTests
    {
        private readonly IManagementReportDetailsDataAccess _reports = new ManagementReportDetailsDataAccess();
        /// <summary>
        /// Dates are passed as short date text in the current culture.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToShortDateString();

        [Fact]
        public void ManagementReportCountsEachRecordedMixWithItsTotals()
        {
            var shop = new ScaleShop();
            IVocManagementDataAccess voc = new VocManagementDataAccess();
            voc.InsertVocSprayBooth(shop.UserId, 1, "Booth A");
            // The booth and its switch are set before the booth is read back as the only one.
            voc.UpdateVocSprayBoothPreference(shop.UserId, 1, true);
            var booth = _reports.GetSprayBoothData(shop.UserId, 1).Single();
            var mix = ScaleShop.NewMix("S1", "RO-7");
            mix.RatioID = 9001;
            ScaleCatalogue.Load();
            var first = shop.Record(mix);
            shop.Record(ScaleShop.NewMix("S2", "RO-7"));

            // Ties the first mix to the booth with 50 percent sprayed; the second mix keeps 100.
            _reports.Update(booth.ID, null, null, 50m, first);
            var rows = _reports.GetReportData(shop.UserId, 1, Today, Today);

            // Only the first mix, which has ratio 9001, shows an additive and a ratio. Both mixes
            // are 19.20 ounces.
            Assert.Equal("Olga Owner/S1/H9/4:1/19.20/50.00/Booth A|Olga Owner/S2///19.20/100.00/", string.Join("|", rows.Select(r => $"{r.User}/{r.Formula}/{r.Additives.Trim()}/{r.Ratio}/{r.MixedOunces}/{r.PercentSprayed}/{r.SprayBooth}")));
            // The two rows together cost 10.00 and hold 38.40 ounces. VOC sprayed is 0.075 of the
            // VOC per gallon.
            Assert.Equal("10.00 38.40 4.0 0.075", $"{rows.Sum(r => r.USCost):0.00} {rows.Sum(r => decimal.Parse(r.MixedOunces)):0.00} {rows[0].VocPoundsPerGallon:0.0} {rows[0].VocPoundsPerGallonSprayed / rows[0].VocPoundsPerGallon:0.000}");
            Assert.True(booth.IsRequired);
            // A range ending yesterday leaves out today's mixes.
            Assert.Empty(_reports.GetReportData(shop.UserId, 1, DateTime.Today.AddDays(-9).ToShortDateString(), DateTime.Today.AddDays(-1).ToShortDateString()));
        }

        [Fact]
        public void RefinishHoursAndMixAccuracyReportsSumTheMixesOfARepairOrder()
        {
            var shop = new ScaleShop();
            var clear = ScaleShop.NewMix("S1", "RO-9");
            clear.RefinishHours = 2m;
            var color = ScaleShop.NewMix("S2", "RO-9");
            color.CategoryCode = "BC";
            color.RefinishHours = 2m;
            shop.Record(clear);
            shop.Record(color);

            var hours = _reports.GetRefinishHoursReportData(shop.UserId, 1, Today, Today, false).Single();
            // Both mixes share RO-9, so they fold into one row. The refinish hours count once as
            // 2, not 4, giving 19.20 / 2 = 9.60 ounces per refinish hour.
            Assert.Equal("RO-9 2.00 19.20 19.20 0.00 9.60 9.60 Olga Owner", $"{hours.RoNumber} {hours.RefinishHours:0.00} {hours.CcOunces:0.00} {hours.CocOunces:0.00} {hours.PrOunces:0.00} {hours.CcOuncesPerRefinishHour:0.00} {hours.CocOuncesPerRefinishHour:0.00} {hours.Mixer}");

            // This report is keyed by the shop's mix account id and a currency code, not by the
            // user id.
            var accuracy = _reports.GetMixAccuracyCostReportData(shop.MixAccountId, 1, Today, Today, "USD").Single();
            Assert.Equal("Olga Owner 2", accuracy.Mixer + " " + accuracy.MixAccuracyCostReport.Count);
            var first = accuracy.MixAccuracyCostReport[0];
            Assert.Equal("Offline True 5.00 5.00 2 567.81", $"{first.MixType} {first.UsCostAvailable} {first.UsActualCost:0.00} {first.UsTargetCost:0.00} {first.NumberOfIngredients} {first.ActualGrams:0.00}");
        }
    }
}
