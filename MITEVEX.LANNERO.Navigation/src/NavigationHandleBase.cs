using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Provides a base class for <see cref="INavigationHandle"/>
    /// </summary>
    public abstract class NavigationHandleBase : INavigationHandle
    {
        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        protected readonly INavigationParameters _parameters;

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        /// <value>
        /// The parameters.
        /// </value>
        INavigationParameters INavigationHandle.Parameters
        {
            // The interface member is implemented explicitly, so callers reach the parameters only
            // through an INavigationHandle reference; subclasses read the field directly.
            get { return _parameters; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationHandleBase"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        protected NavigationHandleBase(INavigationParameters parameters)
        {
            // No null check is made here; a null stays null, and WebNavigationHandle treats it as
            // "no query string".
            _parameters = parameters;
        }
        
    }
}
