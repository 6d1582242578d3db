/*
 * Represents one toner line of a recipe: its non-cumulative and cumulative gram weights, gallon
 * weight, regulatory values such as MIR and HAPS, and per-gallon prices in three currencies. Each
 * currency cost is derived on read as the weight's fraction of a gallon times the gallon price,
 * rounded to cents. A second group of members supports pouring on a scale: it holds the poured
 * amount, recalculated targets and their display text, and computes how far the pour missed.
 * Several properties alias the same stored weight, so writing any of them moves the others and the
 * derived costs.
 */
using System;
using MITEVEX.LANNERO.Domain.UnitSystem;

namespace MITEVEX.LANNERO.Domain.Formula.Recipe
{
    [Serializable]
    public class FormulaIngredient : IngredientBase, IRecalculateIngredient, IComparable, IEquatable<FormulaIngredient>, ICloneable
    {
        protected readonly decimal _haps;
        protected readonly bool _isHapsAvailable;
        protected readonly bool _isMirAvailable;
        protected readonly decimal _mir;
        private decimal _cost;

        /// <summary>
        /// Goes to a different base constructor with a final 0. MIR, HAPS, their flags, cumulative
        /// weight and all gallon prices stay zero or false.
        /// </summary>
        public FormulaIngredient(string ingredientRexNumber, string ingredientSalesNumber, string colorName, decimal gallonWeightInGrams)
            : base(ingredientRexNumber, ingredientSalesNumber, colorName, gallonWeightInGrams, 0)
        {
        }

        /// <summary>
        /// Chains to the 23-argument overload with an empty quality ID and zero exempt-less VOC
        /// volume, nonvolatile volume, cadmium and chromate counts. Its vocVolumeLessExemptCount
        /// fills the vocLessExemptCount slot.
        /// </summary>
        public FormulaIngredient(string ingredientRexNumber, string ingredientSalesNumber, string colorName, decimal gallonWeightInGrams, decimal leadPercentage, decimal vocCount, decimal vocVolumeLessExemptCount, decimal nonvolatileMaterialCount, bool isMirAvailable, decimal mir, bool isHapsAvailable, decimal haps, decimal cumulativeWeight, decimal nonCumulativeWeight, int ingredientOrder, decimal usCost, decimal canCost, decimal euCost)
            : this(ingredientRexNumber, ingredientSalesNumber, colorName, gallonWeightInGrams, leadPercentage, vocCount, vocVolumeLessExemptCount, nonvolatileMaterialCount, isMirAvailable, mir, isHapsAvailable, haps, cumulativeWeight, nonCumulativeWeight, ingredientOrder, usCost, canCost, euCost, string.Empty, 0, 0, 0, 0)
        {
        }

        /// <summary>
        /// Adds a custom ingredient ID of 0 and passes everything on to the full constructor.
        /// </summary>
        public FormulaIngredient(string ingredientRexNumber, string ingredientSalesNumber, string colorName, decimal gallonWeightInGrams, decimal leadPercentage, decimal vocCount, decimal vocLessExemptCount, decimal nonvolatileMaterialCount, bool isMirAvailable, decimal mir, bool isHapsAvailable, decimal haps, decimal cumulativeWeight, decimal nonCumulativeWeight, int ingredientOrder, decimal usCost, decimal canCost, decimal euCost, string ingredientQualityID, decimal vocLessExemptVolumeCount, decimal nonvolatileVolumeCount, decimal cadmiumCount, decimal chromateCount)
            : this(ingredientRexNumber, ingredientSalesNumber, colorName, gallonWeightInGrams, leadPercentage, vocCount, vocLessExemptCount, nonvolatileMaterialCount, isMirAvailable, mir, isHapsAvailable, haps, cumulativeWeight, nonCumulativeWeight, ingredientOrder, usCost, canCost, euCost, ingredientQualityID, vocLessExemptVolumeCount, nonvolatileVolumeCount, cadmiumCount, chromateCount, 0)
        {
        }

        /// <summary>
        /// The only constructor that sets MIR, HAPS and their availability flags; since these are
        /// readonly, they cannot change afterwards.
        /// </summary>
        public FormulaIngredient(string ingredientRexNumber, string ingredientSalesNumber, string colorName, decimal gallonWeightInGrams, decimal leadPercentage, decimal vocCount, decimal vocLessExemptCount, decimal nonvolatileMaterialCount, bool isMirAvailable, decimal mir, bool isHapsAvailable, decimal haps, decimal cumulativeWeight, decimal nonCumulativeWeight, int ingredientOrder, decimal usCost, decimal canCost, decimal euCost, string ingredientQualityID, decimal vocLessExemptVolumeCount, decimal nonvolatileVolumeCount, decimal cadmiumCount, decimal chromateCount, int customIngredientID)
            : base(ingredientRexNumber, ingredientSalesNumber, colorName, ingredientQualityID, gallonWeightInGrams, nonCumulativeWeight, leadPercentage, cadmiumCount, chromateCount, vocCount, vocLessExemptCount, vocLessExemptVolumeCount, nonvolatileMaterialCount, nonvolatileVolumeCount, ingredientOrder, customIngredientID)
        {
            _isMirAvailable = isMirAvailable;
            _mir = mir;
            _isHapsAvailable = isHapsAvailable;
            _haps = haps;
            CumulativeWeight = cumulativeWeight;
            UsGallonCost = usCost;
            CanadianGallonCost = canCost;
            EuGallonCost = euCost;
        }

        protected string CurrencyCode { get; set; }

        public decimal CumulativeWeight { get; set; }

        /// <summary>
        /// Despite the name, this is the fraction of a gallon that this line's weight represents,
        /// not a weight. For example, 378.5 g over a gallon weight of 3785 g gives 0.1. An empty
        /// ingredient (gallon weight 0) has no volume and gives 0, as do the three cost properties
        /// below.
        /// </summary>
        public decimal GallonWeightInGrams
        {
            get { return _gallonWeightInGrams > 0 ? _nonCumulativeWeight/_gallonWeightInGrams : 0; }
        }

        /// <summary>
        /// GramWeight, TonerGramWeight and Weight all read and write the same non-cumulative
        /// weight. TonerGramWeightCumulative is an alias of CumulativeWeight.
        /// </summary>
        public decimal GramWeight
        {
            get { return _nonCumulativeWeight; }
            set { _nonCumulativeWeight = value; }
        }

        public decimal Mir
        {
            get { return _mir; }
        }

        public decimal Haps
        {
            get { return _haps; }
        }

        public bool IsHapsAvailable
        {
            get { return _isHapsAvailable; }
        }

        public bool IsMirAvailable
        {
            get { return _isMirAvailable; }
        }

        /// <summary>
        /// Cost is stored separately and is not derived from the three currency costs below; it
        /// takes part in Equals.
        /// </summary>
        public decimal Cost
        {
            get { return _cost; }
            set { _cost = value; }
        }

        public decimal USCost
        {
            // For example, a fraction of 0.1 and a US gallon price of 25.55 gives 2.555, which
            // rounds away from zero to 2.56.
            get { return Math.Round(GallonWeightInGrams*UsGallonCost, 2, MidpointRounding.AwayFromZero); }
        }

        public decimal CanadianCost
        {
            get { return Math.Round(GallonWeightInGrams*CanadianGallonCost, 2, MidpointRounding.AwayFromZero); }
        }

        public decimal EUCost
        {
            get { return Math.Round(GallonWeightInGrams*EuGallonCost, 2, MidpointRounding.AwayFromZero); }
        }

        /// <summary>
        /// MemberwiseClone copies every field shallowly, base ones included, so scale values such
        /// as Poured and the display strings are copied too.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public int CompareTo(object obj)
        {
            // Orders lines by IngredientOrder. obj must be a non-null IngredientBase, since the
            // cast is not checked first.
            return _ingredientOrder.CompareTo(((IngredientBase) obj).IngredientOrder);
        }

        public bool Equals(FormulaIngredient other)
        {
            // Two lines are equal when sales number, colour name, Cost, both weights and
            // ingredient order match. Gallon weight, rex number, MIR and HAPS are not compared.
            return _ingredientSalesNumber == other._ingredientSalesNumber && _ingredientColorName == other._ingredientColorName && _ingredientColorName == other._ingredientColorName && Cost == other.Cost && CumulativeWeight == other.CumulativeWeight && _nonCumulativeWeight == other._nonCumulativeWeight && _ingredientOrder == other._ingredientOrder;
        }

        public string TonerName
        {
            get { return Name; }
        }

        public decimal TonerGramWeight
        {
            get { return GramWeight; }
            set { GramWeight = value; }
        }

        public decimal TonerGramWeightCumulative
        {
            get { return CumulativeWeight; }
            set { CumulativeWeight = value; }
        }

        public decimal Poured { get; set; }

        public decimal Recalculated { get; set; }

        public decimal RecalculatedCumulative { get; set; }

        public string RecalculatedDisplay
        {
            // Picks the cumulative or non-cumulative text by IsOverpourTypeCumulative; callers set
            // both strings, and nothing here computes them.
            get { return IsOverpourTypeCumulative ? RecalculatedCumDisplay : RecalculatedNonCumDisplay; }
        }

        public string RecalculatedCumDisplay { get; set; }

        public string RecalculatedNonCumDisplay { get; set; }

        public decimal PercentOverUnder()
        {
            // Returns the miss as a fraction of the target, not a percentage. A 50 g target poured
            // to 55 g gives 5/50 = 0.1; poured to 45 g it gives -0.1. A target of zero or less
            // returns 0 instead of dividing by zero.
            if (TonerGramWeight <= 0)
            {
                return 0;
            }

            return OverUnder()/TonerGramWeight;
        }

        public decimal GalGramWeight
        {
            // Returns the stored gallon weight itself, whereas GallonWeightInGrams returns a
            // fraction.
            get { return _gallonWeightInGrams; }
        }


        public bool IsOverpourTypeCumulative { get; set; }

        private decimal OverUnder()
        {
            // A pour of zero or less counts as no miss rather than a full under-pour.
            if (Poured <= 0)
            {
                return 0;
            }

            return Poured - TonerGramWeight;
        }

        public decimal Weight
        {
            get { return GramWeight; }
            set { GramWeight = value; }
        }

        public string UnitOfAmount { get; set; }

        public decimal Density { get; set; }

        public UnitOfDensity UnitOfDensity
        {
            // Always pounds per gallon, whatever value Density holds.
            get { return UnitOfDensity.PoundsPerGallon; }
        }
    }
}
