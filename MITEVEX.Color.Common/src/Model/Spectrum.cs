/*
 * Holds one spectral measurement, keyed and sorted by wavelength, together with the angle it was
 * taken at. Each sample is added under its WaveLength, so two samples with the same wavelength
 * throw ArgumentException, and values come back in ascending wavelength order whatever the input
 * order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace MITEVEX.Color.Common.Model
{
    [Serializable]
    public class Spectrum : SortedList<int, SpectrumSample>
    {
        readonly SpectralAngle _angle;
        public Spectrum(SpectralAngle angle, IEnumerable<SpectrumSample> measurements)
        {
            _angle = angle;
            
            foreach (SpectrumSample item in measurements)
            {
                Add(item.WaveLength, item);
            }
        }
        
        public SpectralAngle Angle { get { return _angle; } }
        
        /// <summary>
        /// Builds a new read-only copy on every access, so each use allocates a new list.
        /// </summary>
        public ReadOnlyCollection<SpectrumSample> SpectralMeasurements
        {
            get
            {
                List<SpectrumSample> list = new List<SpectrumSample>(Values);
                return list.AsReadOnly();
            }
        }            
        
        public int WavelengthsPerSpectralCurve { get { return Count;} }
        
        /// <summary>
        /// Uses the current culture, so the decimal separator follows the thread's locale.
        /// </summary>
        public string DelimitedMeasurements(string delimeter)
        {
            return DelimitedMeasurements(delimeter, System.Globalization.CultureInfo.CurrentCulture);
        }
        
        /// <summary>
        /// Joins only the values, in ascending wavelength order, without their wavelengths. For
        /// example, 400→0.1 and 410→0.25 with ";" and the invariant culture give "0.1;0.25". The 31
        /// only sets the initial capacity.
        /// </summary>
        public string DelimitedMeasurements(string delimiter, System.Globalization.CultureInfo cultureInfo)
        {
            List<string> list = new List<string>(31);

            foreach (SpectrumSample item in SpectralMeasurements)
            {
                list.Add(item.Value.ToString(cultureInfo));
            }
            return String.Join(delimiter, list.ToArray());
        }
    }
}
