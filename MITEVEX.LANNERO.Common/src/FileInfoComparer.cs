using System.Collections.Generic;
using System.IO;

namespace MITEVEX.LANNERO.Common
{
    /// <summary>
    /// What FileInfoComparer compares files by.
    /// </summary>
    public enum FileCompareByOptions
    {
        CreationTime
    }

    /// <summary>
    /// Sorts files newest first by the chosen time, so the files to keep come first.
    /// </summary>
    public class FileInfoComparer : IComparer<FileInfo>
    {
        private readonly FileCompareByOptions _compareBy;

        public FileInfoComparer(FileCompareByOptions compareBy)
        {
            _compareBy = compareBy;
        }

        public int Compare(FileInfo x, FileInfo y)
        {
            return y.CreationTime.CompareTo(x.CreationTime);
        }
    }
}
