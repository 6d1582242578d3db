/*
 * A mutable wavelength/value pair. As a struct it is copied on assignment, so changing a sample
 * read from a Spectrum does not change the stored one.
 */
using System;
namespace MITEVEX.Color.Common.Model
{
    [Serializable]
    public struct SpectrumSample
    {
        private double _value;
        private int _waveLength;

        public SpectrumSample(int waveLength, double value)
        {
            _waveLength = waveLength;
            _value = value;
        }

        public int WaveLength
        {
            get { return _waveLength; }
            set { _waveLength = value; }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Produces, for example, "WaveLength=400,Value=0.5", with the value formatted in the
        /// current culture.
        /// </summary>
        public override string ToString()
        {
            return String.Format("WaveLength={0},Value={1}", _waveLength, _value);
        }
    }
}
