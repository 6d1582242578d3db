namespace MITEVEX.LANNERO.Domain.Formula
{
    /// <summary>
    /// Formula details used for two-tone colours. Every field, including Sequence and
    /// NumberOfFormulas, is a string and is parsed nowhere in this class.
    /// </summary>
    public class FormulaInfoForTuTone
    {
        /// <summary>
        /// Unique Formula Number
        /// </summary>
        public string Ufn { get; set; }

        /// <summary>
        /// Vehicle Color Code / FormulaSalesNumber
        /// </summary>
        public string FormulaSalesNumber { get; set; }

        /// <summary>
        /// Alternate Number
        /// </summary>
        public string Alternate { get; set; }

        /// <summary>
        /// Vehicle Color Name
        /// </summary>
        public string ColorName { get; set; }

        /// <summary>
        /// Color Scheme Code
        /// </summary>
        public string ColorSchemeCode { get; set; }

        /// <summary>
        /// Vehicle Color Code
        /// </summary>
        public string VehicleColorCode { get; set; }

        /// <summary>
        /// Accent Color Code
        /// </summary>
        public string AccentColorCode { get; set; }

        /// <summary>
        /// Sequence
        /// </summary>
        public string Sequence { get; set; }

        /// <summary>
        /// Number of Formulas
        /// </summary>
        public string NumberOfFormulas { get; set; }

        /// <summary>
        /// Vehicle Exterior Code
        /// </summary>
        public string VehiclePartId { get; set; }
    }
}
