/*
 * Holds one row of an illuminant and observer weighting table: an integer wavelength and three
 * weights. SpectrumToXYZCoordinate fetches a row for each reflectance sample's wavelength and
 * multiplies the sample by XBar, YBar and ZBar to add to X, Y and Z.
 */
using System;

namespace MITEVEX.Color.Common.Astm
{
    /// <summary>
    /// Represents an IlluminantObserverEntry
    /// </summary>
    [Serializable]
    public struct IlluminantObserverEntry
    {
        private int _waveLength;
        private double _xBar;
        private double _yBar;
        private double _zBar;

        /// <summary>
        /// Sets all four values at once, whereas default(IlluminantObserverEntry) leaves the
        /// wavelength and every weight at zero.
        /// </summary>
        public IlluminantObserverEntry(int waveLength, double xBar, double yBar, double zBar)
        {
            _waveLength = waveLength;
            _xBar = xBar;
            _yBar = yBar;
            _zBar = zBar;
        }

        /// <summary>
        /// WaveLength in nanometer
        /// </summary>
        public int WaveLength
        {
            get
            {
                return _waveLength;
            }
            set
            {
                _waveLength = value;
            }
        }

        /// <summary>
        /// XBar
        /// </summary>
        public double XBar
        {
            get
            {
                return _xBar;
            }
            set
            {
                _xBar = value;
            }
        }

        /// <summary>
        /// YBar
        /// </summary>
        public double YBar
        {
            get
            {
                return _yBar;
            }
            set
            {
                _yBar = value;
            }
        }

        /// <summary>
        /// ZBar
        /// </summary>
        public double ZBar
        {
            get
            {
                return _zBar;
            }
            set
            {
                _zBar = value;
            }
        }
    }
}
