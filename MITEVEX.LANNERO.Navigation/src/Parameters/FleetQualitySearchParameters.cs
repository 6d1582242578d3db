using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to fleet quality actions.
    /// </summary>
    [Serializable]
    public class FleetQualitySearchParameters : QualitySearchParameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FleetQualitySearchParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="fleetCode">The fleet code.</param>
        /// <param name="supplierCode">The supplier code.</param>
        /// <param name="supplierRoot">The supplier root.</param>
        public FleetQualitySearchParameters(SearchType searchType, string fleetCode, string supplierCode, string supplierRoot)
            : base(searchType)
        {
            // ColorName is left null by this constructor.
            FleetCode = fleetCode;
            SupplierCode = supplierCode;
            SupplierRoot = supplierRoot;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FleetQualitySearchParameters"/> class.
        /// </summary>
        public FleetQualitySearchParameters() { }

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
        public string ColorName { get; set; }
    }
}
