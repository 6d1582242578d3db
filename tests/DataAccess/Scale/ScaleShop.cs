/*
 * Each ScaleShop reads its mix account id once, when it is built. Queue ids and recorded job ids
 * are then read or written against that account, each call through a new data-access object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Recipe;

namespace Backend.Tests.DataAccess.Scale
{
    // A shop with its mix account, the mixes the scale tests queue and the two-toner recipe they
    // record: 0.1 gal of T1 at 40/gal (4.00) and 0.05 gal of T2 at 20/gal (1.00), i.e. 19.2 oz.
    internal sealed class ScaleShop
    {
        /// <summary>
        /// GallonGrams / 10 is the weight of 0.1 gal: 378.54 g.
        /// </summary>
        public const decimal GallonGrams = 3785.4m;

        public ScaleShop()
        {
            Shop = new Shop();
            MixAccountId = ((IScaleQueueDataAccess)new ScaleQueueDataAccess()).GetMixAccountId(Shop.UserId);
        }

        public Shop Shop { get; }
        public Guid UserId => Shop.UserId;
        public int MixAccountId { get; }

        /// <summary>
        /// Ufn is empty, so the mix names no catalogue formula unless a test sets one.
        /// </summary>
        public static Mix NewMix(string salesNumber, string roNumber = "RO-1") => new Mix
        {
            Ufn = string.Empty, SalesNumber = salesNumber, AlternateNumber = "1", BrandID = "B9", QualityID = "Q9",
            ProductType = "P", CategoryCode = "CC", UnitOfMeasure = "QT", MixQuantity = 1m, Container = "QT",
            RONumber = roNumber, RepairCustomerName = "Ann Driver", LabelMessage1 = "Door", ColorName = "Red",
            RemoveAfterSuccessfulMix = true, LabelCopies = 1
        };

        public static FormulaRecipe Recipe() => new FormulaRecipe(1m, null, new List<FormulaIngredient>
        {
            Toner("T1", GallonGrams / 10, 40m, 1),
            Toner("T2", GallonGrams / 20, 20m, 2)
        }, null);

        /// <summary>
        /// The last three values are the per-gallon US, Canadian (× 1.25) and EU (× 0.9) costs; T1
        /// at 40 reads back as 4.00, 5.00 and 3.60 for 0.1 gal.
        /// </summary>
        private static FormulaIngredient Toner(string salesNumber, decimal grams, decimal usGallonCost, int order) =>
            new FormulaIngredient("R" + salesNumber, salesNumber, "Toner " + salesNumber, GallonGrams, 0m, 4m, 3m, 2m, false, 0m,
                false, 0m, grams, grams, order, usGallonCost, usGallonCost * 1.25m, usGallonCost * 0.9m);

        /// <summary>
        /// Returns queue ids in queue order, read afresh on every call.
        /// </summary>
        public int[] QueuedIds() =>
            ((IScaleQueueDataAccess)new ScaleQueueDataAccess()).GetScaleQueue(MixAccountId, 1).Select(m => m.MixQueueID).ToArray();

        /// <summary>
        /// Returns the new mix job id.
        /// </summary>
        public int Record(Mix mix) => new RecordMixDataAccess("en-US").SaveMixResults(mix, Recipe(), MixAccountId);
    }
}
