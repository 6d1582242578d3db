using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for undercoat clearcoat.
    /// </summary>
    [Serializable]
    public class UndercoatClearcoatParameters : SearchParameters
    {
        /// <summary>
        /// Gets or sets the RO number.
        /// </summary>
        /// <value>
        /// The RO number.
        /// </value>
        public string RONumber { get; set; }

        /// <summary>
        /// Gets or sets the brand id.
        /// </summary>
        /// <value>
        /// The brand id.
        /// </value>
        public string BrandId { get; set; }

        /// <summary>
        /// Gets or sets the id of the product
        /// </summary>
        /// <value>
        /// The id of the product.
        /// </value>
        public string ProductId { get; set; }
    }    
}
