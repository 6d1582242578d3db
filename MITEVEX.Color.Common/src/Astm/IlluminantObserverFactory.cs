/*
 * Builds illuminant/observer tables from text files embedded in the assembly. Create checks the
 * requested name against the fixed list from GetAvailableIlluminantObservers, loads "<name>.txt"
 * through GetResource, and reads the first line as a comma-separated header. Every later line
 * becomes one entry keyed by its wavelength. Numbers are parsed with the invariant culture, so the
 * resource text reads the same under any locale. The parameterless Create uses the single default
 * name.
 */
using System;
using System.Collections.Generic;
using MITEVEX.Color.Common.Model;
using System.Reflection;
using System.IO;
using System.Globalization;
namespace MITEVEX.Color.Common.Astm
{
    [Serializable]
    public static class IlluminantObserverFactory
    {
        const string DEFAULT_ILLUMINANT_OBSERVER = "Illuminant D6510 - 1964 Observer";

        public static IlluminantObserver Create()
        {
            return Create(DEFAULT_ILLUMINANT_OBSERVER);
        }

        public static IlluminantObserver Create(string illuminantObserverString)
        {
            List<string> availableIlluminantObservers = GetAvailableIlluminantObservers();
            
            // Only names in the available list pass. That list holds just the default name, so
            // null or any other string throws here before any resource is read.
            if (!availableIlluminantObservers.Contains(illuminantObserverString))
            {
                throw new ArgumentException("invalid illuminantObserverString");
            }

            IlluminantObserver illuminantObserver = new IlluminantObserver();
            string illuminantObserverData = GetResource(illuminantObserverString + ".txt");

            // Splits on each character of Environment.NewLine, and RemoveEmptyEntries drops the
            // empty pieces left between the two characters of a CR/LF pair, so blank lines are
            // never parsed as records.
            string[] records = illuminantObserverData.Split(Environment.NewLine.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

            // Header field order: description, publication number, table, illuminant name,
            // wavelength increment, then the white point's X, Y and Z. A header with fewer than
            // eight fields throws IndexOutOfRangeException.
            string[] headerValues = records[0].Split(new char[] { ',' });
                        
            illuminantObserver.Description = headerValues[0];
            illuminantObserver.AstmPublicationNumber = headerValues[1];
            illuminantObserver.AstmTable = headerValues[2];
            illuminantObserver.IlluminantName = headerValues[3];
            illuminantObserver.WavelengthIncrement = int.Parse(headerValues[4], CultureInfo.InvariantCulture);
            illuminantObserver.WhitePoint = new WhitePoint(double.Parse(headerValues[5], CultureInfo.InvariantCulture), double.Parse(headerValues[6], CultureInfo.InvariantCulture), double.Parse(headerValues[7], CultureInfo.InvariantCulture));

            for (int i = 1; i < records.Length; i++)
            {
                string[] values = records[i].Split(new char[] { ',' });
                // Column 0 is the wavelength, used both as the sorted key and inside the entry;
                // columns 1 to 3 go to the entry in order. A repeated wavelength makes
                // SortedList.Add throw ArgumentException.
                illuminantObserver.Add(int.Parse(values[0], CultureInfo.InvariantCulture), new IlluminantObserverEntry(int.Parse(values[0], CultureInfo.InvariantCulture), double.Parse(values[1], CultureInfo.InvariantCulture), double.Parse(values[2], CultureInfo.InvariantCulture), double.Parse(values[3], CultureInfo.InvariantCulture)));
            }

            return illuminantObserver;
        }

        private static string GetResource(string filename)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            // The resource name is the assembly name followed by ".Astm.Data.IlluminantObserver."
            // and the file name. For the default this ends in "IlluminantObserver.Illuminant D6510
            // - 1964 Observer.txt".
            string resourceName = string.Format("{0}.Astm.Data.IlluminantObserver.{1}", asm.GetName().Name, filename);
            Stream s = asm.GetManifestResourceStream(resourceName);
            StreamReader r = new StreamReader(s);
            string fileContents = r.ReadToEnd();
            r.Close();
            return fileContents;

        }

        /// <summary>
        /// A new list is returned on each call, so a caller changing it cannot affect the check in
        /// Create.
        /// </summary>
        public static List<string> GetAvailableIlluminantObservers()
        {
            return new List<string> { DEFAULT_ILLUMINANT_OBSERVER };
        }
    }
}
