using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to fleet search actions.
    /// </summary>
    [Serializable]
    public class FleetSearchParameters : SearchParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FleetSearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="fleetName">Name of the fleet.</param>
        /// <param name="colorCode">The color code.</param>
        /// <param name="colorName">Name of the color.</param>
        public FleetSearchParameters(SearchType searchType, string fleetName, string colorCode, string colorName)
            : base(searchType)
        {
            // All three values travel as plain strings in the query string.
            FleetName = fleetName;
            ColorCode = colorCode;
            ColorName = colorName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FleetSearchParameters"/> class.
        /// </summary>
        public FleetSearchParameters() { }

        /// <summary>
        /// Gets or sets the name of the fleet.
        /// </summary>
        /// <value>
        /// The name of the fleet.
        /// </value>
        public string FleetName { get; set; }

        /// <summary>
        /// Gets or sets the color code.
        /// </summary>
        /// <value>
        /// The color code.
        /// </value>
        public string ColorCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the color.
        /// </summary>
        /// <value>
        /// The name of the color.
        /// </value>
        public string ColorName { get; set; }
    }
}
