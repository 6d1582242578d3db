/*
 * Defines an empty Ingredient class and the abstract IngredientBase, which holds one ingredient's
 * identifiers, gallon weight, non-cumulative weight, composition counts, order and optional costs.
 * The short constructor chains to the full one with an empty quality ID and zero for every
 * composition figure, the order and the custom ID. Most fields are readonly, so only the
 * non-cumulative weight, the order and the three gallon costs can change after construction.
 * Derived classes read the protected fields directly.
 */
using System;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Formula.Recipe
{
    /// <summary>
    /// Has no members beyond its empty constructor.
    /// </summary>
    public class Ingredient
    {
        public Ingredient()
        {
        }
    }

    [Serializable]
    public abstract class IngredientBase
    {
        protected readonly string _ingredientRexNumber;
        protected readonly string _ingredientSalesNumber;
        protected readonly string _ingredientColorName;
        private readonly string _ingredientQualityId;
        protected readonly decimal _gallonWeightInGrams;
        /// <summary>
        /// Not readonly: the NonCumulativeWeight setter replaces it, and the stored value keeps its
        /// full precision.
        /// </summary>
        protected decimal _nonCumulativeWeight;
        protected readonly decimal _leadPercentage;
        protected readonly decimal _vocCount;
        protected readonly decimal _vocLessExemptCount;
        protected readonly decimal _nonvolatileMaterialCount;
        private readonly decimal _nonvolatileVolumeCount;
        private readonly decimal _vocVolumeLessExemptCount;
        private readonly decimal _cadmiumCount;
        private readonly decimal _chromateCount;
        protected int _ingredientOrder;
        private readonly int _customIngredientId;

        /// <summary>
        /// Example: a call with only these five values yields LeadPercentage, VocCount,
        /// NonvolatileMaterialCount and the other counts all 0, IngredientQualityId as an empty
        /// string and CustomIngredientId as 0.
        /// </summary>
        protected IngredientBase(string ingredientRexNumber, string ingredientSalesNumber, string ingredientColorName, decimal gallonWeightInGrams, decimal nonCumulativeWeight) : this(ingredientRexNumber, ingredientSalesNumber, ingredientColorName, "", gallonWeightInGrams, nonCumulativeWeight, 0M, 0M, 0M, 0M, 0M, 0, 0, 0M, 0, 0)
        {
        }

        /// <summary>
        /// Parameter order differs from field order: cadmium and chromate follow lead, and
        /// vocVolumeLessExempt comes before the nonvolatile counts, so positional callers must
        /// follow this list, not the field declarations.
        /// </summary>
        protected IngredientBase(string ingredientRexNumber, string ingredientSalesNumber, string ingredientColorName, string ingredientQualityId, decimal gallonWeightInGrams, decimal nonCumulativeWeight, decimal leadPercentage, decimal cadmiumCount, decimal chromateCount, decimal vocCount, decimal vocLessExemptCount, decimal vocVolumeLessExempt, decimal nonvolatileMaterialCount, decimal nonvolatileVolumeCount, int ingredientOrder, int customIngredientId)
        {
            _ingredientRexNumber = ingredientRexNumber;
            _ingredientSalesNumber = ingredientSalesNumber;
            _ingredientColorName = ingredientColorName;
            _ingredientQualityId = ingredientQualityId;
            _gallonWeightInGrams = gallonWeightInGrams;
            _nonCumulativeWeight = nonCumulativeWeight;
            _leadPercentage = leadPercentage;
            _vocCount = vocCount;
            _vocLessExemptCount = vocLessExemptCount;
            _vocVolumeLessExemptCount = vocVolumeLessExempt;
            _nonvolatileMaterialCount = nonvolatileMaterialCount;
            _nonvolatileVolumeCount = nonvolatileVolumeCount;
            _cadmiumCount = cadmiumCount;
            _chromateCount = chromateCount;
            _ingredientOrder = ingredientOrder;
            _customIngredientId = customIngredientId;
        }

        /// <summary>
        /// Leaves every field at its default, null strings and zero numbers; readonly fields cannot
        /// be filled later, so only the order, non-cumulative weight and costs can be set on such
        /// an instance.
        /// </summary>
        protected IngredientBase()
        {
        }

        /// <summary>
        /// Id and IngredientRexNumber return the same field, as do Name and IngredientSalesNumber.
        /// </summary>
        public string Id
        {
            get { return _ingredientRexNumber; }
        }

        public string Name
        {
            get { return _ingredientSalesNumber; }
        }

        /// <summary>
        /// stores the ingredient Rexnumber
        /// </summary>
        public string IngredientRexNumber => _ingredientRexNumber;

        /// <summary>
        /// stores the ingredient SalesNumber
        /// </summary>
        public string IngredientSalesNumber => _ingredientSalesNumber;

        public string IngredientQualityId
        {
            get { return _ingredientQualityId; }
        }

        public string ColorName
        {
            get { return _ingredientColorName; }
        }

        public int IngredientOrder
        {
            get { return _ingredientOrder; }
            set { _ingredientOrder = value; }
        }

        public decimal GallonWeightInGrams
        {
            get { return _gallonWeightInGrams; }
        }

        /// <summary>
        /// Reads round to one decimal, midpoint away from zero, while writes keep the exact value;
        /// after setting 12.35 it reads 12.4, after 12.34 it reads 12.3. Any calculation using this
        /// getter sees the rounded figure.
        /// </summary>
        public decimal NonCumulativeWeight
        {
            get { return Math.Round(_nonCumulativeWeight, 1, MidpointRounding.AwayFromZero); }
            set { _nonCumulativeWeight = value; }
        }

        public decimal VocCount
        {
            get { return _vocCount; }
        }

        public decimal NonvolatileMaterialCount
        {
            get { return _nonvolatileMaterialCount; }
        }

        public decimal LeadPercentage
        {
            get { return _leadPercentage; }
        }

        public decimal VocLessExemptCount
        {
            get { return _vocLessExemptCount; }
        }

        public decimal NonvolatileVolumeCount
        {
            get { return _nonvolatileVolumeCount; }
        }

        public decimal VocVolumeLessExemptCount
        {
            get { return _vocVolumeLessExemptCount; }
        }

        public decimal CadmiumCount
        {
            get { return _cadmiumCount; }
        }

        public decimal ChromateCount
        {
            get { return _chromateCount; }
        }


        /// <summary>
        /// stores the ingredient SalesNumber and ColorName
        /// </summary>
        public string NameColorName => $"{_ingredientSalesNumber} - {_ingredientColorName}".Trim();

        /// <summary>
        /// 0 when built through the short or parameterless constructor.
        /// </summary>
        public int CustomIngredientId => _customIngredientId;

        /// <summary>
        /// No constructor sets the three costs, so each reads 0 until assigned.
        /// </summary>
        public decimal UsGallonCost { get; set; }
        public decimal CanadianGallonCost { get; set; }
        public decimal EuGallonCost { get; set; }
    }
}
