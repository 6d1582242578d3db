/*
 * Computes environmental figures for a formula from its list of FormulaIngredient objects: whether
 * MIR and HAPS data exist for every ingredient, whether HAPS reporting applies, and weighted HAPS
 * and MIR values. The constructor passes the same list to the base class and keeps it in a field,
 * so both read the same ingredients and both see any later change to that list. The two overrides
 * give the base class each ingredient's GramWeight as its weight and GallonWeightInGrams as its
 * volume. CalculateMir reads volume through the same override.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using System;

namespace MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo
{
    [Serializable]
    public class FormulaEnvironmentalInfo : EnvironmentalInfoBase
    {
        /// <summary>
        /// Same list instance the base class receives; every property and calculation here walks it
        /// again on each call, so no result is cached.
        /// </summary>
        private readonly List<FormulaIngredient> _ingredients;

        public FormulaEnvironmentalInfo(List<FormulaIngredient> ingredients) : base(ingredients)
        {
            _ingredients = ingredients;
        }

        /// <summary>
        /// True only when the list is non-empty and every ingredient reports IsMirAvailable; the
        /// loop stops at the first ingredient without it, and an empty formula counts as
        /// unavailable.
        /// </summary>
        public bool IsMirAvailable
        {
            get
            {
                bool returnValue = (_ingredients.Count > 0);

                if (returnValue)
                {
                    foreach (FormulaIngredient ingredient in _ingredients)
                    {
                        if (!ingredient.IsMirAvailable)
                        {
                            returnValue = false;
                            break;
                        }
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Same rule as IsMirAvailable, applied to each ingredient's IsHapsAvailable flag.
        /// </summary>
        public bool IsHapsAvailable
        {
            get
            {
                bool returnValue = (_ingredients.Count > 0);

                if (returnValue)
                {
                    foreach (FormulaIngredient ingredient in _ingredients)
                    {
                        if (!ingredient.IsHapsAvailable)
                        {
                            returnValue = false;
                            break;
                        }
                    }
                }

                return returnValue;
            }
        }

        public bool IsHapsApplicable
        {
            get
            {
                // Sums NonCumulativeWeight times NonvolatileMaterialCount; NonCumulativeWeight is
                // rounded to one decimal by its getter, so an ingredient weighing 0.04 adds
                // nothing.
                decimal nonCumulativeWeightTotal = 0;

                foreach (FormulaIngredient ingredient in _ingredients)
                {
                    nonCumulativeWeightTotal += ingredient.NonCumulativeWeight * ingredient.NonvolatileMaterialCount;
                }

                // Excluded when the formula has exactly one ingredient whose
                // NonvolatileMaterialCount is below 0.1, or when the weighted total is zero; the
                // Count test short-circuits before index 0 is read. Example: a single ingredient
                // with count 0.05 is excluded even when its data are available.
                bool isHapsExcluded = ((_ingredients.Count == 1 && _ingredients[0].NonvolatileMaterialCount < 0.1M) || nonCumulativeWeightTotal == 0);

                // Availability is checked after the total is built, so the loop runs even when the
                // answer is false; an empty list returns false here.
                if (!IsHapsAvailable)
                {
                    return false;
                }

                if (isHapsExcluded)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Casts to FormulaIngredient, so any other IngredientBase subtype throws
        /// InvalidCastException.
        /// </summary>
        protected override decimal GetIngredientWeight(IngredientBase ingredient)
        {
            return (((FormulaIngredient)ingredient).GramWeight);
        }

        protected override decimal GetIngredientVolume(IngredientBase ingredient)
        {
            return (((FormulaIngredient)ingredient).GallonWeightInGrams);
        }

        /// <summary>
        /// Divides gram-weighted HAPS by gram-weighted nonvolatile material. Example: 100 g with
        /// Haps 0.2 and NonvolatileMaterialCount 0.5, plus 50 g with Haps 0 and count 1, gives 20 /
        /// 100 = 0.2. When the nonvolatile total is zero or negative, the weighted HAPS sum is
        /// returned undivided.
        /// </summary>
        public decimal CalculateHapsPerSolid()
        {
            decimal haps = 0M;
            decimal nonvolMaterial = 0M;

            foreach (FormulaIngredient ingredient in _ingredients)
            {

                haps += (ingredient.GramWeight * ingredient.Haps);
                nonvolMaterial += (ingredient.GramWeight * ingredient.NonvolatileMaterialCount);
            }

            if (nonvolMaterial > 0)
                haps /= nonvolMaterial;

            return haps;
        }

        /// <summary>
        /// Divides gram-weighted HAPS by the summed GallonWeightInGrams times 453.59237, then by
        /// 100. Example: a HAPS sum of 200 with a GallonWeightInGrams total of 1 gives 200 /
        /// 453.59237 / 100, about 0.00441. If the scaled total is not positive, the raw sum is
        /// returned.
        /// </summary>
        public decimal CalculateHapsPerGallon()
        {
            decimal haps = 0M;
            decimal ingredientGallons = 0M;
            decimal gallonsTotal = 0M;
            decimal lbsTotal;

            foreach (FormulaIngredient ingredient in _ingredients)
            {

                ingredientGallons = ingredient.GallonWeightInGrams;

                haps += (ingredient.GramWeight * ingredient.Haps);
                gallonsTotal += ingredientGallons;
            }
            lbsTotal = gallonsTotal * 453.59237M;
            if (lbsTotal > 0)
                haps = haps / lbsTotal /100 ;

            return haps;
        }

        /// <summary>
        /// Volume-weighted average of each ingredient's Mir, rounded to two decimals with midpoints
        /// away from zero. Example: volumes 2 and 1 with Mir 1.0 and 4.0 give (2 + 4) / 3 = 2.00,
        /// and a quotient of 1.005 becomes 1.01. With a non-positive total volume the unrounded sum
        /// is returned.
        /// </summary>
        public decimal CalculateMir()
        {
            decimal mir = 0M;
            decimal gallonsAmount = 0M;
            decimal gallonsTotal = 0M;

            foreach (FormulaIngredient ingredient in _ingredients)
            {
                gallonsAmount = GetIngredientVolume(ingredient);
                mir += gallonsAmount * ingredient.Mir;
                gallonsTotal += gallonsAmount;
            }

            if (gallonsTotal > 0)
                mir = Math.Round(mir / gallonsTotal, 2, MidpointRounding.AwayFromZero);

            return mir;
        }
    }
}
