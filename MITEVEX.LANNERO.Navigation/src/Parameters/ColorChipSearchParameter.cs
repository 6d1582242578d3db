using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for colorchip search.
    /// </summary>
    [Serializable]
    public class ColorChipSearchParameter : NavigationParametersBase
    {
        /// <summary>
        /// Gets or sets the type of the search.
        /// </summary>
        /// <value>
        /// The type of the search.
        /// </value>
        [SerializeAsInt32]
        public SearchType SearchType { get; set; }

        /// <summary>
        /// Plain string properties go into the query string under their property names; renaming
        /// one breaks pages that read the old key.
        /// </summary>
        public string BrandId { get; set; }

        public string QualityCode { get; set; }

        public string SalesNumber { get; set; }

        public string AlternateNumber { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorChipSearchParameter"/> class.
        /// </summary>
        public ColorChipSearchParameter() { }

        /// <summary>
        /// AlternateNumber is not set by this constructor and stays null.
        /// </summary>
        public ColorChipSearchParameter(SearchType searchType, string brandId, string qualityCode, string salesNumber)
        {
            SearchType = searchType;
            BrandId = brandId;
            QualityCode = qualityCode;
            SalesNumber = salesNumber;
        }
    }
}
