/*
 * Reads a remote version string and installs an update by downloading a zip into the temp folder.
 * The archive is unpacked into a fresh timestamped subfolder, and that tree is copied over the
 * application folder, whose old files are removed first.
 */
using System;
using System.IO;
using System.Net;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class UpdateManager
    {
        public static Version CheckForUpdates(Uri updateUri)
        {
            using (WebClient wc = new WebClient())
            {               
                return new Version(wc.DownloadString(updateUri));
            }
        }
        public static void UpdateScaleFiles(Uri archiveUrl, string applicationPath)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // Removing an earlier download first means setup.zip holds only this run's
                    // archive.
                    if (File.Exists(Path.Combine(Path.GetTempPath(), "setup.zip")))
                    {
                        File.Delete(Path.Combine(Path.GetTempPath(), "setup.zip"));
                    }
                    //Download latest setup
                    wc.DownloadFile(archiveUrl, Path.Combine(Path.GetTempPath(), "setup.zip"));

                    DateTime now = DateTime.Now;
                    // Local time to the second gives a 14-digit folder name that keeps each run's
                    // extraction apart from earlier ones.
                    string subdir = now.ToString("yyyyMMddHHmmss");

                    string extractionPath = Path.Combine(Path.GetTempPath(), subdir);

                    Directory.CreateDirectory(extractionPath);


                    ArchiveHelper.Extract(Path.Combine(Path.GetTempPath(), "setup.zip"), extractionPath);

                    DirectoryHelper.DirectoryCopy(extractionPath, applicationPath, true);
                }               
            }
            catch (Exception ex)
            {
                throw ex;
            }           
        }
    }
}
