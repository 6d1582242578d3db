/*
 * Exposes the colour-difference words from the resource class as static fields. Each value is read
 * once, when the static fields are initialized, so later changes to whatever the resource lookup
 * depends on do not change them.
 */
namespace MITEVEX.Color.Common
{
    public struct ColorDescriptionConstants
    {
        public static readonly string Red = Resources.ColorMathResources.Red;
        public static readonly string Blue = Resources.ColorMathResources.Blue;
        public static readonly string Yellow = Resources.ColorMathResources.Yellow;
        public static readonly string Orange = Resources.ColorMathResources.Orange;
        public static readonly string Green = Resources.ColorMathResources.Green;
        public static readonly string Lime = Resources.ColorMathResources.Lime;
        public static readonly string Aqua = Resources.ColorMathResources.Aqua;
        public static readonly string Purple = Resources.ColorMathResources.Purple;
        /// <summary>
        /// The light and chroma fields map the sign of a difference to a word: negative lightness
        /// to Dark, positive to Light, negative chroma to Dirty and positive chroma to Clean.
        /// </summary>
        public static readonly string LightNegative = Resources.ColorMathResources.Dark;
        public static readonly string LightPositive = Resources.ColorMathResources.Light;
        public static readonly string ChromaNegative = Resources.ColorMathResources.Dirty;
        public static readonly string ChromaPositive = Resources.ColorMathResources.Clean;
    }
}
