using System;
using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Provides data for navigating events.
    /// </summary>
    public class NavigatingEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigatingEventArgs"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public NavigatingEventArgs(INavigationParameters parameters)
        {
            // The parameters are stored as given, and the setter lets handlers replace them during
            // the event.
            Parameters = parameters;
        }
        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        public INavigationParameters Parameters { get; set; }
    }
}
