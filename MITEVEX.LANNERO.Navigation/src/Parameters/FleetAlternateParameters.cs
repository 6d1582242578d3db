using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to fleet alternate actions.
    /// </summary>
    [Serializable]
    public class FleetAlternateParameters : AlternateParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FleetAlternateParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="brandId">The brand id.</param>
        /// <param name="qualityCode">The quality code.</param>
        /// <param name="fleetCode">The fleet code.</param>
        /// <param name="supplierCode">The supplier code.</param>
        /// <param name="supplierRoot">The supplier root.</param>
        public FleetAlternateParameters(SearchType searchType, string brandId, string qualityCode, string fleetCode, string supplierCode, string supplierRoot)
            : base(searchType, brandId, qualityCode)
        {
            // ColorCode is not set by this constructor and stays null.
            FleetCode = fleetCode;
            SupplierCode = supplierCode;
            SupplierRoot = supplierRoot;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FleetAlternateParameters"/> class.
        /// </summary>
        public FleetAlternateParameters() { }

        /// <summary>
        /// Gets or sets the fleet code.
        /// </summary>
        /// <value>
        /// The fleet code.
        /// </value>
        public string FleetCode { get; set; }

        /// <summary>
        /// Gets or sets the supplier code.
        /// </summary>
        /// <value>
        /// The supplier code.
        /// </value>
        public string SupplierCode { get; set; }

        /// <summary>
        /// Gets or sets the supplier root.
        /// </summary>
        /// <value>
        /// The supplier root.
        /// </value>
        public string SupplierRoot { get; set; }

        /// <summary>
        /// Set only by assignment after construction.
        /// </summary>
        public string ColorCode { get; set; }
    }
}
