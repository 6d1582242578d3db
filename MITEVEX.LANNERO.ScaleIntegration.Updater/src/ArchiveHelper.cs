/*
 * Unpacks every entry of a zip archive into a target folder, replacing files already there without
 * prompting.
 */
using Ionic.Zip;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class ArchiveHelper
    {
        public static void Extract(string sourceArchive, string extractDirectory)
        {
            using (ZipFile zip = ZipFile.Read(sourceArchive))
            {
                foreach (var entry in zip)
                {
                    entry.Extract(extractDirectory, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }
    }
}
