using System;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Carries an error message alongside a search type so the target screen can show it; the
    /// message travels in the query string.
    /// </summary>
    [Serializable]
    public class ErrorMessageParameters : SearchParameters
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>
        /// The error message.
        /// </value>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessageParameters"/> class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public ErrorMessageParameters(string errorMessage)
        {
            // This overload leaves SearchType at its enum default.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessageParameters"/> class.
        /// </summary>
        /// <param name="searchType">Type of the search.</param>
        /// <param name="errorMessage">The error message.</param>
        public ErrorMessageParameters(SearchType searchType, string errorMessage)
            : base(searchType)
        {
            // Derived classes pass string.Empty here, so ErrorMessage is empty, not null, when no
            // message is given.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessageParameters"/> class.
        /// </summary>
        public ErrorMessageParameters() { }
    }
}
