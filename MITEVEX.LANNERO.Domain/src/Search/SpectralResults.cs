/*
 * Holds one spectral measurement. The ID, entry time and L, A and B values are fixed at
 * construction, while the spectral ID, display color and search link stay settable.
 */
using System;
using System.Drawing;

namespace MITEVEX.LANNERO.Domain.Search
{
    using Color = System.Drawing.Color;

    public class SpectralResults
    {
        private readonly int _measurementID;
        private readonly DateTime _dateEntered;
        private readonly double _l;
        private readonly double _a;
        private readonly double _b;

        public SpectralResults(int measurementID, DateTime dateEntered, string spectralID, double l, double a, double b)
        {
            _measurementID = measurementID;
            _dateEntered = dateEntered;
            SpectralID = spectralID;
            _l = l;
            _a = a;
            _b = b;
        }

        /// <summary>
        /// Leaves every read-only value at its default, such as measurement 0 and
        /// DateTime.MinValue. Nothing can set those values afterward.
        /// </summary>
        public SpectralResults()
        {

        }

        public int MeasurementID
        {
            get { return _measurementID;}
        }

        public DateTime DateEntered
        {
            get { return _dateEntered;}
        }

        public string DateEnteredAsFormattedString
        {
            // Formats the same timestamp twice, once with the current culture's short date pattern
            // and once with its short time pattern, separated by a space.
            get { return string.Format("{0:d} {0:t}", DateEntered); }
        }

        public string SpectralID { get; set; }

        public double L
        {
            get { return _l; }
        }

        public double A
        {
            get { return _a; }
        }

        public double B
        {
            get { return _b; }
        }

        public Color SpectralColor { get; set; }

        public string SearchHyperlinkUrl { get; set; }
    }
}
