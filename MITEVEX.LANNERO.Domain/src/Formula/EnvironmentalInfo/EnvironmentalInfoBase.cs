/*
 * Computes ingredient-weighted averages of environmental values (lead, VOC, nonvolatile material,
 * chromate and cadmium) over one list of ingredients. The list is set once by a constructor, and
 * subclasses supply each ingredient's weight and volume through the two abstract methods. Each
 * Calculate method adds up amount times the ingredient's value and divides by the total amount
 * when that total is positive. Some methods leave out ingredients whose GallonWeightInGrams is not
 * positive. TotalLeadIndicator turns CalculateTotalLead into a category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Domain.Scale;

namespace MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo
{
    [Serializable]
    public abstract class EnvironmentalInfoBase
    {
        /// <summary>
        /// Result type of TotalLeadIndicator. NotAvailable is returned when the ingredient list is
        /// empty.
        /// </summary>
        public enum Lead
        {
            LeadFree,
            ContainsLead,
            NotAvailable
        }

        /// <summary>
        /// A non-generic IList, so both a FormulaIngredient list and a ScaleIngredient list fit.
        /// Each element is cast to IngredientBase in the calculations, so an element of any other
        /// type throws InvalidCastException there.
        /// </summary>
        private readonly IList _ingredients;

        /// <summary>
        /// Averaging weight for the lead, nonvolatile material, chromate and cadmium calculations.
        /// </summary>
        protected abstract decimal GetIngredientWeight(IngredientBase ingredient);
        /// <summary>
        /// Averaging weight for the VOC and nonvolatile volume calculations.
        /// </summary>
        protected abstract decimal GetIngredientVolume(IngredientBase ingredient);

        //we need 2 separate constructors because the lists are not inherited
        protected EnvironmentalInfoBase(List<FormulaIngredient> ingredients)
        {
            _ingredients = ingredients;
        }

        //we need 2 separate constructors because the lists are not inherited
        protected EnvironmentalInfoBase(List<ScaleIngredient> ingredients)
        {
            _ingredients = ingredients;
        }

        /// <summary>
        /// Rounds the weighted lead to two places, away from zero. Anything that rounds below 0.01
        /// counts as lead free. For example, 0.004 rounds to 0.00 and gives LeadFree, while 0.005
        /// rounds to 0.01 and gives ContainsLead.
        /// </summary>
        public Lead TotalLeadIndicator
        {
            get
            {
                Lead retVal;

                if (!IsTotalLeadAvailable)
                {
                    retVal = Lead.NotAvailable;
                }
                else
                {
                    if (Math.Round(CalculateTotalLead(), 2, MidpointRounding.AwayFromZero) < .01m)
                        retVal = Lead.LeadFree;
                    else
                        retVal = Lead.ContainsLead;
                }

                return retVal;
            }
        }

        /// <summary>
        /// This check and the two after it only test that the list is not empty. They never look at
        /// ingredient values.
        /// </summary>
        public bool IsTotalLeadAvailable
        {
            get { return _ingredients.Count > 0; }
        }

        public bool IsTotalVocAvailable
        {
            get { return _ingredients.Count > 0; }
        }

        public bool IsVocLessExemptAvailable
        {
            get { return _ingredients.Count > 0; }
        }

        /// <summary>
        /// retVal first sums volume times VocVolumeLessExemptCount, while
        /// totalVolatileMaterialExempt sums volume times VocCount. Take one ingredient with volume
        /// 2, VocCount 3 and VocVolumeLessExemptCount 10: the sums are 20 and 6, the non-exempt
        /// volume is 2 - 20/100 = 1.8, and the result is 6/1.8 ≈ 3.33.
        /// </summary>
        public decimal CalculateVocLessExemptCount()
        {
            decimal retVal = 0;
            decimal totalVolumeExemptAndNonexempt = 0;
            decimal totalVolatileMaterialExempt = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;

                //Exclude empty ingredients from denominator 
                if (the_ingredient.GallonWeightInGrams > 0)
                {
                    var ingredientVolume = GetIngredientVolume(the_ingredient);

                    totalVolumeExemptAndNonexempt += ingredientVolume;
                    totalVolatileMaterialExempt += ingredientVolume*the_ingredient.VocCount;
                    retVal += ingredientVolume*the_ingredient.VocVolumeLessExemptCount;
                }
            }

            // The summed VocVolumeLessExemptCount product is scaled by 1/100 before it is taken
            // from the total volume.
            var volumeNonExempt = totalVolumeExemptAndNonexempt - retVal/100;

            // When the non-exempt volume is not positive, the undivided VocVolumeLessExemptCount
            // sum is returned. For an empty list that is 0.
            if (volumeNonExempt > 0)
                retVal = totalVolatileMaterialExempt/volumeNonExempt;

            return retVal;
        }

        /// <summary>
        /// Weight-weighted average over ingredients with a positive GallonWeightInGrams. For
        /// example, weights 1 and 3 with counts 10 and 20 give (10 + 60) / 4 = 17.5.
        /// </summary>
        public decimal CalculateNonvolatileMaterialCount()
        {
            decimal retVal = 0;
            decimal totalWeight = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;

                //Exclude empty ingredients from denominator 
                if (the_ingredient.GallonWeightInGrams > 0)
                {
                    var ingredientWeight = GetIngredientWeight(the_ingredient);

                    retVal += ingredientWeight*the_ingredient.NonvolatileMaterialCount;
                    totalWeight += ingredientWeight;
                }
            }

            // With no positive total weight, the sum is returned undivided. It is 0 when every
            // ingredient was skipped.
            if (totalWeight > 0)
                retVal = retVal/totalWeight;

            return retVal;
        }

        /// <summary>
        /// Volume-weighted VocCount over every ingredient. Unlike the less-exempt calculations, it
        /// has no GallonWeightInGrams filter.
        /// </summary>
        public decimal CalculateTotalVocCount()
        {
            decimal retVal = 0;
            decimal totalVolumeExemptAndNonexempt = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;
                var ingredientVolume = GetIngredientVolume(the_ingredient);

                retVal += ingredientVolume*the_ingredient.VocCount;
                totalVolumeExemptAndNonexempt += ingredientVolume;
            }

            if (totalVolumeExemptAndNonexempt > 0)
                retVal = retVal/totalVolumeExemptAndNonexempt;

            return retVal;
        }

        /// <summary>
        /// Weight-weighted LeadPercentage over every ingredient. TotalLeadIndicator rounds and
        /// classifies this value.
        /// </summary>
        public decimal CalculateTotalLead()
        {
            decimal retVal = 0;
            decimal totalWeight = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;
                var ingredientWeight = GetIngredientWeight(the_ingredient);

                retVal += ingredientWeight*the_ingredient.LeadPercentage;
                totalWeight += ingredientWeight;
            }

            if (totalWeight > 0)
                retVal = retVal/totalWeight;

            return retVal;
        }

        /// <summary>
        /// Skips ingredients with a non-positive GallonWeightInGrams and also those with a
        /// non-positive volume. Only positive volumes reach the denominator.
        /// </summary>
        public decimal CalculateVocVolumeLessExempt()
        {
            decimal retVal = 0;
            decimal totalVolume = 0;
            decimal totalVolatileMaterialExempt = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;

                //Exclude empty ingredients from denominator 
                if (the_ingredient.GallonWeightInGrams > 0)
                {
                    var ingredientVolume = GetIngredientVolume(the_ingredient);

                    if (ingredientVolume > 0)
                    {
                        totalVolume += ingredientVolume;
                        totalVolatileMaterialExempt += ingredientVolume*the_ingredient.VocVolumeLessExemptCount;
                    }
                }
            }

            if (totalVolume > 0)
                retVal = totalVolatileMaterialExempt/totalVolume;

            return retVal;
        }

        /// <summary>
        /// Volume-weighted NonvolatileVolumeCount over every ingredient, with no filter.
        /// </summary>
        public decimal CalculateNonvolatileVolumeCount()
        {
            decimal retVal = 0;
            decimal totalVolume = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;
                var ingredientVolume = GetIngredientVolume(the_ingredient);

                retVal += ingredientVolume*the_ingredient.NonvolatileVolumeCount;
                totalVolume += ingredientVolume;
            }

            if (totalVolume > 0)
                retVal = retVal/totalVolume;

            return retVal;
        }

        /// <summary>
        /// Weight-weighted ChromateCount over every ingredient. It returns 0 for an empty list.
        /// </summary>
        public decimal CalculateChromateCount()
        {
            decimal retVal = 0;
            decimal totalWeight = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;
                var ingredientWeight = GetIngredientWeight(the_ingredient);

                retVal += ingredientWeight*the_ingredient.ChromateCount;
                totalWeight += ingredientWeight;
            }

            if (totalWeight > 0)
                retVal = retVal/totalWeight;

            return retVal;
        }

        /// <summary>
        /// Weight-weighted CadmiumCount over every ingredient. It follows the same pattern as
        /// CalculateChromateCount.
        /// </summary>
        public decimal CalculateCadmiumCount()
        {
            decimal retVal = 0;
            decimal totalWeight = 0;

            foreach (var ingredient in _ingredients)
            {
                var the_ingredient = (IngredientBase) ingredient;
                var ingredientWeight = GetIngredientWeight(the_ingredient);

                retVal += ingredientWeight*the_ingredient.CadmiumCount;
                totalWeight += ingredientWeight;
            }

            if (totalWeight > 0)
                retVal = retVal/totalWeight;

            return retVal;
        }
    }
}
