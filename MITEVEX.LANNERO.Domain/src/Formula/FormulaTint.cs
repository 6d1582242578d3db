/*
 * Describes one tint in a formula: identifiers, gram amount, share of the whole formula, alternate
 * details and spectral data, all freely settable.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula
{
    public class FormulaTint
    {
        private decimal _percentage;

        public string ID { get; set; }
        public string Name { get; set; }
        public decimal Grams { get; set; }
        /// <summary>
        /// Rounded to four decimals, midpoint away from zero, both when stored and when read;
        /// setting 12.34565 stores 12.3457. Until set, it reads 0.
        /// </summary>
        public decimal PercentageOfTotalFormula
        {
            get { return System.Math.Round(_percentage, 4, System.MidpointRounding.AwayFromZero); }
            set { _percentage = System.Math.Round(value, 4, System.MidpointRounding.AwayFromZero); }
        }
        
        public string AlternateNumber { get; set; }
        public string AlternateDescription { get; set; }
        public bool IsCustom { get; set; }
        public string Ufn { get; set; }
        public List<SpectralData> SpectralDataList { get; set; }
    }
}
