/*
 * Looks up UI texts by resource key in the thread's current UI culture, so the culture set by
 * Functions.SetThreadCulture picks the language.
 */
using System.Resources;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// UI texts in the current UI culture, read from the LocalizedResources resources.
    /// </summary>
    public static class LocalizedConstants
    {
        /// <summary>
        /// One manager is shared by all lookups. If no resources of this base name exist in the
        /// assembly, GetString throws MissingManifestResourceException.
        /// </summary>
        internal static readonly ResourceManager Resources =
            new ResourceManager("MITEVEX.LANNERO.Common.Resources.LocalizedResources", typeof(LocalizedConstants).Assembly);

        /// <summary>
        /// Used as the name of the default Model (ID "0").
        /// </summary>
        public static string IncludeAllDisplayText
        {
            get { return Resources.GetString("IncludeAllDisplayText"); }
        }

        public static string TranslatedSkipLabel
        {
            get { return Resources.GetString("TranslatedSkipLabel"); }
        }

        public static string TranslatedAddLabel
        {
            get { return Resources.GetString("TranslatedAddLabel"); }
        }
    }
}
