using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines base parameters for navigation to search actions with quality and brand information.
    /// </summary>
    [Serializable]
    public class AlternateParameters : SearchParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AlternateParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        public AlternateParameters(SearchType searchType, string brandId, string qualityCode)
            : base(searchType)
        {
            // Only brand and quality are set here; the other alternate fields stay null until a
            // caller sets them.
            BrandID = brandId;
            QualityCode = qualityCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlternateParameters"/> class.
        /// </summary>
        public AlternateParameters() { }


        /// <summary>
        /// This is for inhouse reformulation purpose
        /// </summary>
        public string BrandID { get; set; }

        /// <summary>
        /// This is for inhouse reformulation purpose
        /// </summary>
        public string QualityCode { get; set; }

        /// <summary>
        /// This is for mapping to the db
        /// </summary>
        public string SalesNumber { get; set; }

        /// <summary>
        /// This is for mapping to the db
        /// </summary>
        public string Ufn { get; set; }

        /// <summary>
        /// This is for mapping to the db
        /// </summary>
        public string ApplicationLayerId { get; set; }

        /// <summary>
        /// This is for competitor reformulation purpose
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// This is for competitor reformulation purpose
        /// </summary>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// This is to determine wether the alternate came from a spectral subscription
        /// </summary>
        public string SpectralAlternate { get; set; }

        /// <summary>
        /// This is RO parameter to be passed to reformulation.
        /// </summary>
        public string RONumber { get; set; }
    }
}
