/*
 * Labels one measurement angle with an integer degree and a display name. ParseRawSpectrumData
 * attaches one angle to each Spectrum it builds, in the order the angles are listed.
 */
using System;

namespace MITEVEX.Color.Common.Model
{
    /// <summary>
    /// SpectralAngle object
    /// </summary>
    [Serializable]
    public struct SpectralAngle
    {
        private int _degree;
        private string _displayName;

        public SpectralAngle(string displayName, int degree)
        {
            _displayName = displayName;
            _degree = degree;
        }

        /// <summary>
        /// Uses the degree's string as the display name, e.g. 45 becomes "45".
        /// </summary>
        public SpectralAngle(int degree) : this(degree.ToString(), degree)
        {
        }

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public int Degree
        {
            get
            {
                return _degree;
            }
            set
            {
                _degree = value;
            }
        }

        /// <summary>
        /// Reports only the degree and leaves out the display name.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Degree={0}", _degree);
        }
    }
}
