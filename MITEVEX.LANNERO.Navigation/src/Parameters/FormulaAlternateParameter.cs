using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to formula alternate actions.
    /// </summary>
    [Serializable]
    public class FormulaAlternateParameter : AlternateParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaAlternateParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        public FormulaAlternateParameter(SearchType searchType, string brandId, string qualityCode)
            : base(searchType, brandId, qualityCode) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaAlternateParameter"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="formulaNumber">The formula number.</param>
        public FormulaAlternateParameter(SearchType searchType, string brandId, string qualityCode, string formulaNumber)
            : base(searchType, brandId, qualityCode)
        {
            FormulaNumber = formulaNumber;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaAlternateParameter"/> class.
        /// </summary>
        public FormulaAlternateParameter() { }

        /// <summary>
        /// Not set by any constructor; callers assign it.
        /// </summary>
        public string SupplierCode { get; set; }

        /// <summary>
        /// Gets or sets the formula number.
        /// </summary>
        public string FormulaNumber { get; set; }
    }
        
}
