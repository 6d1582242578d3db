using System.Globalization;
using System.Threading;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Common
{
    public static class Functions
    {
        /// <summary>
        /// Gives the thread the culture (e.g. "fr-CA") for formatting and for translated texts.
        /// </summary>
        public static void SetThreadCulture(string culture, Thread thread)
        {
            var cultureInfo = CultureInfo.CreateSpecificCulture(culture);
            thread.CurrentCulture = cultureInfo;
            thread.CurrentUICulture = cultureInfo;
        }

        /// <summary>
        /// The formula type of a queued mix from its alternate number and ratio: an alternate number
        /// longer than two characters is Custom; no alternate number with a ratio is
        /// UndercoatClearcoat, without one Other; anything else is Standard.
        /// </summary>
        public static FormulaType GetFormulaType(string alternateNumber, int ratioId)
        {
            alternateNumber = alternateNumber ?? string.Empty;
            if (alternateNumber.Length > 2)
                return FormulaType.Custom;
            if (alternateNumber.Length == 0)
                return ratioId > 0 ? FormulaType.UndercoatClearcoat : FormulaType.Other;
            return FormulaType.Standard;
        }
    }
}
