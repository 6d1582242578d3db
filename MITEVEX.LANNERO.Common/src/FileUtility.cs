using System.IO;

namespace MITEVEX.LANNERO.Common
{
    public static class FileUtility
    {
        /// <summary>
        /// The bytes of the file <paramref name="fileName"/> in folder <paramref name="filePath"/>.
        /// </summary>
        public static byte[] ReadBinaryFile(string filePath, string fileName)
        {
            return File.ReadAllBytes(Path.Combine(filePath, fileName));
        }
    }
}
