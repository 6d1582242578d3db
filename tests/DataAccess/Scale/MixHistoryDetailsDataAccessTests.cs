/*
 * Reads the header of a mix recorded against catalogue formula 9001, saves changed rating, VOC and
 * sprayed values, reads them back, and checks the EU and Canadian costs of the first pour.
 */
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class MixHistoryDetailsDataAccessTests
    {
        private readonly IMixHistoryDetailsDataAccess _details = new MixHistoryDetailsDataAccess("en-US");

        [Fact]
        public void HeaderOfARecordedMixIsReadAndItsRatingAndVocValuesSaved()
        {
            ScaleCatalogue.Load();
            var shop = new ScaleShop();
            var mix = ScaleShop.NewMix("S9001");
            mix.Ufn = "9001";
            var job = shop.Record(mix);

            var header = _details.GetMixHeader(job, shop.MixAccountId);
            Assert.Equal("Olga Owner RX9001 Red 9 Bright True 100", $"{header.MixedBy} {header.FormulaNumber} {header.FormulaDescription} {header.AlternateReason} {header.IsFormulaAvailable} {header.PercentageSprayed:0}");
            // The header is tied to the mix account, so another shop's account gets null.
            Assert.Null(_details.GetMixHeader(job, new ScaleShop().MixAccountId));

            header.Rating = "4";
            header.RatingMessage = "Good match";
            header.VocSprayBoothID = "7";
            header.PercentageSprayed = 80m;
            // A manufacturer id that is not a number reads back empty, hence the double space
            // below.
            header.ManufacturerID = "not a number";
            _details.SaveMixHeader(header);
            header = _details.GetMixHeader(job, shop.MixAccountId);
            Assert.Equal("4 Good match 7  80", $"{header.Rating} {header.RatingMessage} {header.VocSprayBoothID} {header.ManufacturerID} {header.PercentageSprayed:0}");
            // T1 is 0.1 gal at 40 × 0.9 = 36 per gallon EU (3.60) and 40 × 1.25 = 50 Canadian
            // (5.00).
            Assert.Equal("T1 3.60 5.00", string.Join("|", _details.GetGlobalMixRecipe(job, shop.UserId).Take(1).Select(r => $"{r.MixIngredientSalesNumber} {r.EuCost:0.00} {r.CanadianCost:0.00}")));
        }
    }
}
