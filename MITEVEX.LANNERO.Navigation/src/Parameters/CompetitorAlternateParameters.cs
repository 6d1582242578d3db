using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to competitor alternate actions.
    /// </summary>
    [Serializable]
    public class CompetitorAlternateParameters : AlternateParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorAlternateParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandID">The brand ID.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="salesNumber">The sales number.</param>
        /// <param name="supplierCode">The supplier code.</param>
        /// <param name="competitorNumber">The competitor number.</param>
        public CompetitorAlternateParameters(SearchType searchType, string brandID, string qualityCode, string salesNumber, string supplierCode, string competitorNumber, string colorName)
            : base(searchType, brandID, qualityCode) 
        {
            // SalesNumber is the inherited AlternateParameters property.
            SalesNumber = salesNumber;
            SupplierCode = supplierCode;
            CompetitorNumber = competitorNumber;
            // ColorName is the inherited AlternateParameters property, not a new one.
            ColorName = colorName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompetitorAlternateParameters"/> class.
        /// </summary>
        public CompetitorAlternateParameters() { }
        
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

    }
}
