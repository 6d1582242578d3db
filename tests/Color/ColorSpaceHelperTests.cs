/*
 * Checks the colour maths. The three ΔE formulas are tested against known values in both argument
 * orders. Raw reflectance text is parsed into per-angle spectra, and spectra are converted to Lab.
 * Further tests cover XYZ to RGB, the wording of a sample's difference from a standard, and the
 * chart built from that difference.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MITEVEX.Color.Common;
using MITEVEX.Color.Common.Model;
using Xunit;

namespace Backend.Tests.Color
{
    public class ColorSpaceHelperTests
    {
        // Pairs from Sharma, Wu and Dalal (2005), Table 1: high chroma (G ~ 0), a neutral colour,
        // hues 270 degrees apart, a low-chroma pair that needs the G step, and the 0/180 border.
        [Theory]
        [InlineData(50, 2.6772, -79.7751, 50, 0, -82.7485, 2.0425)]
        [InlineData(50, 0, 0, 50, -1, 2, 2.3669)]
        [InlineData(50, 2.5, 0, 50, 0, -2.5, 4.3065)]
        [InlineData(50, 2.5, 0, 56, -27, -3, 31.9030)]
        [InlineData(50, 2.49, -0.001, 50, -2.49, 0.0011, 7.2195)]
        [InlineData(60.2574, -34.0099, 36.2677, 60.4626, -34.1751, 39.4387, 1.2644)]
        public void DeltaE2000MatchesPublishedPairsInEitherOrder(double l1, double a1, double b1, double l2, double a2, double b2, double expected)
        {
            var lab1 = new CIELab(l1, a1, b1);
            var lab2 = new CIELab(l2, a2, b2);

            // Precision 4 compares to four decimals, and running both orders checks that the
            // formula treats its two colours symmetrically.
            Assert.Equal(expected, ColorSpaceHelper.DeltaE(new DeltaECalculationCIE2000(), lab1, lab2), 4);
            Assert.Equal(expected, ColorSpaceHelper.DeltaE(new DeltaECalculationCIE2000(), lab2, lab1), 4);
        }

        [Fact]
        public void DeltaEUsesTheChosenFormula()
        {
            var lab1 = new CIELab(50, 2.5, 0);
            var lab2 = new CIELab(56, -27, -3);

            // CIE76 is the plain distance: sqrt(6² + 29.5² + 3²) = sqrt(915.25) ≈ 30.2531.
            Assert.Equal(30.2531, ColorSpaceHelper.DeltaE(new DeltaECalculationCIE1976(), lab1, lab2), 4);
            Assert.Equal(27.9141, ColorSpaceHelper.DeltaE(new DeltaECalculationCIE1994(), lab1, lab2), 4);
        }

        [Fact]
        public void RawFlatSpectraBecomeNeutralLab()
        {
            // Two angles, 400..700 nm: a 100 % and a 50 % flat reflectance.
            string raw = string.Join(",", Enumerable.Repeat("100", 31).Concat(Enumerable.Repeat("50", 31)));
            // The 62 values are split in order, 31 per angle for 400, 410 … 700 nm, so the first
            // angle gets the run of 100s.
            var spectra = ColorSpaceHelper.ParseRawSpectrumData(raw, new List<SpectralAngle> { new SpectralAngle(15), new SpectralAngle(45) },
                400, 700, 10, new[] { ',' }, CultureInfo.InvariantCulture);

            List<CIELab> labs = new ColorSpaceHelper().SpectrumToLab(spectra);

            Assert.Equal(100, labs[0].L, 1);
            // A flat 50 % reflectance gives Y = 0.5, and L = 116 × 0.5^(1/3) − 16 ≈ 76.07. Flat
            // spectra carry no hue, so a and b stay near zero.
            Assert.Equal(76.07, labs[1].L, 1);
            Assert.All(labs, lab => Assert.True(Math.Abs(lab.A) < 0.05 && Math.Abs(lab.B) < 0.05));

            // Comma-separated data keeps its dot decimals on a host whose culture writes a decimal comma.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The overload without separator and culture is expected to read "50.5" as 50.5
                // even while the current culture is de-DE.
                var halves = ColorSpaceHelper.ParseRawSpectrumData(raw.Replace("100", "50.5"), new List<SpectralAngle> { new SpectralAngle(15), new SpectralAngle(45) }, 400, 700, 10);
                Assert.Equal(50.5, halves[0][400].Value);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SmoothSpectrumMatchesItsLabByOneNanometreIntegration()
        {
            // A smooth blue, 3 + 70 exp(-((wl - 450) / 40)^2) %; its Lab by summing CIE D65 and the CIE 1964
            // observer at 1 nm over 360..780 nm is 36.66/33.47/-76.16.
            var samples = Enumerable.Range(0, 31).Select(i => 400 + 10 * i)
                .Select(wl => new SpectrumSample(wl, 3 + 70 * Math.Exp(-Math.Pow((wl - 450) / 40.0, 2))));

            CIELab lab = new ColorSpaceHelper().SpectrumToLab(new Spectrum(new SpectralAngle(45), samples));

            // Only 31 samples at 10 nm over 400..700 nm are given, yet the result must lie within
            // ΔE2000 0.1 of the reference.
            Assert.InRange(ColorSpaceHelper.DeltaE(new DeltaECalculationCIE2000(), new CIELab(36.66, 33.47, -76.16), lab), 0, 0.1);
        }

        [Fact]
        public void D65WhiteConvertsToPureWhiteRgb()
        {
            // XYZ is given on a 0..1 scale with Y = 1, and D65 white must land exactly on
            // 255,255,255.
            var rgb = ColorSpaceHelper.XYZtoRGB(0.95047, 1.0, 1.08883);

            Assert.Equal(new RGB(255, 255, 255), rgb);
        }

        [Fact]
        public void DescribesDarkerRedderCleanerSampleLargestFirst()
        {
            var messages = ColorSpaceHelper.DescribeColorDifference(new CIELab(50, 20, 30), new CIELab(48, 25, 28));

            // From standard to sample, L falls by 2, a rises by 5 and chroma rises from about
            // 36.06 to 37.54. The expected list puts Red first and gives Dark the lightness delta
            // of −2.
            Assert.Equal(new[] { "Red", "Dark", "Clean" }, messages.Select(m => m.Message));
            Assert.Equal(-2, messages[1].Delta, 6);
        }

        [Fact]
        public void DescribingUnpairedListsThrows()
        {
            var face = new Face(new CIELab(50, 20, 30), "Door");

            // One standard face against two sample faces is rejected with ArgumentException.
            Assert.Throws<ArgumentException>(() => ColorSpaceHelper.DescribeColorDifference(new List<Face> { face }, new List<Face> { face, face }));
        }

        [Fact]
        public void ColorDifferenceChartShowsTheSamples()
        {
            var standard = new Face(new CIELab(50, 20, 30), "Door", "STD");
            var samples = new List<Face> { new Face(new CIELab(48, 25, 28), "Door", "S1") };

            var chart = ColorSpaceHelper.ColorDifferenceChart("Door", standard, samples, 600, 400);
            // The chart is looked up by series and title names. The S1 point on SeriesL carries
            // the lightness difference of −2.
            Assert.Contains(chart.Series["SeriesL"].Points, p => p.Label == "S1" && p.YValue == -2);
            Assert.Contains("Yellow", chart.Titles["HueTitle"].Text);
        }
    }
}
