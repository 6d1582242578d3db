/*
 * Computes environmental figures for a scale mix from the amounts actually poured, not from target
 * amounts. The ingredients go to EnvironmentalInfoBase, and the weight and volume hooks are
 * overridden so that each ingredient's amount is the sum of its pours, looked up by sales number.
 * The two Vhaps methods weight each ingredient's VhapsCount by its poured grams. One divides by
 * the weighted nonvolatile material and the other by the total gallons poured.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
using MITEVEX.LANNERO.Domain.Formula.Recipe;

namespace MITEVEX.LANNERO.Domain.Scale
{
    public class ScaleEnvironmentalInfo : EnvironmentalInfoBase
    {

        private readonly List<ScaleIngredient> _ingredients;
        /// <summary>
        /// Pours keyed by ingredient sales number. An ingredient whose sales number has no key
        /// counts as nothing poured.
        /// </summary>
        private readonly Dictionary<string, List<ScaleMixPour>> _pours;

        public ScaleEnvironmentalInfo(List<ScaleIngredient> ingredients, Dictionary<string, List<ScaleMixPour>> ingredientPours)
            : base(ingredients)
        {
            _ingredients = ingredients;
            _pours = ingredientPours;
        }

        protected override decimal GetIngredientWeight(IngredientBase ingredient)
        {
            return GetTotalPourWeight(ingredient.IngredientSalesNumber);
        }


        protected override decimal GetIngredientVolume(IngredientBase ingredient)
        {
            return GetTotalPourVolume(ingredient.IngredientSalesNumber);
        }



        /// <summary>
        /// Sums ActualGramWeight over every pour for the sales number. For example, pours of 12.5 g
        /// and 7.5 g give 20 g. A missing key returns 0.
        /// </summary>
        private decimal GetTotalPourWeight(string ingredientSalesNumber)
        {
            decimal pourWeight = 0;
            if (_pours.ContainsKey(ingredientSalesNumber))
            {
                
                _pours[ingredientSalesNumber].ForEach(pour => pourWeight += pour.ActualGramWeight);
            }

            return pourWeight;
        }

        /// <summary>
        /// Same pattern as the weight sum, but adds ActualGallons instead of grams.
        /// </summary>
        private decimal GetTotalPourVolume(string ingredientSalesNumber)
        {
            decimal pourVolume = 0;
            if (_pours.ContainsKey(ingredientSalesNumber))
            {

                _pours[ingredientSalesNumber].ForEach(pour => pourVolume += pour.ActualGallons);
            }

            return pourVolume;
        }

        /// <summary>
        /// Returns the sum of weight × VhapsCount divided by the sum of weight ×
        /// NonvolatileMaterialCount. For example, 100 g at 0.2 and 50 g at 0.4, both with
        /// nonvolatile 0.5, give 40 / 75 ≈ 0.533.
        /// </summary>
        public decimal CalculateVhapsSolids()
        {
            var vhapsCount = 0M;
            var nonvolatileMaterialCount = 0M;

            decimal ingredientWeight;

            foreach (var ingredient in _ingredients)
            {
                ingredientWeight = GetIngredientWeight(ingredient);
                vhapsCount += (ingredientWeight * ingredient.VhapsCount);
                nonvolatileMaterialCount += (ingredientWeight * ingredient.NonvolatileMaterialCount);
            }
            // When no nonvolatile material was poured, the raw weighted Vhaps sum is returned
            // undivided rather than zero.
            if (nonvolatileMaterialCount > 0)
            {
                vhapsCount = vhapsCount / nonvolatileMaterialCount;
            }

            return vhapsCount;

        }

        public decimal CalculateVhapsCoating()
        {
            var vhapsCount = 0M;
            var volumetricWeightCount = 0M;
         
            

            foreach (var ingredient in _ingredients)
            {
                var ingredientWeight = GetIngredientWeight(ingredient);
                // Grams divided by grams per gallon gives gallons poured. An empty ingredient
                // (GallonWeightInGrams 0) adds no volume.
                var volumetricWeight = ingredient.GallonWeightInGrams > 0 ? ingredientWeight/ingredient.GallonWeightInGrams : 0;
                vhapsCount += (ingredientWeight * ingredient.VhapsCount);
                volumetricWeightCount += (volumetricWeight);
            }

            // Multiplies the total gallons by 453.59237, the number of grams in one pound. The
            // weighted Vhaps sum is then divided by that product and by 100. If nothing with a
            // gallon weight was poured, the factor is 0 and the undivided sum is returned.
            var facter = volumetricWeightCount*453.59237M;
            if(facter > 0)
            {
                vhapsCount = vhapsCount/facter/100;
            }

            return vhapsCount;
        }
    }
}
