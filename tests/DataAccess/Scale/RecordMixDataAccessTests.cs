/*
 * Records one mix with the shop's two-toner recipe and checks the pours, the header totals and the
 * stored job row.
 */
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class RecordMixDataAccessTests
    {
        [Fact]
        public void MixIsRecordedWithOnePourPerIngredientAndItsTotals()
        {
            var shop = new ScaleShop();
            var mix = ScaleShop.NewMix("S1");
            mix.RatioID = 9001;

            var mixJobId = shop.Record(mix);

            Assert.True(mixJobId > 0);
            IMixHistoryDetailsDataAccess details = new MixHistoryDetailsDataAccess("en-US");
            var pours = details.GetMixRecipe(mixJobId);
            // The weights are 3785.4 / 10 and 3785.4 / 20 grams, and the Canadian cost is the US
            // cost times 1.25.
            Assert.Equal("T1 378.54 4.00 5.00|T2 189.27 1.00 1.25", string.Join("|", pours.Select(p => $"{p.MixIngredientSalesNumber} {p.ActualWeight:0.00} {p.USCost:0.00} {p.CanadianCost:0.00}")));
            var header = details.GetMixHeader(mixJobId, shop.MixAccountId);
            // (0.1 + 0.05) gal × 128 = 19.2 oz, and the actual amount equals the target.
            Assert.Equal("19.20 19.20 True True S1 RO-1", $"{header.ActualOunces:0.00} {header.TargetOunces:0.00} {header.DisplayCosts} {header.IsSavedAsMixed} {header.SalesNumber} {header.RONumber}");
            // Two ingredients, with a US cost of 4 + 1.
            Assert.Equal("2 5.0000", Db.Scalar("SELECT CONCAT(number_of_ingredients, ' ', us_cost) FROM LANNERO.mix_job WHERE mix_job_id = @p0", mixJobId));
        }
    }
}
