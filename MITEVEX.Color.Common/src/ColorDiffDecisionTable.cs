/*
 * Maps a hue angle in degrees to words describing how a colour differs from a standard. The
 * constructor fills seven 45-degree sectors centred on 45 through 315, plus red split into two
 * 22.5-degree halves at 0–22.5 and 337.5–360. Find scans the sectors in list order and returns the
 * first whose closed range holds the angle. The three Get methods then pick the positive or
 * negative word for the sign of a lightness, chroma or hue difference. The entries are built once
 * in the constructor and exposed only by enumeration.
 */
using System.Collections.Generic;

namespace MITEVEX.Color.Common
{
    public class ColorDiffDecisionTable : IEnumerable<ColorDiffDecisionTableEntry>
    {
        List<ColorDiffDecisionTableEntry> _entries = new List<ColorDiffDecisionTableEntry>();

        public ColorDiffDecisionTable()
        {
            BuildEntries();
        }

        private void BuildEntries()
        {
            // Argument order is start, end, target colour, hue negative, hue positive, lightness
            // negative, lightness positive, chroma negative, chroma positive. For example, in the
            // yellow sector (67.5–112.5) a negative hue difference reads Red and a positive one
            // Green. Every sector uses the same lightness and chroma words.
            _entries.Add(new ColorDiffDecisionTableEntry(0.0, 22.5, Resources.ColorMathResources.Red, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(22.5, 67.5, Resources.ColorMathResources.Orange, Resources.ColorMathResources.Red, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(67.5, 112.5, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Red, Resources.ColorMathResources.Green, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(112.5, 157.5, Resources.ColorMathResources.Lime, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Green, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(157.5, 202.5, Resources.ColorMathResources.Green, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(202.5, 247.5, Resources.ColorMathResources.Aqua, Resources.ColorMathResources.Green, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(247.5, 292.5, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Green, Resources.ColorMathResources.Red, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(292.5, 337.5, Resources.ColorMathResources.Purple, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Red, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
            _entries.Add(new ColorDiffDecisionTableEntry(337.5, 360, Resources.ColorMathResources.Red, Resources.ColorMathResources.Blue, Resources.ColorMathResources.Yellow, Resources.ColorMathResources.Dark, Resources.ColorMathResources.Light, Resources.ColorMathResources.Dirty, Resources.ColorMathResources.Clean));
        }

        /// <summary>
        /// Both ends of each range are inclusive, so a boundary angle such as 67.5 matches the
        /// orange sector because it is listed before yellow. Negative angles, angles above 360 and
        /// NaN match nothing and give null.
        /// </summary>
        public ColorDiffDecisionTableEntry Find(double angle)
        {
            foreach (ColorDiffDecisionTableEntry entry in _entries)
            {
                if (entry.StartAngle <= angle & entry.EndAngle >= angle)
                {
                    return entry;
                }
            }

            return null;    
        }

        #region IEnumerable<ColorDiffDecisionTableEntry> Members

        public IEnumerator<ColorDiffDecisionTableEntry> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        /// <summary>
        /// The entry from Find is used without a null check, so the angle must already lie in
        /// 0–360.
        /// </summary>
        public string GetLightDifference(double angle, double deltaL)
        {
            ColorDiffDecisionTableEntry entry = Find(angle);
            
            return PosNeg(deltaL, entry.LightPositive, entry.LightNegative);
        }

        public string GetChromaDifferences(double angle, double deltaC)
        {
            ColorDiffDecisionTableEntry entry = Find(angle);
            return PosNeg(deltaC, entry.ChromaPositive, entry.ChromaNegative);
        }

        /// <summary>
        /// The hue sign picks between the sector's two neighbouring colours. For example, an angle
        /// of 150 falls in the lime sector, and a deltaH of 2 gives Green.
        /// </summary>
        public string GetHueDifferences(double angle, double deltaH)
        {
            ColorDiffDecisionTableEntry entry = Find(angle);
            return PosNeg(deltaH, entry.HuePositive, entry.HueNegative);
        }

        /// <summary>
        /// Returns null when the value is exactly zero, so an unchanged dimension gets no word. NaN
        /// also gives null, because both comparisons are false.
        /// </summary>
        private static string PosNeg(double value, string positiveResponse, string negativeResponse)
        {
            if (value > 0)
                return positiveResponse;
            else if (value < 0)
                return negativeResponse;
            else
                return null;
        }
    }
}
