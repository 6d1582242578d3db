using System;
using MITEVEX.LANNERO.Common.Constants; 

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Parameterized searches;
    /// </summary>
    [Serializable]
    public class SpectralSearchParameters : SearchParameters
    {
        /// <summary>
        /// Initializing the Spectral Search Parameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>        
        public SpectralSearchParameters(SearchType searchType, string qualityCode, int measurementID)
            : base(searchType)
        {
            // A measurement id of 0 means no measurement, as IsEmpty shows.
            QualityCode = qualityCode;
            MeasurementID = measurementID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SpectralSearchParameters()
        {
        }

        /// <summary>
        /// Gets/Sets the value for QualityCode.
        /// </summary>
        public string QualityCode { get; set; }

        /// <summary>
        /// Gets/Sets the value for MeasurementID.
        /// </summary>
        public int MeasurementID { get; set; }

        public bool IsEmpty()
        {
            // True only when both the quality code and the measurement are missing. Either one
            // alone makes the search non-empty.
            return string.IsNullOrEmpty(QualityCode) && MeasurementID == 0;
        }
    }
}
