/*
 * Holds one hue sector of the decision table: its angle range in degrees, a target colour, and the
 * words for the negative and positive direction of hue, lightness and chroma differences. Find
 * returns these same instances, and every property is settable, so changing a returned entry
 * changes the table.
 */
namespace MITEVEX.Color.Common
{
    public class ColorDiffDecisionTableEntry
    {
        public ColorDiffDecisionTableEntry(double startAngle, double endAngle, string targetColor, string hueNegative, string huePositive, string lightNegative, string lightPositive, string chromaNegative, string chromaPositive)
        {
            StartAngle = startAngle;
            EndAngle = endAngle;
            TargetColor = targetColor;
            HueNegative = hueNegative;
            HuePositive = huePositive;
            LightNegative = lightNegative;
            LightPositive = lightPositive;
            ChromaNegative = chromaNegative;
            ChromaPositive = chromaPositive;
        }

        /// <summary>
        /// StartAngle and EndAngle are both inclusive in Find, so adjacent entries share their
        /// boundary angle.
        /// </summary>
        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public string TargetColor { get; set; }

        public string HueNegative { get; set; }

        public string HuePositive { get; set; }

        public string LightNegative { get; set; }

        public string LightPositive { get; set; }

        public string ChromaNegative { get; set; }

        public string ChromaPositive { get; set; }
    }
}
