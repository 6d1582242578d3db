/*
 * Extends IngredientBase with the scale-side values for one recipe line: a target gram weight, a
 * sales number for the scale display, a Vhaps count and a density. The full constructor forwards
 * the shared values to the base and then sets the added ones.
 */
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using System;
using System.Runtime.Serialization;

namespace MITEVEX.LANNERO.Domain.Scale
{
    [DataContract]
    [Serializable]
    public class ScaleIngredient : IngredientBase
    {
        /// <summary>
        /// The base call takes its arguments in a different order from this list. Color name comes
        /// before quality ID, and the exempt VOC counts come before the nonvolatile counts. The
        /// last base argument is always 0.
        /// </summary>
        public ScaleIngredient(string ingredientRexNumber, string ingredientSalesNumber,
            string ingredientQualityID, string ingredientColorName, decimal gallonWeightInGrams, decimal nonCumulativeWeight,
            decimal targetGramWeight, int ingredientOrder, string ingredientSalesNumberForScaleDisplay,
            decimal leadPercentage,
            decimal cadmiumCount, decimal chromateCount, decimal vocCount, decimal nonVolatileMaterialCount,
            decimal nonVolatileVolumeCount, decimal vocLessExemptCount, decimal vocVolumeLessExempt, decimal vhapsCount)
            : base(ingredientRexNumber, ingredientSalesNumber, ingredientColorName, ingredientQualityID, 
            gallonWeightInGrams, nonCumulativeWeight, leadPercentage, cadmiumCount, chromateCount, vocCount, vocLessExemptCount,
            vocVolumeLessExempt, nonVolatileMaterialCount, nonVolatileVolumeCount, ingredientOrder, 0)
        {
            TargetGramWeight = targetGramWeight;
            // The ingredient order is already passed to the base constructor; this line assigns
            // the field again directly.
            _ingredientOrder = ingredientOrder;
            IngredientSalesNumberForScaleDisplay = ingredientSalesNumberForScaleDisplay;
            VhapsCount = vhapsCount;
        }

        /// <summary>
        /// Leaves every value, base and added alike, at its default.
        /// </summary>
        public ScaleIngredient(){}

        [DataMember]
        public decimal TargetGramWeight { get; set; }

        [DataMember]
        public string IngredientSalesNumberForScaleDisplay { get; set; }

        [DataMember]
        public decimal VhapsCount { get; set; }


        /// <summary>
        /// Neither constructor sets Density, so it stays 0 unless assigned.
        /// </summary>
        [DataMember]
        public decimal Density { get; set; }
    }
}
