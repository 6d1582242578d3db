using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to formula quality actions.
    /// </summary>
    [Serializable]
    public class FormulaQualitySearchParameters : QualitySearchParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaQualitySearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="formulaNumber">The formula number.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityId">The quality id.</param>
        public FormulaQualitySearchParameters(SearchType searchType, string formulaNumber, string brandId, string qualityId)
            : base(searchType)
        {
            FormulaNumber = formulaNumber;
            BrandID = brandId;
            QualityID = qualityId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaQualitySearchParameters"/> class.
        /// </summary>
        public FormulaQualitySearchParameters() { }

        /// <summary>
        /// Gets or sets the formula number.
        /// </summary>
        /// <value>
        /// The formula number.
        /// </value>
        public string FormulaNumber { get; set; }

        /// <summary>
        /// Gets or sets the brand ID.
        /// </summary>
        /// <value>
        /// The brand ID.
        /// </value>
        public string BrandID { get; set; }

        /// <summary>
        /// Gets or sets the quality ID.
        /// </summary>
        /// <value>
        /// The quality ID.
        /// </value>
        public string QualityID { get; set; }
    }
}
