using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Interface to provide basic navigation handle to the parameters transferred from source to destination.
    /// It also provides navigation URL to navigate to the target view (HTML page).
    /// </summary>
    public interface IWebNavigationHandle : INavigationHandle
    {
        /// <summary>
        /// Gets navigation URL of the target page.
        /// </summary>
        string NavigateUrl { get; }
    }
}
