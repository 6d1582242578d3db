using System;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Common.Serialization;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines base parameters for search navigation.
    /// </summary>
    [Serializable]
    public class SearchParameters : NavigationParametersBase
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
        /// Initializes a new instance of the <see cref="SearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        public SearchParameters(SearchType searchType)
        {
            // Without this constructor the search type is the enum default, which still gets
            // serialised.
            SearchType = searchType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchParameters"/> class.
        /// </summary>
        public SearchParameters() { }

    }
}
