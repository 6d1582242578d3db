using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Interface to provide basic navigation handle to the parameters transferred from source to destination.
    /// </summary>
    public interface INavigationHandle
    {
        /// <summary>
        /// Gets the parameter which is being passed from the source.
        /// </summary>
        INavigationParameters Parameters { get; }
    }
}
