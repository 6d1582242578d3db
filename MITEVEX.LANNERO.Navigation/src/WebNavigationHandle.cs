using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Provides navigation handle for asp.net web.
    /// </summary>
    public class WebNavigationHandle : NavigationHandleBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebNavigationHandle"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public WebNavigationHandle(INavigationParameters parameters) : base(parameters) { }

        /// <summary>
        /// Generates the navigation URL.
        /// </summary>
        /// <param name="baseUrlPath">The base URL path.</param>
        /// <returns></returns>
        public string GenerateNavigationUrl(string baseUrlPath)
        {
            // A null or empty base path yields an empty string rather than a bare "?" query, so
            // callers must check for empty before redirecting.
            if (string.IsNullOrEmpty(baseUrlPath))
            {
                return string.Empty;
            }
            // A plain NavigationParameters instance, like a null one, adds nothing to the URL, so
            // the base path comes back unchanged.
            if (_parameters == null || _parameters is NavigationParameters)
            {
                return baseUrlPath;
            }
            // Example: base "Search.aspx" with a serialised "a=1&b=2" gives "Search.aspx?a=1&b=2".
            // A base that already has a query part would end up with a second "?".
            return string.Format("{0}?{1}", baseUrlPath, _parameters.ToQueryString());
        }
    }
}
