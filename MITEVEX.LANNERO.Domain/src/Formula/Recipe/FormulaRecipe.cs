/*
 * Holds a mix recipe (quantity, unit, ratio and ingredient list) and recalculates ingredient
 * targets when a toner is overpoured. ApplyRecalculation is the single entry point. It finds the
 * overpoured toner by name, assumes every earlier toner was poured exactly, records the entered
 * pour, and then rewrites each ingredient's target, cumulative weights and HTML display strings.
 * RecalculatedCount and PouredIngredientIndex carry state between calls, so the first
 * recalculation reads the original cumulative targets and later ones read the values stored by the
 * previous pass. OverpourType decides whether an entered amount is read as a running total up to
 * the poured toner or as that toner's amount alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Common.Configuration;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;

namespace MITEVEX.LANNERO.Domain.Formula.Recipe
{
    [Serializable]
    public class FormulaRecipe : ICloneable, IRecalculateRecipe
    {
        //The nonserializable feature settings config was causing serialization issues,
        //and right now we are just always working/expecting overpour code entry in grams regardless.
        static readonly decimal TARGET_MINIMUM_WEIGHT_FOR_SMALLEST_INGREDIENT = 0.1M;
        #region Members

        private decimal _quantity;
        private List<FormulaIngredient> _ingredients;
        private readonly FormulaEnvironmentalInfo _environmentalInfo;
        private Ratio _ratio;

        #endregion

        #region Constructor

         public FormulaRecipe(decimal quantity, UnitData unitOfMeasure, List<FormulaIngredient> ingredients, Ratio ratio)
        {
            _quantity = quantity;
            _ingredients = ingredients;
            _ratio = ratio;
            UnitOfMeasure = unitOfMeasure;           
            // The environmental info is built once here from the constructor's list. Assigning
            // Ingredients later does not rebuild it.
            _environmentalInfo = new FormulaEnvironmentalInfo(ingredients);
        }

        #endregion Constructor

        #region Properties  

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// Gets or sets the unit of measure.
        /// </summary>
        /// <value>The unit of measure.</value>
        public UnitData UnitOfMeasure { get; set; }

        /// <summary>
        /// Gets or sets the ingredients.
        /// </summary>
        /// <value>The ingredients.</value>
        public List<FormulaIngredient> Ingredients
        {
            get { return _ingredients; }
            set { _ingredients = value; }
        }

        /// <summary>
        /// Gets the environmental info.
        /// </summary>
        /// <value>The environmental info.</value>
        public FormulaEnvironmentalInfo EnvironmentalInfo
        {
            get { return _environmentalInfo; }
        }

        /// <summary>
        /// Gets or sets the ratio.
        /// </summary>
        /// <value>The ratio.</value>
        public Ratio Ratio
        {
            get { return _ratio; }
            set { _ratio = value; }
        }

        /// <summary>
        /// Gets the total gram weight of recipe.
        /// </summary>
        /// <value>The total gram weight of recipe.</value>
        public decimal TotalGramWeightOfRecipe
        {
            // Returns 0 for an empty list and throws if the ingredient list is null.
            get { return _ingredients.Sum(ingredient => ingredient.GramWeight); }
        }

        public bool UnitsTooSmall
        {
            get
            {
                // The threshold is 0.1. One ingredient at 0.05 makes this true, and an empty list
                // gives false.
                return _ingredients.Any(ingredient => ingredient.GramWeight < TARGET_MINIMUM_WEIGHT_FOR_SMALLEST_INGREDIENT);
            }
        }

        public object Clone()
        {
            return ObjectCopier.Clone(this);
        }

        public string Ufn { get; set; }
        
        public string SalesNumber { get; set; }
        
        public string AlternateNumber { get; set; }
        
        public string BrandId { get; set; }
       
        public string RatioId { get; set; }

        /// <summary>
        /// Only RecalulateType.Cumulative counts as cumulative; every other value is treated as
        /// non-cumulative.
        /// </summary>
        public RecalulateType OverpourType { get; set; }

        /// <summary>
        /// While this is 0, the next entered pour is treated as the first one. Each
        /// ApplyRecalculation call adds one.
        /// </summary>
        public int RecalculatedCount { get; set; }

        public int PouredIngredientIndex { get; set; }

        #endregion Properties

        #region Methods

        public void ApplyRecalculation(string tonerName, decimal amount)
        {
            // A name that matches no toner gives -1. ApplyAssumedPours then does nothing, and
            // ApplyPourEntered throws ArgumentOutOfRangeException on index -1. The order matters:
            // earlier rows and the poured row get their Poured values first, because
            // UpdateTonerGramWeights reads Poured for every row.
            PouredIngredientIndex = ReturnIndexOfOverPouredToner(tonerName);
            ApplyAssumedPours(PouredIngredientIndex);
            ApplyPourEntered(PouredIngredientIndex, amount);
            UpdateTonerGramWeights(PouredIngredientIndex, amount);
        }

        private decimal CalculateCumulativePours(int i, int pouredIngredientIndex, decimal amount)
        {
            if (i == 0 && i == pouredIngredientIndex)
            {
                // decimal Math.Round without a mode rounds midpoints to even, so 12.25 becomes
                // 12.2 and 12.35 becomes 12.4.
                return Math.Round(amount,1);
            }
            if (i == 0)
            {
                return Math.Round(Ingredients[i].TonerGramWeight,1);
            }

            // Ingredients[i - 1].TonerGramWeightCumulative has already been rewritten earlier in
            // the same pass, so the totals build row by row from the new targets.
            return Math.Round(Ingredients[i - 1].TonerGramWeightCumulative + Ingredients[i].TonerGramWeight,1);
        }

        private decimal MaxPercentOverUnder
        {
            get
            {
                // Starting at 0 means the result is never negative. If no ingredient reports a
                // positive PercentOverUnder, every row's Recalculated becomes its target minus its
                // overpour.
                decimal maxPercentOverUnder = 0;
                foreach (var ingredient in Ingredients)
                {
                    ingredient.IsOverpourTypeCumulative = IsOverpourCumulative();
                    if (ingredient.PercentOverUnder() >= maxPercentOverUnder)
                    {
                        maxPercentOverUnder = ingredient.PercentOverUnder();
                    }
                }
                return maxPercentOverUnder;
            }
        }

        private void IncrementRecalculatedCount()
        {
            RecalculatedCount++;
        }

        private static decimal Recalculated(IRecalculateIngredient ingredient, decimal maxPercentOverUnder)
        {
           // Scales the target by the largest over/under figure and subtracts this toner's own
           // overpour. With a maximum of 0.2, a toner with target 10 poured at 12 gives 2 - 2 = 0,
           // and a toner with target 5 poured exactly gives 1 - 0 = 1.
           return maxPercentOverUnder*ingredient.TonerGramWeight - (ingredient.Poured - ingredient.TonerGramWeight);
        }

        private bool IsOverpourCumulative()
        {
            switch (OverpourType)
            {
                case RecalulateType.Cumulative:
                    return true;
                case RecalulateType.NonCumulative:
                    return false;
                default:
                    return false;
            }
        }

        private void ApplyPourEntered(int index, decimal amount)
        {
            Ingredients[index].Poured = CalculatePour(index, amount);
            IncrementRecalculatedCount();
        }

        private void ApplyAssumedPours(int index)
        {
            // The loop runs from the row before the poured one down to row 0, so a poured index of
            // 0 or -1 changes nothing.
            for (var i = index - 1; i >= 0; i--)
            {               
                Ingredients[i].Poured = Ingredients[i].TonerGramWeight;
            }
        }

        private decimal CalculatePour(int index, decimal amount)
        {
            // On the first recalculation the stored Recalculated values are not yet filled by a
            // previous pass, so the first-pour formula is used instead.
            if (RecalculatedCount == 0)
            {
                return CalculateFirstPour(amount);
            }
            if(IsOverpourCumulative())
            {
                // Later cumulative pours compare the running total with the previous pass's
                // RecalculatedCumulative. For example, a reading of 26.0 against 24.0, with a
                // target of 8.0, gives 10.0.
                return amount - Ingredients[PouredIngredientIndex].RecalculatedCumulative + Ingredients[PouredIngredientIndex].TonerGramWeight;
            }
            // Later non-cumulative pours add the difference from the last recalculated amount. For
            // example, a target of 10, Recalculated of 1 and entered 3 give 12.
            return Ingredients[index].TonerGramWeight + (amount - Ingredients[index].Recalculated);
        }

        private decimal CalculateFirstPour(decimal amount)
        {
            if (IsOverpourCumulative())
            {
                // Turns a running total into this toner's own amount. For example, if the
                // cumulative target including this toner's 10.0 is 30.0 and 32.0 is entered, the
                // toner's pour is 12.0.
                return amount - Ingredients[PouredIngredientIndex].TonerGramWeightCumulative + Ingredients[PouredIngredientIndex].TonerGramWeight;
            }
                return amount;
        }

        private int ReturnIndexOfOverPouredToner(string tonerName)
        {
            for (var key = 0; key < Ingredients.Count; key++)
            {
                // The match ignores case through ToLower, and the first match wins. A null
                // tonerName or TonerName throws NullReferenceException.
                if (Ingredients[key].TonerName.ToLower() == tonerName.ToLower())
                {
                    return key;
                }
            }
            return -1;
        }

        private void UpdateTonerGramWeights(int pouredIngredientIndex, decimal amount)
        {
            // Read once, after the Poured values were set, so every row in the loop uses the same
            // maximum.
            var maxPercentOverUnder = MaxPercentOverUnder;

            for (var i = 0; i < Ingredients.Count; i++)
            {
                Ingredients[i].IsOverpourTypeCumulative = IsOverpourCumulative();
                Ingredients[i].Recalculated = Recalculated(Ingredients[i], maxPercentOverUnder);
                // AmountToAddForCumulative reads row i - 1, which this loop has already updated.
                Ingredients[i].RecalculatedCumulative = Math.Round(Ingredients[i].Recalculated + AmountToAddForCumulative(i, pouredIngredientIndex, amount),1);
                // Must run before the next line, because CalculateCumulativePours reads this new
                // TonerGramWeight.
                Ingredients[i].TonerGramWeight = Ingredients[i].Poured + Ingredients[i].Recalculated;
                Ingredients[i].TonerGramWeightCumulative = CalculateCumulativePours(i, pouredIngredientIndex, amount);
                Ingredients[i].RecalculatedCumDisplay = GetRecalculatedCumDisplay(i, pouredIngredientIndex);
                Ingredients[i].RecalculatedNonCumDisplay = GetRecalculatedNonCumDisplay(i, pouredIngredientIndex);
            }
        }

        private decimal AmountToAddForCumulative(int i, int pouredIngredientIndex, decimal amount)
        {
            if (i == 0)
            {
                return amount;
            }
            // Up to and including the poured row, the previous row's new RecalculatedCumulative is
            // used. After it, the previous row's new TonerGramWeightCumulative is used.
            if (i <= pouredIngredientIndex)
            {
                return Ingredients[i - 1].RecalculatedCumulative;
            }
            return Ingredients[i - 1].TonerGramWeightCumulative;
        }

        private string GetRecalculatedCumDisplay(int i, int pouredIngredientIndex)
        {
            if (i == pouredIngredientIndex)
            {
                // Only the poured row shows the lower-cased translated skip label next to its
                // cumulative figure.
                return String.Format("<span class=\"add\">{0} {1}</span>", LocalizedConstants.TranslatedSkipLabel.ToLower(), Ingredients[i].RecalculatedCumulative);
            }
            return String.Format("<span class=\"continue\">{0}</span>", Ingredients[i].RecalculatedCumulative);
        }

        private string GetRecalculatedNonCumDisplay(int i, int pouredIngredientIndex)
        {
            if (i == pouredIngredientIndex)
            { 
                return String.Format("<span class=\"overpoured\">{0}</span>", Math.Round(Ingredients[i].Recalculated, 1));               
            }
            // Both values are compared after rounding to one decimal, so 5.04 against 5.0 counts
            // as equal and falls through to the "continue" span.
            if (Math.Round(Ingredients[i].Recalculated, 1) != Math.Round(Ingredients[i].GramWeight, 1) &&
                i != pouredIngredientIndex)
            {
                return String.Format("<span class=\"add\">{0} {1}</span>", LocalizedConstants.TranslatedAddLabel.ToLower(), Math.Round(Ingredients[i].Recalculated, 1));
                      
            }
            return String.Format("<span class=\"continue\">{0}</span>", Math.Round(Ingredients[i].Recalculated, 1));
        }

        #endregion Methods
    }
}
