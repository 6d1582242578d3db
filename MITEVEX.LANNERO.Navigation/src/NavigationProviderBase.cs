using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Provides a base implementation for <see cref="INavigationProvider"/>.
    /// </summary>
    public abstract class NavigationProviderBase : INavigationProvider
    {
        /// <summary>
        /// Creates a navigation handle.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public abstract INavigationHandle CreateNavigationHandle(INavigationParameters parameters);

        /// <summary>
        /// Occurs when navigation is performed.
        /// </summary>
        public event NavigatingEventHandler NavigatingEventHandler;

        /// <summary>
        /// Raises the <see cref="E:Navigating"/> event.
        /// </summary>
        /// <param name="parameters">The destination.</param>
        protected void OnNavigating(INavigationParameters parameters)
        {
            // The null check keeps the event from firing with no subscribers; the handler is read
            // twice, so a handler removed on another thread between the check and the call can
            // still race.
            if (NavigatingEventHandler != null)
            {
                // A new args object is made per raise, so handlers that swap Parameters affect
                // only this raise.
                NavigatingEventHandler(this, new NavigatingEventArgs(parameters));
            }
        }
    }
}
