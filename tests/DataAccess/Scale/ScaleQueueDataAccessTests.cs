/*
 * Drives the scale queue of a new shop. Mixes queued through MixOnScaleDataAccess are reordered,
 * picked and deleted, and reading the queue is checked to refresh the stored mixable and available
 * flags from the catalogue. A last test reads the scale preferences, the ratio count and the usage
 * years of catalogue formula 9001.
 */
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class ScaleQueueDataAccessTests
    {
        private readonly IScaleQueueDataAccess _queue = new ScaleQueueDataAccess();
        private readonly MixOnScaleDataAccess _mixes = new MixOnScaleDataAccess("en-US");

        /// <summary>
        /// Keeps the sales numbers in the order given, so the asserts check queue order.
        /// </summary>
        private static string Sales(IEnumerable<Mix> mixes) => string.Join(" ", mixes.Select(m => m.SalesNumber));

        [Fact]
        public void QueueKeepsItsOrderWhileMixesMoveAndLeave()
        {
            var shop = new ScaleShop();
            foreach (var salesNumber in new[] { "S1", "S2", "S3" })
                _mixes.AddMix(ScaleShop.NewMix(salesNumber), shop.MixAccountId);
            // Mixes are queued in the order added; this first read fixes which queue id belongs to
            // S1, S2 and S3.
            var queue = _queue.GetScaleQueue(shop.MixAccountId, 1);
            Assert.Equal("S1 S2 S3", Sales(queue));

            _queue.UpdateQueueSequence(shop.MixAccountId, queue[2].MixQueueID, "UP");
            _queue.UpdateQueueSequence(shop.MixAccountId, queue[0].MixQueueID, "UP");
            _queue.UpdateQueueSequence(shop.MixAccountId, queue[0].MixQueueID, "DOWN");
            // S3 up gives S1 S3 S2; S1 up at the top changes nothing; S1 down then gives S3 S1 S2.
            Assert.Equal("S3 S1 S2", Sales(_queue.GetScaleQueue(shop.MixAccountId, 1)));
            // Picked mixes come back in queue order, S3 before S2, and the unknown id 0 is
            // dropped.
            Assert.Equal("S3 S2", Sales(_queue.GetMixForSelectedQueueIds(shop.MixAccountId, new List<int> { queue[1].MixQueueID, queue[2].MixQueueID, 0 }, 1)));

            Assert.Equal(1, _queue.CheckMixAvailability(queue[0].MixQueueID));
            _queue.DeleteMixFromQueue(queue[0].MixQueueID, 1);
            Assert.Equal(0, _queue.CheckMixAvailability(queue[0].MixQueueID));
            // Availability is 1 while the mix is queued and 0 after it is deleted, and two mixes
            // remain.
            Assert.Equal(2, _queue.GetScaleQueueCount(shop.MixAccountId, 1));
        }

        [Fact]
        public void ReadingTheQueueBringsTheStoredFlagsInStepWithTheCatalogue()
        {
            ScaleCatalogue.Load();
            var shop = new ScaleShop();
            var available = ScaleShop.NewMix("S9001");
            available.Ufn = "9001";
            available.RatioID = 9001;
            available.ManufacturerID = "901";
            available.MfgColorCode = "WA9001";
            // Formula 9999998 is not in the catalogue, and the third mix points at a missing
            // ratio.
            var gone = ScaleShop.NewMix("S9002");
            gone.Ufn = "9999998";
            var noRatio = ScaleShop.NewMix("S9001");
            noRatio.Ufn = "9001";
            noRatio.RatioID = 9999998;
            foreach (var mix in new[] { available, gone, noRatio })
                _mixes.AddMix(mix, shop.MixAccountId);
            var ids = shop.QueuedIds();
            // The first mix is marked unmixable in the table, so the read below has to set it
            // back.
            Db.Scalar("UPDATE LANNERO.mix_queue SET mixable = 0 WHERE mix_que_id = @p0", ids[0]);

            var queue = _queue.GetScaleQueue(shop.MixAccountId, 1);

            // Code "0": formula and ratio found, "1": formula gone, "2": ratio gone (the ratio reads as 0).
            Assert.Equal("0 RX9001 9001 True|1  0 False|2 RX9001 0 True", string.Join("|", queue.Select(m => $"{m.UnavailabilityInformation} {m.FormulaNumber} {m.RatioID} {m.IsFormulaAvailable}")));
            // After the read, the first mix is mixable and available again, and the others are
            // neither.
            Assert.Equal("11 00 00", string.Join(" ", ids.Select(id => Db.Scalar("SELECT CONCAT(mixable, available) FROM LANNERO.mix_queue WHERE mix_que_id = @p0", id))));
            Assert.Equal("1 0", _queue.CheckMixAvailability(ids[0]) + " " + _queue.CheckMixAvailability(ids[1]));
            // The two usage rows, 2001–2003 and 2003–2005, read as one range.
            Assert.Equal("Make 9|2001 - 2005", queue[0].MfgDescription + "|" + queue[0].BeginningYear + " - " + queue[0].EndingYear);
            var usage = _queue.GetScaleUsage(ids[0], 1);
            Assert.Equal("Make 9 WA9001 Red 2001 2005", string.Join(" ", usage.ManufacturerID, usage.ManufacturerColorCode, usage.ColorName, usage.BeginYear, usage.EndYear));
        }

        [Fact]
        public void ScalePreferencesRatiosAndUsageYearsAreRead()
        {
            ScaleCatalogue.Load();
            var shop = new ScaleShop();
            // A new shop has no scale preferences, so the read throws until the defaults are
            // written.
            Assert.Throws<System.NullReferenceException>(() => _queue.GetScalePreferences(shop.MixAccountId));
            ((IEmployeeDataAccess)new EmployeeDataAccess()).InitializeDefaultScalePreferences(shop.UserId);

            var preferences = _queue.GetScalePreferences(shop.MixAccountId);

            Assert.Equal(shop.UserId, preferences.UserID);
            // Default preferences: overpour tolerance 0.5, one label copy, and removal after a
            // successful mix.
            Assert.Equal("0.5 1 True", preferences.OverpourTolerance + " " + preferences.LabelCopies + " " + preferences.RemoveAfterSuccessDefault);
            // Both catalogue ratios, 9001 and 9002, share product P9, category CC and brand B9.
            Assert.Equal(2, _queue.GetRatioCount("P9", "CC", "B9", 1, shop.UserId));
            Assert.Equal("2001 - 2005", ((ScaleQueueDataAccess)_queue).GetUsageYearRange("RX9001", "1", "WA9001", "901"));
        }
    }
}
