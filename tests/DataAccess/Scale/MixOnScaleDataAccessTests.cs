/*
 * Queues one mix and reads it, then updates it twice: once with a manufacturer, the custom flag
 * and a VOC booth given, and once with them emptied, checking what each update stores.
 */
using MITEVEX.LANNERO.DataAccess;
using Xunit;

namespace Backend.Tests.DataAccess.Scale
{
    [Collection("Scale")]
    public class MixOnScaleDataAccessTests
    {
        private readonly MixOnScaleDataAccess _mixes = new MixOnScaleDataAccess("en-US");

        // AddMix and UpdateMix leave out the custom-manufacturer flag and the VOC ids when they are
        // empty; the procedures then take NULL, as Oracle's DEFAULT NULL would.
        [Fact]
        public void MixIsQueuedReadAndUpdatedWithItsOptionalValuesLeftOutOrGiven()
        {
            var shop = new ScaleShop();
            _mixes.AddMix(ScaleShop.NewMix("S1"), shop.MixAccountId);
            // The new queue id is taken from the shop's queue, which holds only this mix.
            var id = shop.QueuedIds()[0];
            IMixOnScaleDataAccess reader = _mixes;

            var mix = reader.GetMix(id, 1);
            // Fresh defaults: quantity 1, both flags false, and manufacturer and booth empty.
            Assert.Equal("S1 RO-1 Door 1 False False||", $"{mix.SalesNumber} {mix.RONumber} {mix.LabelMessage1} {mix.MixQuantity:0} {mix.IsCustomManufacturer} {mix.PrintLabel}|{mix.ManufacturerID}|{mix.VocSprayBoothID}");

            mix.ManufacturerID = "901";
            mix.IsCustomManufacturer = true;
            mix.VocSprayBoothID = "5";
            mix.MixQuantity = 2.5m;
            mix.RefinishHours = 1.5m;
            _mixes.UpdateMix(mix, shop.MixAccountId);
            mix = reader.GetMix(id, 1);
            Assert.Equal("901 True 5 2.5 1.50", $"{mix.ManufacturerID} {mix.IsCustomManufacturer} {mix.VocSprayBoothID} {mix.MixQuantity:0.0} {mix.RefinishHours}");

            mix.ManufacturerID = string.Empty;
            mix.VocSprayBoothID = null;
            _mixes.UpdateMix(mix, shop.MixAccountId);
            mix = reader.GetMix(id, 1);
            // IsCustomManufacturer is still true on the object, yet it reads back False because
            // the manufacturer id it came with is empty.
            Assert.Equal("False|", mix.IsCustomManufacturer + "|" + mix.VocSprayBoothID);
            // An unknown queue id throws rather than returning null.
            Assert.Throws<System.NullReferenceException>(() => reader.GetMix(-1, 1));
        }
    }
}
