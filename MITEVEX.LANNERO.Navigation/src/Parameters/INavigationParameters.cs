namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Interface for parameters transferred from source to destination.
    /// </summary>
    public interface INavigationParameters
    {
        /// <summary>
        /// Returns the query string for the parameters.
        /// </summary>
        string ToQueryString();
    }
}
