using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to be a customer.
    /// </summary>
    [Serializable]
    public class BeACustomerParameters : NavigationParametersBase
    {
        /// <summary>
        /// Public property, so the serializer writes it into the query string as plain text.
        /// </summary>
        public string UserName { get; set; }
    }
}
