/*
 * Converts colors between spectral reflectance, CIE XYZ, CIELAB and 8-bit RGB, and turns Lab
 * differences into sorted text descriptions. Instance methods depend on the held
 * IlluminantObserver. SpectrumToXYZCoordinate weights each reflectance sample by that observer's
 * entry for its wavelength, and XYZtoLab and LabtoXYZ normalize against its white point.
 * SpectrumToLab chains the spectrum-to-XYZ and XYZ-to-Lab steps, and LabToRGB chains LabtoXYZ into
 * the static XYZtoRGB. The static DescribeColorDifference overloads compute lightness, chroma and
 * hue deltas against a standard, look up texts in a ColorDiffDecisionTable and return them largest
 * absolute delta first. ParseRawSpectrumData turns one delimited string into one Spectrum per
 * angle, ready for SpectrumToLab.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using MITEVEX.Color.Common.Astm;
using MITEVEX.Color.Common.Model;
using System.Drawing;
using System.Web.UI.DataVisualization.Charting;

namespace MITEVEX.Color.Common
{
    /// <summary>
    /// Provide tools for converting between color spaces (tri-stimulus value, RGB, LAB, Spectrum, RGBHex)
    /// </summary>
    [Serializable]
    public sealed class ColorSpaceHelper
    {
        /// <summary>
        /// Orders messages by the magnitude of Delta, largest first, ignoring sign; e.g. deltas
        /// 2.0, -3.5 and 0.4 sort as -3.5, 2.0, 0.4. List.Sort is not stable, so messages with
        /// equal magnitudes may come out in either order.
        /// </summary>
        private class ColorDifferenceDescendingComparer : System.Collections.Generic.IComparer<ColorDifferenceMessage>
        {
            #region IComparer<ColorDifferenceMessage> Members

            public int Compare(ColorDifferenceMessage x, ColorDifferenceMessage y)
            {
                return Math.Abs(y.Delta).CompareTo(Math.Abs(x.Delta));
            }

            #endregion
        }

        /// <summary>
        /// Supplies the white point used by XYZtoLab and LabtoXYZ and the per-wavelength weights
        /// used by SpectrumToXYZCoordinate; static members cannot read it.
        /// </summary>
        private IlluminantObserver _illuminantObserver;

        /// <summary>
        /// Asks the factory for its default, then creates it again by its Description, so both
        /// constructors resolve the observer through the same by-name path.
        /// </summary>
        public ColorSpaceHelper()
            : this(IlluminantObserverFactory.Create().Description)
        {
        }

        public ColorSpaceHelper(string illuminantObserver)
        {
            _illuminantObserver = IlluminantObserverFactory.Create(illuminantObserver);
        }

        /// <summary>
        /// Replacing the observer changes every later instance conversion, since nothing derived
        /// from the previous one is kept.
        /// </summary>
        public IlluminantObserver IlluminantObserver
        {
            get
            {
                return _illuminantObserver;
            }
            set
            {
                _illuminantObserver = value;
            }
        }


        /// <summary>
        /// Formats each component as at least two lowercase hex digits, e.g. (255, 0, 128) gives
        /// "#ff0080"; values are not clamped, so 256 would add a third digit for that component.
        /// </summary>
        public static string RGBToHex(int r, int g, int b)
        {
            return String.Format("#{0:x2}{1:x2}{2:x2}", r, g, b);
        }

        /// <summary>
        /// Degree to radian conversion
        /// </summary>
        /// <param name="degrees"></param> 
        /// <returns></returns>
        public static double DegreesToRadians(double degrees)
        {
            double radians = (Math.PI / 180) * degrees;
            return radians;
        }
        /// <summary>
        /// Radian to degree conversion
        /// </summary>
        /// <param name="radians"></param>
        /// <returns></returns>
        public static double RadiansToDegrees(double radians)
        {
            double degrees = (180 / Math.PI) * radians;
            return degrees;
        }

        /// <summary>
        /// Delegates entirely to the given strategy, so the same pair of colors can give different
        /// results depending on the formula passed in.
        /// </summary>
        public static double DeltaE(IDeltaECalculationStrategy strategy, CIELab target, CIELab destination)
        {
            return strategy.Calculate(target, destination);
        }

        /// <summary>
        /// Wraps both colors in faces with empty names so they go through the single-face
        /// comparison.
        /// </summary>
        public static List<ColorDifferenceMessage> DescribeColorDifference(CIELab standard, CIELab sample)
        {
            return DescribeColorDifference(new Face(standard, string.Empty), new Face(sample, string.Empty));
        }

        /// <summary>
        /// Compares every sample against the one standard and sorts the combined messages across
        /// all samples, so messages from different faces interleave by magnitude; an empty sample
        /// list yields an empty result.
        /// </summary>
        public static List<ColorDifferenceMessage> DescribeColorDifference(Face standard, List<Face> samples)
        {
            var cdList = new List<ColorDifferenceMessage>();

            foreach(var target in samples)
            {
                cdList.AddRange(DescribeColorDifference(standard, target));
            }            

            cdList.Sort(new ColorDifferenceDescendingComparer());

            return cdList;
        }

        /// <summary>
        /// Reports up to three messages for one face, for lightness, chroma and hue, each only when
        /// the decision table returns non-empty text for its delta. Deltas are target minus
        /// standard, so a positive deltaL means the target has the higher L; all three lookups are
        /// keyed on the standard's hue angle, not the target's.
        /// </summary>
        public static List<ColorDifferenceMessage> DescribeColorDifference(Face standard, Face target)
        {
            var cdList = new List<ColorDifferenceMessage>();

            double deltaL = target.Lab.L - standard.Lab.L;
            double deltaC = target.Lab.C - standard.Lab.C;
            // Uses the chroma-weighted formula in GetDeltaH rather than a plain angle difference,
            // so the hue delta is in the same Lab units as deltaL and deltaC.
            double deltaH = GetDeltaH(standard.Lab, target.Lab);

            var colorDiffDecisionTable = new ColorDiffDecisionTable();
            var lightDifferenceMsg = colorDiffDecisionTable.GetLightDifference(standard.Lab.h, deltaL);
            var chromaDifferenceMsg = colorDiffDecisionTable.GetChromaDifferences(standard.Lab.h, deltaC);
            var hueDifferencesMsg = colorDiffDecisionTable.GetHueDifferences(standard.Lab.h, deltaH);

            if(!string.IsNullOrEmpty(lightDifferenceMsg))
            {
                // Each message carries the target's name and Id, so callers can tell which
                // compared face it belongs to.
                cdList.Add(new ColorDifferenceMessage(deltaL, lightDifferenceMsg, target.FaceName, target.Id));
            }

            if (!string.IsNullOrEmpty(chromaDifferenceMsg))
            {
                cdList.Add(new ColorDifferenceMessage(deltaC, chromaDifferenceMsg, target.FaceName, target.Id));
            }

            if (!string.IsNullOrEmpty(hueDifferencesMsg))
            {
                cdList.Add(new ColorDifferenceMessage(deltaH, hueDifferencesMsg, target.FaceName, target.Id));
            }

            cdList.Sort(new ColorDifferenceDescendingComparer());

            return cdList;
        }

        /// <summary>
        /// Pairs standards and targets by position, standard[i] with targets[i], and sorts all
        /// resulting messages together.
        /// </summary>
        public static List<ColorDifferenceMessage> DescribeColorDifference(System.Collections.Generic.List<Face> standard, List<Face> targets)
        {
            // Empty lists are rejected before the length check, so two empty lists raise the
            // zero-count error rather than returning nothing.
            if(standard.Count == 0 || targets.Count == 0)
            {
                throw new ArgumentException("Number of standards and/or targets cannot be zero.");
            }
			
            if(standard.Count != targets.Count)
            {
                throw new ArgumentException("Number of target faces must be equal to the number of standard faces");
            }

            var cdList = new List<ColorDifferenceMessage>();

            for (var i = 0; i < standard.Count; i++)
            {
                cdList.AddRange(DescribeColorDifference(standard[i], targets[i]));
            }

            cdList.Sort(new ColorDifferenceDescendingComparer());

            return cdList;               
        }

        /// <summary>
        /// Each call builds a fresh ColorDifferenceChart from the same arguments and returns its
        /// rendered image; the ColorDifferenceChart method returns the chart object instead.
        /// </summary>
        public static Image ColorDifferenceChartImage(string name, Face standard, System.Collections.Generic.List<Face> targets, int width, int height)
        {
            var c = new ColorDifferenceChart(name, standard, targets, width, height);

            return c.GetImage();
        }

        public static Chart ColorDifferenceChart(string name, Face standard, System.Collections.Generic.List<Face> targets, int width, int height)
        {
            var c = new ColorDifferenceChart(name, standard, targets, width, height);

            return c.GetChart();
        }       

        /// <summary>
        /// Get CIE1976 hue difference (deltaH) between two Lab colors
        /// </summary>
        /// <param name="lab1"></param>
        /// <param name="lab2"></param>
        /// <returns></returns>
        public static double GetDeltaH(CIELab lab1, CIELab lab2)
        {
            // Wraps the raw hue-angle difference into -180..180 so the shorter way around the
            // circle is used; e.g. h1 = 350 and h2 = 10 give -340, which becomes 20.
            double deltaHue = lab2.h - lab1.h;
            if (deltaHue > 180)
            {
                deltaHue -= 360;
            }
            else if (deltaHue < -180)
            {
                deltaHue += 360;
            }

            // Computes 2 * sqrt(C1 * C2) * sin(dh / 2) with dh converted from degrees; continuing
            // the example with C1 = C2 = 50 gives 2 * 50 * sin(10 degrees), about 17.36. The sign
            // follows dh, and a zero chroma on either side gives zero.
            return 2 * Math.Sqrt(lab1.C * lab2.C) * (Math.Sin(ColorSpaceHelper.DegreesToRadians(deltaHue / 2)));
        }

        /// <summary>
        /// Expects XYZ scaled so that 1.0 is full intensity, since the companding and the final
        /// multiply by 255 assume linear values in 0..1.
        /// </summary>
        public static RGB XYZtoRGB(double x, double y, double z)
        {
            double[] rgb = new double[3];
            // Linear RGB from the XYZ-to-sRGB matrix, one row per output channel.
            rgb[0] = x * 3.2410 - y * 1.5374 - z * 0.4986; // (3 x 1) x (3 x 3) x (3 x 1)
            rgb[1] = -x * 0.9692 + y * 1.8760 + z * 0.0416;
            rgb[2] = x * 0.0556 - y * 0.2040 + z * 1.0570;

            for (var i = 0; i < 3; i++)
            {
                // sRGB companding: values at or below 0.0031308, negatives included, use the
                // linear 12.92 slope, so Math.Pow never gets a negative base; larger values use
                // 1.055 * v^(1/2.4) - 0.055, e.g. 1.0 stays 1.0.
                rgb[i] = (rgb[i] <= 0.0031308) ? 12.92 * rgb[i] : 1.055 * Math.Pow(rgb[i], (1.0 / 2.4)) - 0.055;
            }

            // Scales to 0..255, rounds to two decimals through a current-culture string round
            // trip, then Convert.ToInt32 rounds to the nearest integer with ties to even, e.g.
            // 127.5 becomes 128 and 126.5 becomes 126. Nothing is clamped, so out-of-gamut colors
            // give components below 0 or above 255.
            return new RGB(
                Convert.ToInt32(Double.Parse(String.Format("{0:0.00}", rgb[0] * 255))),
                Convert.ToInt32(Double.Parse(String.Format("{0:0.00}", rgb[1] * 255))),
                Convert.ToInt32(Double.Parse(String.Format("{0:0.00}", rgb[2] * 255)))
                );
        }

        public static RGB XYZtoRGB(CIEXyz xyz)
        {
            return XYZtoRGB(xyz.X, xyz.Y, xyz.Z);
        }

        #region Private Methods

        /// <summary>
        /// CIE Lab f(t) is the cube root above (6/29)^3, about 0.008856, and 7.787 * t + 16/116
        /// below it; both pieces give about 0.2069 at the threshold, so f is continuous and f(0) =
        /// 16/116.
        /// </summary>
        private static double Fxyz(double t)
        {
            return ((t > Math.Pow(6.0 / 29, 3)) ? Math.Pow(t, (1.0 / 3)) : (7.787037037037037 * t + 16.0 / 116));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Divides each component by the observer's white point before applying f, so x, y and z
        /// must be on the same scale as WhitePoint.
        /// </summary>
        public CIELab XYZtoLab(double x, double y, double z)
        {
            var result = CIELab.Empty;

            // L is 116 * f(Y/Yn) - 16, so Y equal to the white point's Y gives f = 1 and L = 100,
            // and Y = 0 gives f = 16/116 and L = 0.
            result.L = (116 * Fxyz(y / _illuminantObserver.WhitePoint.Y)) - 16;
            result.L = (116 * Fxyz(y / _illuminantObserver.WhitePoint.Y)) - 16;
            // a and b are scaled differences of f values, so a color whose X, Y and Z are the same
            // fraction of the white point gives a = b = 0.
            result.A = 500 * (Fxyz(x / _illuminantObserver.WhitePoint.X) - Fxyz(y / _illuminantObserver.WhitePoint.Y));
            result.B = 200 * (Fxyz(y / _illuminantObserver.WhitePoint.Y) - Fxyz(z / _illuminantObserver.WhitePoint.Z));

            return result;
        }

        public CIELab XYZtoLab(CIEXyz xyz)
        {
            return XYZtoLab(xyz.X, xyz.Y, xyz.Z);
        }

        /// <summary>
        /// Inverts XYZtoLab by rebuilding f(Y), f(X) and f(Z) from L, a and b, undoing f per
        /// component and multiplying by the white point.
        /// </summary>
        public CIEXyz LabtoXYZ(double l, double a, double b)
        {
            const double epsilon = 6.0 / 29;

            // For L = 100 and a = b = 0 all three f values are 1, which gives exactly the white
            // point back.
            double fy = (l + 16) / 116;
            double fx = fy + (a / 500);
            double fz = fy - (b / 200);

            // Above 6/29 the cube undoes the cube-root branch; otherwise 3 * (6/29)^2 * (f -
            // 16/116) undoes the linear branch, because 3 * (6/29)^2 equals 1 / 7.787.
            return new CIEXyz(
                (fx > epsilon) ? (_illuminantObserver.WhitePoint.X * (fx * fx * fx)) : ((fx - 16.0 / 116) * 3 * (epsilon * epsilon) * _illuminantObserver.WhitePoint.X),
                (fy > epsilon) ? (_illuminantObserver.WhitePoint.Y * (fy * fy * fy)) : ((fy - 16.0 / 116) * 3 * (epsilon * epsilon) * _illuminantObserver.WhitePoint.Y),
                (fz > epsilon) ? (_illuminantObserver.WhitePoint.Z * (fz * fz * fz)) : ((fz - 16.0 / 116) * 3 * (epsilon * epsilon) * _illuminantObserver.WhitePoint.Z)
             );
        }

        public CIEXyz LabtoXYZ(CIELab lab)
        {
            return LabtoXYZ(lab.L, lab.A, lab.B);
        }

        public RGB LabToRGB(double l, double a, double b)
        {
            return XYZtoRGB(LabtoXYZ(l, a, b));
        }

        public RGB LabToRGB(CIELab lab)
        {
            return XYZtoRGB(LabtoXYZ(lab));
        }

        /// <summary>
        /// Sums reflectance times observer weight over the spectrum's samples, fetching the
        /// observer entry by each sample's wavelength. The result's scale comes from the weight
        /// table, and XYZtoLab compares it with the same observer's white point.
        /// </summary>
        public CIEXyz SpectrumToXYZCoordinate(Spectrum reflectanceSpectrum)
        {
            var xyz = new CIEXyz();

            foreach (var spectrumSample in reflectanceSpectrum.Values)
            {
                IlluminantObserverEntry entry = _illuminantObserver[spectrumSample.WaveLength];

                var sample = spectrumSample;
                // Both the sample and the weight are divided by 100 before multiplying; e.g. a
                // sample of 50 with XBar 10 adds 0.5 * 0.1 = 0.05 to X.
                xyz.X += ((sample.Value / 100) * (entry.XBar / 100));
                xyz.Y += ((sample.Value / 100) * (entry.YBar / 100));
                xyz.Z += ((sample.Value / 100) * (entry.ZBar / 100));
            }

            return xyz;
        }

        /// <summary>
        /// Converts each spectrum in order, so output index i matches input index i.
        /// </summary>
        public List<CIELab> SpectrumToLab(List<Spectrum> spectrumList)
        {
            var cieLabList = new List<CIELab>();

            foreach (Spectrum spectrum in spectrumList)
            {
                cieLabList.Add(SpectrumToLab(spectrum));
            }

            return cieLabList;
        }

        /// <summary>
        /// Goes from spectrum to XYZ to Lab, with both steps using the same observer.
        /// </summary>
        public CIELab SpectrumToLab(Spectrum spectrum)
        {
            return XYZtoLab(SpectrumToXYZCoordinate(spectrum));
        }

        /// <summary>
        /// Parses with the host's current culture, so the decimal separator expected in rawData
        /// follows the machine's settings.
        /// </summary>
        public static List<Spectrum> ParseRawSpectrumData(string rawData,
                                               List<SpectralAngle> spectralAngles,
                                               int beginWavelength,
                                               int endWavelength,
                                               int wavelengthIncrement,
                                               char[] delimiter)
        {
            return ParseRawSpectrumData(rawData,
                                        spectralAngles,
                                        beginWavelength,
                                        endWavelength,
                                        wavelengthIncrement,
                                        delimiter,
                                        CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Expects every wavelength for the first angle, then every wavelength for the next, and so
        /// on, with begin, end and increment shared by all angles.
        /// </summary>
        public static List<Spectrum> ParseRawSpectrumData(string rawData,
                                               List<SpectralAngle> spectralAngles,
                                               int beginWavelength,
                                               int endWavelength,
                                               int wavelengthIncrement,
                                               char[] delimiter,
                                               CultureInfo cultureInfo)
        {
            var spectrumCollection = new List<Spectrum>(spectralAngles.Count);

            // Integer division drops a partial last step; e.g. 400 to 700 by 10 gives 31 samples,
            // and 400 to 705 by 10 also gives 31. An increment of zero throws
            // DivideByZeroException.
            int totalSamples = ((endWavelength - beginWavelength) / wavelengthIncrement) + 1;

            // Split keeps empty entries, so a trailing delimiter adds an empty field that counts
            // toward the length check.
            string[] rawSamples = rawData.Split(delimiter);

            // The value count must equal angles times samples exactly; e.g. 2 angles of 31 samples
            // need 62 values, and 61 or 63 throws.
            if (rawSamples.Length != spectralAngles.Count*totalSamples)
            {
                throw new ApplicationException("invalid rawData");
            }

            int angleIndex = 0;

            foreach (SpectralAngle angle in spectralAngles)
            {
                var samples = new List<SpectrumSample>(totalSamples);

                for (int wavelengthIndex = 0; wavelengthIndex < totalSamples; wavelengthIndex++)
                {
                    int wavelength = beginWavelength + (wavelengthIndex*wavelengthIncrement);

                    // Angle-major offset: with 31 samples, angle 1 at wavelength index 0 reads
                    // rawSamples[31].
                    int index = wavelengthIndex + (angleIndex*totalSamples);

                    // A value that is not a number in the given culture throws FormatException,
                    // and no partial list is returned.
                    samples.Add(new SpectrumSample(wavelength, Double.Parse(rawSamples[index], cultureInfo)));
                }

                var spectrum = new Spectrum(angle, samples);

                spectrumCollection.Add(spectrum);

                angleIndex++;
            }

            return spectrumCollection;
        }

        /// <summary>
        /// Uses a comma as delimiter and parses with the invariant culture, so the decimal separator
        /// is a dot whatever the host's settings.
        /// </summary>
        public static List<Spectrum> ParseRawSpectrumData(string rawData,
                                               List<SpectralAngle> spectralAngles,
                                               int beginWavelength,
                                               int endWavelength,
                                               int wavelengthIncrement)
        {
            char[] delimiter = { ',' };

            return ParseRawSpectrumData(rawData,
                                        spectralAngles,
                                        beginWavelength,
                                        endWavelength,
                                        wavelengthIncrement,
                                        delimiter,
                                        CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
