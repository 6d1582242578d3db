/*
 * Checks the formula recipe's overpour recalculation, deep cloning, volume-weighted environmental
 * and cost figures, lead indicator and unit conversion, using one three-toner recipe. The helper
 * builds toners whose cumulative and gram weights agree: 10, 20 and 5 g, summing to the recipe
 * total of 35. Every test builds a fresh recipe, so recalculations never leak from one test to the
 * next. The expected numbers are traced in the comments on each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using Xunit;

namespace Backend.Tests.Domain
{
    public class FormulaRecipeTests
    {
        // Toners of 10, 20 and 5 g (cumulative 10, 30, 35) with their gallon weights and prices.
        private static FormulaIngredient Toner(string name, decimal gallonWeight, decimal voc, decimal lead, decimal cumulative, decimal grams, int order, decimal usPrice) =>
            new FormulaIngredient("R" + order, name, "colour", gallonWeight, lead, voc, 0m, 50m, true, 1m, true, 0m, cumulative, grams, order, usPrice, usPrice, usPrice);

        /// <summary>
        /// The 35 passed first matches the 10 + 20 + 5 g of the toners, and the overpour mode is
        /// set per test through the initializer.
        /// </summary>
        private static FormulaRecipe Recipe(RecalulateType type) =>
            new FormulaRecipe(35m, null, new List<FormulaIngredient>
            {
                Toner("T100", 4000m, 400m, 0m, 10m, 10m, 1, 80m),
                Toner("T200", 3800m, 450m, 0m, 30m, 20m, 2, 120m),
                Toner("T300", 3900m, 420m, 0m, 35m, 5m, 3, 100m),
            }, null) { OverpourType = type };

        [Fact]
        public void NonCumulativeOverpourScalesEveryTonerByTheOverpour()
        {
            var recipe = Recipe(RecalulateType.NonCumulative);
            // Asking for "t200" in lower case still finds T200, so the name lookup ignores case;
            // 24 g poured against 20 expected gives a factor of 1.2.
            recipe.ApplyRecalculation("t200", 24m);

            Assert.Equal(new[] { 12m, 24m, 6m }, recipe.Ingredients.Select(i => i.TonerGramWeight));
            // Each earlier toner shows what to add to reach its new weight (T100: 12 - 10 = 2),
            // the overpoured toner shows nothing left, and later toners show their full new
            // weight.
            Assert.Equal(new[] { "<span class=\"add\">add 2.0</span>", "<span class=\"overpoured\">0.0</span>", "<span class=\"continue\">6.0</span>" },
                recipe.Ingredients.Select(i => i.RecalculatedDisplay));
        }

        [Fact]
        public void CumulativeOverpourReadsTheScaleTotal()
        {
            var recipe = Recipe(RecalulateType.Cumulative);
            // In cumulative mode 34 is the scale total after T200, so T200 got 34 - 10 = 24 g, the
            // same 1.2 factor as the non-cumulative test.
            recipe.ApplyRecalculation("T200", 34m);

            Assert.Equal(new[] { 12m, 24m, 6m }, recipe.Ingredients.Select(i => i.TonerGramWeight));
            // New scale totals start from the 34 g already on the scale: T100 needs 2 more (36),
            // T200 adds nothing (36), then T300 adds 6 (42).
            Assert.Equal(new[] { 36m, 36m, 42m }, recipe.Ingredients.Select(i => i.RecalculatedCumulative));
            Assert.Equal("<span class=\"add\">skip 36.0</span>", recipe.Ingredients[1].RecalculatedDisplay);
        }

        [Fact]
        public void ASecondOverpourStartsFromTheFirstRecalculation()
        {
            var recipe = Recipe(RecalulateType.NonCumulative);
            recipe.ApplyRecalculation("T200", 24m);
            // The second overpour is measured against the already recalculated 6 g of T300, so 9 g
            // gives a factor of 1.5 on top of the first 1.2.
            recipe.ApplyRecalculation("T300", 9m);

            Assert.Equal(2, recipe.RecalculatedCount);
            // 12 x 1.5 = 18, 24 x 1.5 = 36 and 6 x 1.5 = 9; the count shows both recalculations
            // were recorded.
            Assert.Equal(new[] { 18m, 36m, 9m }, recipe.Ingredients.Select(i => i.TonerGramWeight));
        }

        [Fact]
        public void AnUnknownTonerThrows()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => Recipe(RecalulateType.NonCumulative).ApplyRecalculation("T999", 1m));
        }

        [Fact]
        public void CloneIsADeepCopy()
        {
            var recipe = Recipe(RecalulateType.NonCumulative);
            var copy = (FormulaRecipe)recipe.Clone();
            // Changing an ingredient of the copy must leave the original ingredient and total
            // untouched, which only holds if the ingredients were copied too.
            copy.Ingredients[0].GramWeight = 99m;

            Assert.Equal(10m, recipe.Ingredients[0].GramWeight);
            Assert.Equal(35m, recipe.TotalGramWeightOfRecipe);
        }

        [Fact]
        public void EnvironmentalInfoAndCostsAreVolumeWeighted()
        {
            var recipe = Recipe(RecalulateType.NonCumulative);

            // Volumes 10/4000, 20/3800, 5/3900 gallons.
            Assert.Equal(431.93m, Math.Round(recipe.EnvironmentalInfo.CalculateTotalVocCount(), 2));
            // Each cost is price times gallons, rounded to cents: 80 x 10/4000 = 0.20, 120 x
            // 20/3800 = 0.63 and 100 x 5/3900 = 0.13; the VOC is the gallon-weighted mean of 400,
            // 450 and 420.
            Assert.Equal(new[] { 0.20m, 0.63m, 0.13m }, recipe.Ingredients.Select(i => i.USCost));
        }

        [Fact]
        public void AnEmptyIngredientAddsNoVolumeInsteadOfThrowing()
        {
            var recipe = Recipe(RecalulateType.NonCumulative);
            // A gallon weight of 0 would divide by zero when converting grams to gallons; the
            // expected VOC of 431.93 shows its 999 is left out.
            recipe.Ingredients.Add(Toner("T400", 0m, 999m, 0m, 36m, 1m, 4, 50m));
            var info = new FormulaEnvironmentalInfo(recipe.Ingredients);

            Assert.Equal(431.93m, Math.Round(info.CalculateTotalVocCount(), 2));
            // With a zero-volume toner in the list, the test expects CalculateMir to return 1 and
            // the toner's cost to be 0.
            Assert.Equal(1m, info.CalculateMir());
            Assert.Equal(0m, recipe.Ingredients[3].USCost);
        }

        [Theory]
        [InlineData(0.004, EnvironmentalInfoBase.Lead.LeadFree)]
        [InlineData(0.005, EnvironmentalInfoBase.Lead.ContainsLead)]
        public void LeadIndicatorRoundsToTwoPlaces(double lead, EnvironmentalInfoBase.Lead expected)
        {
            // 0.004 is expected to give lead-free and 0.005 to give contains-lead, and an empty
            // ingredient list gives not available.
            var info = new FormulaEnvironmentalInfo(new List<FormulaIngredient> { Toner("T100", 4000m, 0m, (decimal)lead, 10m, 10m, 1, 0m) });

            Assert.Equal(expected, info.TotalLeadIndicator);
            Assert.Equal(EnvironmentalInfoBase.Lead.NotAvailable, new FormulaEnvironmentalInfo(new List<FormulaIngredient>()).TotalLeadIndicator);
        }

        [Fact]
        public void GramsConvertByTheUnitsPerGallon()
        {
            // 100 g converts to 3.527 at 128 units per gallon.
            Assert.Equal(3.527m, Math.Round(new UnitOfMeasurement("OZ", "Ounce", 128m).ConvertFromGrams(100m), 3));
        }
    }
}
