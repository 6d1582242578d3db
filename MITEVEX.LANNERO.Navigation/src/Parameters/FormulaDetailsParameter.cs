using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Keys;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to formula details actions.
    /// </summary>
    [Serializable]
    public class FormulaDetailsParameter : SearchParameters
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaDetailsParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="alternateNumber">The alternate number.</param>
        /// <param name="ufn">The ufn.</param>
        /// <param name="salesNumber">The sales number.</param>
        /// <param name="uomId">The uom id.</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="ratioId">The ratio id.</param>
        public FormulaDetailsParameter(SearchType searchType, string brandId, string qualityCode, string alternateNumber, string ufn, string salesNumber
            , bool isCustomFormula, string uomId, decimal quantity, int ratioId)
            : base(searchType)
        {
            // The vehicle part and tu-tone fields stay null or false with this overload.
            BrandID = brandId;
            QualityCode = qualityCode;
            AlternateNumber = alternateNumber;
            Ufn = ufn;
            SalesNumber = salesNumber;
            IsCustomFormula = isCustomFormula;
            UomId = uomId;
            Quantity = quantity;
            RatioId = ratioId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaDetailsParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="alternateNumber">The alternate number.</param>
        /// <param name="ufn">The ufn.</param>
        /// <param name="salesNumber">The sales number.</param>
        /// <param name="isCustomFormula">if set to <c>true</c> [is custom formula].</param>
        /// <param name="uomId">The uom id.</param>
        /// <param name="quantity">The quantity.</param>
        /// <param name="ratioId">The ratio id.</param>
        /// <param name="formulaNumber">The formula number.</param>
        public FormulaDetailsParameter(SearchType searchType, string brandId, string qualityCode, string alternateNumber, string ufn, string salesNumber
            , bool isCustomFormula, string uomId, decimal quantity, int ratioId, string formulaNumber)
            : this(searchType, brandId, qualityCode, alternateNumber, ufn, salesNumber, isCustomFormula, uomId, quantity, ratioId)
        {
            // Chains to the ten-argument constructor, then adds only FormulaNumber.
            FormulaNumber = formulaNumber;
        }

        /// <summary>
        /// This overload leaves UomId, Quantity and RatioId unset, so IsEmpty depends only on the
        /// string fields here.
        /// </summary>
        public FormulaDetailsParameter(SearchType searchType, string brandId, string qualityCode, string alternateNumber, string ufn, string salesNumber
            , bool isCustomFormula, string exteriorCode, string divisionCode, string modelCode
            , string accentCode, bool orphanedAccent, string rexNumber, string vehiclePartId)
            : base(searchType)
        {
            BrandID = brandId;
            QualityCode = qualityCode;
            AlternateNumber = alternateNumber;
            Ufn = ufn;
            SalesNumber = salesNumber;
            IsCustomFormula = isCustomFormula;
            ExteriorCode = exteriorCode;
            DivisionCode = divisionCode;
            ModelCode = modelCode;
            AccentCode = accentCode;
            OrphanedAccent = orphanedAccent;
            RexNumber = rexNumber;
            VehiclePartId = vehiclePartId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaDetailsParameter"/> class.
        /// </summary>
        public FormulaDetailsParameter() { }
        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the brand id.
        /// </summary>
        /// <value>
        /// The brand id.
        /// </value>
        public string BrandID { get; set; }

        /// <summary>
        /// Gets or sets the quality code.
        /// </summary>
        /// <value>
        /// The quality code.
        /// </value>
        public string QualityCode { get; set; }

        /// <summary>
        /// Gets or sets the alternate number.
        /// </summary>
        /// <value>
        /// The alternate number.
        /// </value>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Gets or sets the ufn.
        /// </summary>
        /// <value>
        /// The ufn.
        /// </value>
        public string Ufn { get; set; }

        /// <summary>
        /// Gets or sets the sales number.
        /// </summary>
        /// <value>
        /// The sales number.
        /// </value>
        public string SalesNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom formula.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is custom formula; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomFormula { get; set; }

        /// <summary>
        /// Gets or sets the uom id.
        /// </summary>
        /// <value>
        /// The uom id.
        /// </value>
        public string UomId { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>
        /// The quantity.
        /// </value>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets or sets the ratio id.
        /// </summary>
        /// <value>
        /// The ratio id.
        /// </value>
        public int RatioId { get; set; }

        /// <summary>
        /// The properties from here on have no doc comments; all are public and so go into the
        /// query string.
        /// </summary>
        public string AccentCode { get; set; }
        
        public string ExteriorCode { get; set; }
        
        public string RexNumber { get; set; }
        
        public string ModelCode { get; set; }

        public string ModelName { get; set; }

        public string DivisionCode { get; set; }

        public bool OrphanedAccent { get; set; }

        public string VehiclePartId { get; set; }

        public string VehiclePartName { get; set; }

        public string Category { get; set; }

        public string Product { get; set; }

        public string FleetCode { get; set; }

        public string ColorCode { get; set; }

        public string SupplierCode { get; set; }

        public string CompetitorNumber { get; set; }

        public string FormulaNumber { get; set; }

        public bool IsPaintOnly { get; set; }

        public string ApplicationLayerId { get; set; }

        public bool IsUndercoatClearcoat { get; set; }

        public string SpectralAlternateForDisplay { get; set; }

        public int MeasurementId { get; set; }

        /// <summary>
        /// True only when all the listed identity fields are unset. AlternateNumber, FormulaNumber
        /// and FormulaRecipeParam are ignored, so a recipe-only or formula-number-only instance
        /// counts as empty. Example: only AlternateNumber = "A1" gives true.
        /// </summary>
        public bool IsEmpty()
        {
            return (string.IsNullOrEmpty(BrandID) &&
                string.IsNullOrEmpty(QualityCode) &&
                string.IsNullOrEmpty(Ufn) &&
                string.IsNullOrEmpty(SalesNumber) &&
                string.IsNullOrEmpty(UomId) &&
                this.Quantity == 0 &&
                this.RatioId == 0);
        }

        public bool HasVehiclePartsFieldsInitialized()
        {
            // A failed TryParse leaves 0, so non-numeric or missing codes count as not
            // initialised.
            int modelCodeNumber;
            int.TryParse(ModelCode, out modelCodeNumber);

            int divisionCodeNumber;
            int.TryParse(DivisionCode, out divisionCodeNumber);

            // Requires accent, exterior and rex to be empty and both model and division codes to
            // parse as positive integers. Example: ModelCode "12" with DivisionCode "3" and the
            // rest empty gives true; ModelCode "abc" gives false.
            return (string.IsNullOrEmpty(this.AccentCode)
                && string.IsNullOrEmpty(this.ExteriorCode)
                && string.IsNullOrEmpty(this.RexNumber)
                && modelCodeNumber > 0
                && divisionCodeNumber > 0);
        }

        /// <summary>
        /// Custom Constructor for Search By UFN COLORCHIP PAGE
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="brandId"></param>
        /// <param name="qualityCode"></param>
        /// <param name="alternateNumber"></param>
        /// <param name="ufn"></param>
        /// <param name="salesNumber"></param>
        public FormulaDetailsParameter(SearchType searchType, string brandId, string qualityCode, string alternateNumber, string ufn, string salesNumber, string spectralAlternateForDisplay, int measurementId)
            : base(searchType)
        {
            // Used for the colour chip path; UomId, Quantity and RatioId stay at their defaults.
            BrandID = brandId;
            QualityCode = qualityCode;
            AlternateNumber = alternateNumber;
            Ufn = ufn;
            SalesNumber = salesNumber;
            SpectralAlternateForDisplay = spectralAlternateForDisplay;
            MeasurementId = measurementId;
        }

        // Tu-Tone Stuff
        public bool IsTuTone { get; set; }
        /// <summary>
        /// These tu-tone values are set only by assignment after construction.
        /// </summary>
        public string TuToneFirstExteriorCode { get; set; }
        public string TuToneSecondExteriorCode { get; set; }
        public string TuToneFirstFormulaNumber { get; set; }
        public string TuToneSecondFormulaNumber { get; set; }
        public int TuToneOrder { get; set; }

        /// <summary>
        /// Custom Constructor (ON THE FLY FORMULA CREATION USING RECIPE - PAINT CATALOG)
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="formulaRecipe"></param>
        public FormulaDetailsParameter(SearchType searchType, List<FormulaIngredient> formulaRecipe)
            : base(searchType)
        {
            // The list reference is stored as passed, so later changes to the caller's list show
            // here.
            FormulaRecipeParam = formulaRecipe;
        }

        // FORMULA RECIPE
        public List<FormulaIngredient> FormulaRecipeParam { get; set; }

        // The selected color on the fleet formula color chip page - "Partial Match" colors for example
        public string SearchColorCode { get; set; }

        // User selected color name on color chip page

        public string ColorName { get; set; }

        // Set default ratio. If true, recipe will not be junked out for display purposes.
        public bool SetDefaultRatio { get; set; }

        // RO Number
        public string RONumber { get; set; }

        /// <summary>
        /// Usage key object
        /// </summary>
        public UsageKey UsageKeyVal { get; set; }

        /// <summary>
        /// MemberwiseClone copies field values, so the copy shares the FormulaRecipeParam list and
        /// the UsageKeyVal object with the original.
        /// </summary>
        public FormulaDetailsParameter ShallowCopy()
        {
            // Changes to a reference member, such as adding an ingredient, show in both instances;
            // reassigning a property on one does not.
            return (FormulaDetailsParameter)this.MemberwiseClone();
        }

        /// <summary>
        /// One number is written to CompetitorNumber, Ufn and FormulaNumber, so pages that read any
        /// of the three see the same value.
        /// </summary>
        public FormulaDetailsParameter(SearchType searchType, string supplierCode, string formulaNumber)
            : base(searchType)
        {
            SupplierCode = supplierCode;
            CompetitorNumber = formulaNumber;
            Ufn = formulaNumber;
            FormulaNumber = formulaNumber;
        }

        /// <summary>
        /// Set by the long constructor below or by assignment.
        /// </summary>
        public string ManufacturerId { get; set; }

        public string ManufacturerName { get; set; }

        public string BeginYear { get; set; }

        public string EndYear { get; set; }

        public string VinCode { get; set; }

        public int CustomUsageId { get; set; }

        /// <summary>
        /// Fields not listed, such as QualityCode, UomId, Quantity and RatioId, stay at their
        /// defaults.
        /// </summary>
        public FormulaDetailsParameter(SearchType searchType
                                        , string brandId
                                        , string supplierCode
                                        , string alternateNumber
                                        , string ufn
                                        , string formulaNumber
                                        , string competitorNumber
                                        , string salesNumber
                                        , string roNumber
                                        , string divisionCode
                                        , bool isCustomFormula
                                        , string accentCode
                                        , string exteriorCode
                                        , string manufacturerName
                                        , string modelCode
                                        , string modelName
                                        , string colorName
                                        , string beginYear
                                        , string endYear
                                        , string vinCode
                                        , string vehiclePartId
                                        , string vehiclePartName
                                        , int customUsageId)
            : base(searchType)
        {
            // Arguments map one to one onto properties; keep the argument order in step with
            // callers, since many are adjacent strings.
            BrandID = brandId;
            SupplierCode = supplierCode;
            AlternateNumber = alternateNumber;
            Ufn = ufn;
            FormulaNumber = formulaNumber;
            CompetitorNumber = competitorNumber;
            SalesNumber = salesNumber;
            RONumber = roNumber;
            DivisionCode = divisionCode;
            IsCustomFormula = isCustomFormula;
            AccentCode = accentCode;
            ExteriorCode = exteriorCode;
            ManufacturerName = manufacturerName;
            ModelCode = modelCode;
            ModelName = modelName;
            ColorName = colorName;
            BeginYear = beginYear;
            EndYear = endYear;
            VinCode = vinCode;
            VehiclePartId = vehiclePartId;
            VehiclePartName = vehiclePartName;
            CustomUsageId = customUsageId;
        }

        #endregion
    }
}
