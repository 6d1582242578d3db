using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Interface provides navigation handle to the parameters transferred from source to destination.
    /// </summary>
    public interface INavigationProvider
    {
        /// <summary>
        /// Generates and returns instance of INavigationHandle.
        /// </summary>
        /// <param name="parameters">Gets/Sets the parameters.</param>
        /// <returns></returns>
        INavigationHandle CreateNavigationHandle(INavigationParameters parameters);

        /// <summary>
        /// Event gets riased when the navigation is intiated.
        /// </summary>
        event NavigatingEventHandler NavigatingEventHandler;
    }

    /// <summary>
    /// Delegate definition for navigating the event
    /// </summary>
    /// <param name="sender">Gets the source sender.</param>
    /// <param name="eventArgs">Gets the event arguements.</param>
    public delegate void NavigatingEventHandler(object sender, NavigatingEventArgs eventArgs);
}
