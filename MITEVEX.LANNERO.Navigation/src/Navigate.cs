using System.Web;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Static helper for the web side; it needs a live HttpContext, so it works only while an
    /// ASP.NET request is being handled.
    /// </summary>
    public class Navigate
    {
        /// <summary>
        /// Performs redirect to the specified resource.
        /// </summary>
        /// <param name="destinationUrl">The destination URL.</param>
        public static void Go(string destinationUrl)
        {
            // Response.Redirect with no endResponse argument ends the response, so code after Go
            // does not run on the current request.
            HttpContext.Current.Response.Redirect(destinationUrl);
        }
    }
}
