using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Defines parameters for navigation to email actions.
    /// </summary>
    [Serializable]
    public class EmailParameters : NavigationParametersBase
    {
        /// <summary>
        /// Serialised into the query string like any other public property.
        /// </summary>
        public string Email { get; set; }
    }
}
