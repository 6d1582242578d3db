using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to fleet formula action.
    /// </summary>
    [Serializable]
    public class FleetFormulaSearchParameters : SearchParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FleetFormulaSearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="colorCode">The color code.</param>
        /// <param name="fleetCode">The fleet code.</param>
        /// <param name="colorName">Name of the color.</param>
        public FleetFormulaSearchParameters(SearchType searchType, string colorCode, string fleetCode, string colorName)
            : base(searchType)
        {
            // Assignment order is free; there are no dependent setters.
            ColorCode = colorCode;
            ColorName = colorName;
            FleetCode = fleetCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FleetFormulaSearchParameters"/> class.
        /// </summary>
        public FleetFormulaSearchParameters() { }

        /// <summary>
        /// Gets or sets the color code.
        /// </summary>
        /// <value>
        /// The color code.
        /// </value>
        public string ColorCode { get; set; }

        /// <summary>
        /// Gets or sets the fleet code.
        /// </summary>
        /// <value>
        /// The fleet code.
        /// </value>
        public string FleetCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the color.
        /// </summary>
        /// <value>
        /// The name of the color.
        /// </value>
        public string ColorName { get; set; }
    }
}
