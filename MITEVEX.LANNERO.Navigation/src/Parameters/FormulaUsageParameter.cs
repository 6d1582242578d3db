using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to formula usage actions.
    /// </summary>
    [Serializable]
    public class FormulaUsageParameter : NavigationParametersBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaUsageParameter"/> class.
        /// </summary>
        public FormulaUsageParameter() { }

        /// <summary>
        /// BrandId and SalesNumber stay null with this overload.
        /// </summary>
        public FormulaUsageParameter(SearchType xSearchType, string ufn, string formulaNumber, string alternateNumber, bool isCustomFormula)
        {
            SearchType = xSearchType;
            Ufn = ufn;
            FormulaNumber = formulaNumber;
            AlternateNumber = alternateNumber;
            IsCustomFormula = isCustomFormula;

        }

        /// <summary>
        /// Gets or sets the UFN.
        /// </summary>
        /// <value>
        /// The UFN.
        /// </value>
        public string Ufn { get; set; }

        /// <summary>
        /// Gets or sets the formula number.
        /// </summary>
        /// <value>
        /// The formula number.
        /// </value>
        public string FormulaNumber { get; set; }

        /// <summary>
        /// Gets or sets the alternate number.
        /// </summary>
        /// <value>
        /// The alternate number.
        /// </value>
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is custom formula.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is custom formula; otherwise, <c>false</c>.
        /// </value>
        public bool IsCustomFormula { get; set; }

        /// <summary>
        /// Gets or sets the type of the search.
        /// </summary>
        /// <value>
        /// The type of the search.
        /// </value>
        public SearchType SearchType { get; set; }

        public string BrandId { get; set; }

        public string SalesNumber { get; set; }

        /// <summary>
        /// Fuller overload; it sets every property of the class.
        /// </summary>
        public FormulaUsageParameter(SearchType xSearchType, 
                                        string xBrandId, 
                                        string xUfn, 
                                        string xFormulaNumber,
                                        string xSalesNumber,
                                        string xAlternateNumber,
                                        bool xIsCustom)
        {
            // Unlike the other search parameter classes, SearchType here has no SerializeAsInt32,
            // so it may serialise differently.
            SearchType = xSearchType;
            BrandId = xBrandId;
            Ufn = xUfn;
            FormulaNumber = xFormulaNumber;
            SalesNumber = xSalesNumber;
            AlternateNumber = xAlternateNumber;
            IsCustomFormula = xIsCustom;
        }
    }
}
