using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines base parameters for navigation to quality search actions.
    /// </summary>
    [Serializable]
    public class QualitySearchParameter : SearchParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QualitySearchParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        public QualitySearchParameter(SearchType searchType)
            : base(searchType) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="QualitySearchParameter"/> class.
        /// </summary>
        public QualitySearchParameter() { }
    }
}
