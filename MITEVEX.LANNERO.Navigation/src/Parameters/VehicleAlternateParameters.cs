using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters for the Alternate Search
    /// </summary>
    [Serializable]
    public class VehicleAlternateParameters : AlternateParameters
    {
        #region Properties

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
        /// Gets/Sets RO Number.
        /// </summary>
        public string RONumber { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public VehicleAlternateParameters() { }

        /// <summary>
        /// Initializing the Vehicle Alterntate Parameters.
        /// </summary>
        /// <param name="searchType"></param>
        /// <param name="brandID"></param>
        /// <param name="qualityCode"></param>
        public VehicleAlternateParameters(
            SearchType searchType,
            string brandID,
            string qualityCode,
            string divisionCode,
            string modelCode,
            string exteriorCode,
            string accentCode,
            string vehiclePartID,
            bool orphanedAccent,
            bool isTuTone,
            string tuToneFirstExteriorCode,
            string tuToneSecondExteriorCode,
            int tuToneOrder,
            string searchColorCode
            )
            : base(searchType, brandID, qualityCode)
        {
            // brandID and qualityCode are passed to AlternateParameters before this body runs.
            DivisionCode = divisionCode;
            // A model code of "0" is not copied, so ModelCode stays null. Any other value,
            // including null or empty, is copied as given.
            if (modelCode != "0")
            {
                ModelCode = modelCode;
            }
            ExteriorCode = exteriorCode;
            AccentCode = accentCode;
            VehiclePartID = vehiclePartID;
            OrphanedAccent = orphanedAccent;
            IsTuTone = isTuTone;
            // TuToneFirstFormulaNumber, TuToneSecondFormulaNumber and RONumber are not set by this
            // constructor.
            TuToneFirstExteriorCode = tuToneFirstExteriorCode;
            TuToneSecondExteriorCode = tuToneSecondExteriorCode;
            // TuToneOrder is taken from the caller as given. The property comment says it is
            // needed when moving on to UFN or alternate pages.
            TuToneOrder = tuToneOrder;
            SearchColorCode = searchColorCode;
        }

        #endregion
    }
}
