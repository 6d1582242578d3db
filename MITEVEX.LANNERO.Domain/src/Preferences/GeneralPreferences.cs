/*
 * Holds general preferences as mutable properties, all but CurrencyCode set through one
 * constructor. Enterprise Library validation attributes declare the allowed ranges for the
 * discount and the mix amount. They take effect only when a validator is run over the object, not
 * in the setters, so out-of-range values can be stored.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class GeneralPreferences
    {
        /// <summary>
        /// CurrencyCode is not among the parameters and stays null until it is set.
        /// </summary>
        public GeneralPreferences(bool autoMakeSprayable, float discountListPrice,
            float defaultMixAmount, string defaultMixAmountUOM, string defaultContainerSize,
            string employeeTimeout, bool showModels, bool formulaCosting, bool iFex, string pourStyle,
            string timeZonePreference)
        {
            AutoMakeSprayable = autoMakeSprayable;
            DiscountListPrice = discountListPrice;
            DefaultMixAmount =defaultMixAmount;          
            DefaultMixAmountUOM = defaultMixAmountUOM;
            DefaultContainerSize = defaultContainerSize;
            EmployeeTimeout = employeeTimeout;
            ShowModels = showModels;
            FormulaCosting = formulaCosting;
            IFex = iFex;
            PourStyle = pourStyle;
            this.TimeZonePreference = timeZonePreference;
        }

        public bool AutoMakeSprayable { get; set; }

        /// <summary>
        /// The bounds are inclusive: -100 and 100 pass, while 100.5 fails with the message
        /// template.
        /// </summary>
        [NotNullValidator]
        [RangeValidator(typeof(float), "-100", RangeBoundaryType.Inclusive, "100", RangeBoundaryType.Inclusive, MessageTemplate = "Should be a number between -100 and 100")]
        public float DiscountListPrice { get; set; }

        /// <summary>
        /// Zero is allowed, so a validated mix amount may still be 0, and 99999 is the largest
        /// value that passes.
        /// </summary>
        [NotNullValidator]
        [RangeValidator(typeof(float), "0", RangeBoundaryType.Inclusive, "99999", RangeBoundaryType.Inclusive, MessageTemplate = "Should be a number between 0 and 99999")]
        public float DefaultMixAmount { get; set; }
        public string DefaultMixAmountUOM { get; set; }
        public string DefaultContainerSize { get; set; }
        public string EmployeeTimeout { get; set; }
        public bool ShowModels { get; set; }
        public bool FormulaCosting { get; set; }
        public bool IFex { get; set; }
        public string PourStyle { get; set; }
        public string TimeZonePreference { get; set; }
        public string CurrencyCode { get; set; }
    }
}
