/*
 * Records two mixes for a new shop, one of them rated directly in the database, then checks that
 * the mix history filters by colour code, repair order, rating and painter, lists ratings and
 * painters, and drops a mix once it is deleted. A local helper formats each row so a single string
 * compares both the order and the fields.
 */
using System;
using System.Linq;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Navigation.Parameters;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class MixHistoryDataAccessTests
    {
        private readonly IMixHistoryDataAccess _history = new MixHistoryDataAccess();

        [Fact]
        public void HistoryOfTheShopIsFilteredAndDeleted()
        {
            // A fresh shop has its own mix account, so the filters below see only these two mixes.
            var shop = new ScaleShop();
            var a = ScaleShop.NewMix("S1", "RO-A");
            a.MfgColorCode = "WA1";
            var b = ScaleShop.NewMix("S2", "RO-B");
            b.RatioID = 9001;
            int first = shop.Record(a), second = shop.Record(b);
            // Rating 9 is written straight into the tables and given to the second job only.
            Db.Scalar("REPLACE INTO LANNERO.rating_scale VALUES (9, 'Spot on'); UPDATE LANNERO.mix_job SET rating = 9 WHERE mix_job_id = @p0", second);
            var today = DateTime.Today.ToShortDateString();
            string Find(string mfgCode, string roNumber, string rating, string painter) => string.Join(" ", _history
                .GetFilteredMixHistory(new MixHistoryParameter(SearchType.Mix, today, today, mfgCode, roNumber, rating, painter), shop.MixAccountId, 1)
                .Select(h => $"{h.SalesNumber}:{h.TechnicianRating}:{h.IsSprayableMix}:{h.ActualOunces:0.0}"));

            // Newest first, because S2 was recorded last; both weigh 19.2 oz from the shared
            // recipe, and only S2, the one with a ratio, reads as sprayable.
            Assert.Equal("S2:Spot on:True:19.2 S1::False:19.2", Find("", "", "", "All"));
            Assert.Equal("S1::False:19.2", Find("WA1", "", "", ""));
            Assert.Equal("S2:Spot on:True:19.2", Find("", "", "9", shop.MixAccountId.ToString()));
            Assert.Equal("S1::False:19.2", Find("", "RO-A", "", ""));
            Assert.Equal("", Find("", "", "", (shop.MixAccountId + 1).ToString()));
            Assert.Contains(_history.GetAllMixRatings(), r => r.ID == "9" && r.Name == "Spot on");
            Assert.Equal($"{shop.MixAccountId} Olga Owner", string.Join("|", _history.GetPaintersList(shop.UserId).Select(p => p.MixAccountID + " " + p.PainterName)));
            Assert.Equal(shop.MixAccountId.ToString(), _history.GetMixAccountIdForSelectedMix(first.ToString()));

            _history.DeleteMixHistory(first);
            // An empty painter, like "All", does not narrow the list.
            Assert.Equal("S2:Spot on:True:19.2", Find("", "", "", ""));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM LANNERO.mix_fact WHERE mix_job_id = @p0", first));
        }
    }
}
