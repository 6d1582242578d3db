using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to competitor quality actions.
    /// </summary>
    [Serializable]
    public class CompetitorQualitySearchParameters : QualitySearchParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorQualitySearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="competitorCode">The competitor code.</param>
        /// <param name="competitorNumber">The competitor number.</param>
        /// <param name="competitorColorName">Name of the competitor color.</param>
        /// <param name="isCustomFormula">if set to <c>true</c> [is custom formula].</param>
        public CompetitorQualitySearchParameters(SearchType searchType, string colorName, string competitorCode
                                                        , string competitorNumber, string competitorColorName
                                                        , bool isCustomFormula)
            : base(searchType)
        {
            // The competitorCode argument lands in SupplierCode, and ColorName takes
            // competitorColorName; the colorName argument is not stored.
            SupplierCode = competitorCode;
            CompetitorNumber = competitorNumber;
            ColorName = competitorColorName;
            IsCustomFormula = isCustomFormula;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorQualitySearchParameters"/> class.
        /// </summary>
        public CompetitorQualitySearchParameters() { }
        
        /// <summary>
        /// Gets or sets the supplier code.
        /// </summary>
        /// <value>
        /// The supplier code.
        /// </value>
        public string SupplierCode { get; set; }

        /// <summary>
        /// Gets or sets the competitor number.
        /// </summary>
        /// <value>
        /// The competitor number.
        /// </value>
        public string CompetitorNumber { get; set; }

        /// <summary>
        /// Gets or sets the name of the color.
        /// </summary>
        /// <value>
        /// The name of the color.
        /// </value>
        public string ColorName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom formula.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is custom formula; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomFormula { get; set; }
    }
}
