using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to competitor search actions.
    /// </summary>
    [Serializable]
    public class CompetitorSearchParameters : ErrorMessageParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorSearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="paintCompanyCode">The paint company code.</param>
        /// <param name="competitorNumber">The competitor number.</param>
        public CompetitorSearchParameters(SearchType searchType, string paintCompanyCode, string competitorNumber)
            : base(searchType, string.Empty)
        {
            // The base gets string.Empty as the message, so a competitor search starts with an
            // empty error text.
            PaintCompanyCode = paintCompanyCode;
            CompetitorNumber = competitorNumber;            
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorSearchParameters"/> class.
        /// </summary>
        public CompetitorSearchParameters() { }

        /// <summary>
        /// Gets or sets the paint company code.
        /// </summary>
        /// <value>
        /// The paint company code.
        /// </value>
        public string PaintCompanyCode { get; set; }

        /// <summary>
        /// Gets or sets the competitor number.
        /// </summary>
        /// <value>
        /// The competitor number.
        /// </value>
        public string CompetitorNumber { get; set; }
    }
}
