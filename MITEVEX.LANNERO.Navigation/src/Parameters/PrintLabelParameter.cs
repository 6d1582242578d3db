using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for the Print Label
    /// </summary>
    [Serializable]
    public class PrintLabelParameter : SearchParameters
    {
        #region Properties

        /// <summary>
        /// Gets/Sets the value for BrandId.
        /// </summary>
        public string BrandId { get; set; }

        /// <summary>
        /// Gets/Sets the value for UFN.
        /// </summary>
        public string Ufn { get; set; }

        /// <summary>
        /// Gets/Sets the value for SalesNumber.
        /// </summary>
        public string SalesNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for AlternateNumber.
        /// </summary>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Gets/Sets the value for RatioId.
        /// </summary>
        public int RatioId { get; set; }

        /// <summary>
        /// Gets/Sets the value for UomId.
        /// </summary>
        public string UomId { get; set; }

        /// <summary>
        /// Gets/Sets the value for Quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Gets/Sets the value for IsCustomFormula.
        /// </summary>
        public bool IsCustomFormula { get; set; }

        /// <summary>
        /// Gets/Sets the value for IsUndercoatClearCoat.
        /// </summary>
        public bool IsUndercoatClearCoat { get; set; }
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
        /// Gets/Sets the value for VehiclePartId.
        /// </summary>
        public string VehiclePartId { get; set; }

        /// <summary>
        /// Gets/Sets the value for ModelCode.
        /// </summary>
        public string ModelCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for ColorName.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets/Sets the value for CustomUsageId.
        /// </summary>
        public int CustomUsageId { get; set; }

        /// <summary>
        /// Gets/Sets the value for VehiclePartName.
        /// </summary>
        public string VehiclePartName { get; set; }

        /// <summary>
        /// Gets/Sets the value for BeginYear.
        /// </summary>
        public string BeginYear { get; set; }
       
        /// <summary>
        /// Gets/Sets the value for EndYear.
        /// </summary>
        public string EndYear { get; set; }

        /// <summary>
        /// Competitor Number.
        /// </summary>
        public string CompetitorNumber { get; set; }

        /// <summary>
        /// Supplier Code.
        /// </summary>
        public string SupplierCode { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PrintLabelParameter() { }

        /// <summary>
        /// Initializing the Print Label Parameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>
        /// <param name="brandId">Gets/Sets the value for BrandId property.</param>
        /// <param name="ufn">Gets/Sets the value for UFN property.</param>
        /// <param name="salesNumber">Gets/Sets the value for SalesNumber property.</param>
        /// <param name="alternateNumber">Gets/Sets the value for AlternateNumber property.</param>
        /// <param name="ratioId">Gets/Sets the value for RatioId property.</param>
        /// <param name="uomId">Gets/Sets the value for UomId property.</param>
        /// <param name="quantity">Gets/Sets the value for Quantity property.</param>
        /// <param name="isCustomFormula">Gets/Sets the value for IsCustomFormula property.</param>
        /// <param name="isUnderCoatClearCoat">Gets/Sets the value for IsUndercoatClearcoat property.</param>
        public PrintLabelParameter(SearchType searchType, string brandId, string ufn, string salesNumber, string alternateNumber, int ratioId, string uomId, decimal quantity, bool isCustomFormula, bool isUnderCoatClearCoat, string vehiclePartId, string modelCode)
            : base(searchType)
        {
            // Twelve positional arguments, several of them strings next to each other (brandId,
            // ufn, salesNumber, alternateNumber), so a call with swapped arguments still compiles.
            // Check the argument order at each call site.
            BrandId = brandId;
            Ufn = ufn;
            SalesNumber = salesNumber;
            AlternateNumber = alternateNumber;
            // RatioId, UomId and Quantity together describe the amount that goes on the label. The
            // class has no check that they are consistent.
            RatioId = ratioId;
            UomId = uomId;
            Quantity = quantity;
            // Both custom and undercoat/clearcoat flags are stored as given, and the class does
            // not stop both from being true.
            IsCustomFormula = isCustomFormula;
            IsUndercoatClearCoat = isUnderCoatClearCoat;
            // DivisionCode, AccentCode, ExteriorCode, ColorName, CustomUsageId, VehiclePartName,
            // BeginYear, EndYear, CompetitorNumber and SupplierCode are not set here and keep
            // their defaults unless assigned afterwards.
            VehiclePartId = vehiclePartId;
            ModelCode = modelCode;
        }
        
        #endregion
    }
}
