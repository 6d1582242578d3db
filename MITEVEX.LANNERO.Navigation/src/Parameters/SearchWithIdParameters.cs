using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Parameterized searches;
    /// </summary>
    [Serializable]
    public class SearchWithIdParameters : SearchParameters
    {
        /// <summary>
        /// Initializing the Search With Id Parameters.
        /// </summary>
        /// <param name="searchType">Gets/Sets the value of SearchType property.</param>
        /// <param name="id">Gets/Sets the value for id.</param>
        public SearchWithIdParameters(SearchType searchType, string id)
            : base(searchType)
        {
            // Id is kept as a string, and what it refers to depends on searchType. No format is
            // enforced.
            Id = id;
        }

        /// <summary>
        /// Gets/Sets the value for id.
        /// </summary>
        public string Id { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public SearchWithIdParameters()
        {
        }
    }
}
