/*
 * Filesystem helpers for wiping a folder or mirroring one folder tree into another. CleanDirectory
 * deletes the files and subfolders of a path outright. DirectoryCopy first empties an existing
 * destination, then copies files one level at a time and recurses into subfolders when asked, so
 * the destination ends up holding only the source's files.
 */
using System.IO;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    public static class DirectoryHelper
    {
        public static void CleanDirectory(string path)
        {
            var di = new DirectoryInfo(path);

            foreach (var file in di.GetFiles())
            {
                file.Delete();
            }
            foreach (var dir in di.GetDirectories())
            {
                dir.Delete(true);
            }
        }

        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            if (Directory.Exists(destDirName))
            {
                // Files at every depth are deleted but the folder tree stays, which keeps the
                // non-overwriting CopyTo below from hitting an existing file.
                EmptyFolder(new DirectoryInfo(destDirName));
            }

            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    // Each recursive call empties its own destination again before copying that
                    // subfolder.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        private static void EmptyFolder(DirectoryInfo directoryInfo)
        {
            // Only files are removed; subfolders are walked but left in place, empty.
            foreach (FileInfo file in directoryInfo.GetFiles()) file.Delete();
            foreach (DirectoryInfo subDirectory in directoryInfo.GetDirectories()) EmptyFolder(subDirectory);
        }
    }
}
