using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Specifies the parameters to pass the message to a webpage
    /// </summary>
    [Serializable]
    public class PageMessageParameters : NavigationParametersBase
    {
        /// <summary>
        /// Initializes the instance of the PageMessageParameters.
        /// </summary>
        /// <param name="pageMessage">Gets/Sets the message to be displayed.</param>
        public PageMessageParameters(string pageMessage)
        {
            // The message is stored as given, and null or empty is accepted. The parameterless
            // constructor leaves PageMessage null.
            PageMessage = pageMessage;
        }

        /// <summary>
        /// Gets/Sets the message to be displayed.
        /// </summary>
        public string PageMessage { get; set; }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public PageMessageParameters()
        {
        }
    }
}
