using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for the Quality Search for Vehicles
    /// </summary>
    [Serializable]
    public class VehicleQualitySearchParameters : QualitySearchParameter
    {
        #region Constructors
        /// <summary>
        /// Leaves every property at its default value.
        /// </summary>
        public VehicleQualitySearchParameters()
        {
        }

        /// <summary>
        /// Unlike VehicleAlternateParameters, modelCode is copied even when it is "0".
        /// </summary>
        public VehicleQualitySearchParameters(SearchType searchType, string divisionCode, string modelCode, string exteriorCode, string accentCode, string vehiclePartID, string salesNumberWithCostSuffix, bool orphanedAccent)
            : base(searchType)
        {
            DivisionCode = divisionCode;
            ModelCode = modelCode;
            ExteriorCode = exteriorCode;
            AccentCode = accentCode;
            VehiclePartID = vehiclePartID;
            OrphanedAccent = orphanedAccent;
            // The tu-tone fields, SearchColorCode, ColorName and RONumber are not set here and
            // must be assigned separately.
            SalesNumberWithCostSuffix = salesNumberWithCostSuffix;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sales number with a cost suffix attached. This class does not split the two apart.
        /// </summary>
        public string SalesNumberWithCostSuffix { get; set; }
        /// <summary>
        /// Gets/Sets the value for DivisionCode.
        /// </summary>
        public string DivisionCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for ModelCode.
        /// </summary>
        public string ModelCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for ExteriorCode.
        /// </summary>
        public string ExteriorCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for AccentCode.
        /// </summary>
        public string AccentCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for VehiclePartID.
        /// </summary>
        public string VehiclePartID { get; set; }

        /// <summary>
        /// Gets/Sets the value for OrphanedAccent.
        /// </summary>
        public bool OrphanedAccent { get; set; }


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
        /// Gets/Sets the value for ColorName.
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets/Sets RO Number.
        /// </summary>
        public string RONumber { get; set; }

        #endregion
    }
}
