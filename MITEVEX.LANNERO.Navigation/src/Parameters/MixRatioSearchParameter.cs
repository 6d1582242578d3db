using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for the Mix Ratio Search
    /// </summary>
    [Serializable]
    public class MixRatioSearchParameter : SearchParameters
    {
        /// <summary>
        /// Gets/Sets the value for FormulaType property.
        /// </summary>
        [SerializeAsInt32]
        public FormulaType FormulaType { get; set; }
        /// <summary>
        /// Gets/Sets the value for brand id.
        /// </summary>
        public string BrandId { get; set; }

        /// <summary>
        /// Gets/Sets the category.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Gets/Sets the product.
        /// </summary>
        public string Product { get; set; }

        /// <summary>
        /// Gets/Sets the value for IsColor.
        /// </summary>
        public bool IsColor { get; set; }

        /// <summary>
        /// Gets/Sets the value for ratioId.
        /// </summary>
        public int RatioId { get; set; }

        /// <summary>
        /// Gets/Sets the value for SetDefaultMixRatio.
        /// </summary>
        public bool SetDefaultMixRatio { get; set; }

        /// <summary>
        /// Gets/Sets the value for SalesNumber.
        /// </summary>
        public string SalesNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for UFN.
        /// </summary>
        public string Ufn { get; set; }

        /// <summary>
        /// Gets/Sets the value for QualityCode.
        /// </summary>
        public string QualityCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for AlternateNumber.
        /// </summary>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for FormulaNumber.
        /// </summary>
        public string FormulaNumber { get; set; }
        /// <summary>
        /// Gets/Sets the value for ModelCode.
        /// </summary>
        public string ModelCode { get; set; }


        /// <summary>
        /// Gets/Sets the value for DivisionCode.
        /// </summary>
        public string DivisionCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for AccentCode.
        /// </summary>
        public string AccentCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for ExteriorCode.
        /// </summary>
        public string ExteriorCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for OrphanedAccent.
        /// </summary>
        public bool OrphanedAccent { get; set; }

        /// <summary>
        /// Gets/Sets the value for VehiclePartId.
        /// </summary>
        public string VehiclePartId { get; set; }

        /// <summary>
        /// Gets/Sets the value for SpectralAlternateForDisplay.
        /// </summary>
        public string SpectralAlternateForDisplay { get; set; }

        /// <summary>
        /// Gets/Sets the value for MeasurementId.
        /// </summary>
        public int MeasurementId { get; set; }

        /// <summary>
        /// Gets/Sets the value for IsTuTone.
        /// </summary>
        public bool IsTuTone { get; set; }

        /// <summary>
        /// Gets/Sets the value for TuToneFirstExteriorCode.
        /// </summary>
        public string TuToneFirstExteriorCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for TuToneSecondExteriorCode.
        /// </summary>
        public string TuToneSecondExteriorCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for TuToneFirstFormulaNumber.
        /// </summary>
        public string TuToneFirstFormulaNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for TuToneSecondFormulaNumber.
        /// </summary>
        public string TuToneSecondFormulaNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for TuToneOrder.Each formula in
        /// tutone color should have a order. This is required if
        /// user navigates to ufn or alternate.
        /// </summary>
        public int TuToneOrder { get; set; }

        /// <summary>
        /// Gets/Sets the  value for OEM Color code.
        /// </summary>
        public string SearchColorCode { get; set; }
        
        /// <summary>
        /// Gets/Sets the  value for supplier code.
        /// </summary>
        public string SupplierCode { get; set; }

        /// <summary>
        /// Gets/Sets the  value for competitor number.
        /// </summary>
        public string CompetitorNumber { get; set; }

        /// <summary>
        /// Gets/Sets the color name.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets/Sets the  value for fleetcode.
        /// </summary>
        public string FleetCode { get; set; }

        /// <summary>
        /// Gets/Sets RO Number.
        /// </summary>
        public string RONumber { get; set; }

        /// <summary>
        /// Gets/Sets Application layer ID for color set.
        /// </summary>
        public string ApplicationLayerId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public MixRatioSearchParameter() { }

        /// <summary>
        /// Intializing the Mix Ratio Parameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>
        /// <param name="brandId">Gets/Sets the value for BrandId property.</param>
        /// <param name="category">Gets/Sets the value for Category property.</param>
        /// <param name="product">Gets/Sets the value for Product property.</param>        
        /// <param name="ratioId">Gets/Sets the value for RatioId property.</param>       
        /// <param name="setDefaultMixRatio">Gets/Sets the value for SetDefaultMixRatio property.</param>        
        public MixRatioSearchParameter(SearchType searchType, string brandId, string category, string product,
            int ratioId, bool setDefaultMixRatio, bool isColor, FormulaType formulaType, string salesNumber, string ufn,
            string qualityCode, string alternateNumber, int measurementId)
            : base(searchType)
        {
            // Every argument except formulaNumber is copied straight to its property. The longer
            // overload chains here first and then sets FormulaNumber itself.
            BrandId = brandId;
            Category = category;
            Product = product;
            // IsColor is taken in a different order from the parameter list. Assignments are
            // independent, so the order of these lines has no effect.
            IsColor = isColor;
            RatioId = ratioId;
            SetDefaultMixRatio = setDefaultMixRatio;
            // FormulaType is serialized as Int32 on this class, which matches MixOnScaleParameter.
            FormulaType = formulaType;
            SalesNumber = salesNumber;
            Ufn = ufn;
            QualityCode = qualityCode;
            AlternateNumber = alternateNumber;
            // MeasurementId is 0 unless a spectral measurement is passed. The vehicle, tu-tone and
            // supplier fields are not set by either constructor and must be assigned through their
            // setters.
            MeasurementId = measurementId;
        }

        /// <summary>
        /// Intializing the Mix Ratio Parameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>
        /// <param name="brandId">Gets/Sets the value for BrandId property.</param>
        /// <param name="category">Gets/Sets the value for Category property.</param>
        /// <param name="product">Gets/Sets the value for Product property.</param>        
        /// <param name="ratioId">Gets/Sets the value for RatioId property.</param>       
        /// <param name="setDefaultMixRatio">Gets/Sets the value for SetDefaultMixRatio property.</param>
        /// <param name="formulaNumber">Gets and sets the formula number.</param>
        public MixRatioSearchParameter(SearchType searchType, string brandId, string category, string product,
            int ratioId, bool setDefaultMixRatio, bool isColor, FormulaType formulaType, string salesNumber, string ufn,
            string qualityCode, string alternateNumber, string formulaNumber, int measurementId)
            : this(searchType, brandId, category, product, ratioId, setDefaultMixRatio, isColor, formulaType, salesNumber, ufn,
            qualityCode, alternateNumber, measurementId)
        {
            // The chained constructor has already run, so only the formula number is left to add.
            this.FormulaNumber = formulaNumber;
        }
    }
   
}
