/*
 * Specialises a formula usage for custom formulas. It carries a CustomManufacturer and an optional
 * custom usage ID, and maps the manufacturer color code onto the base class's exterior code.
 */
using System.Diagnostics.CodeAnalysis;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    public class CustomFormulaUsage : FormulaUsage
    {
        private readonly int _customUsageId;

        public CustomFormulaUsage(CustomManufacturer manufacturer, string exteriorCode, string colorName, string beginYear,
                                 string endYear, string vinCode) : base(manufacturer, exteriorCode, colorName, beginYear, endYear, vinCode)
        { }          

        /// <summary>
        /// manufacturerCode is passed into the base exteriorCode slot. CustomUsageId stays 0 when
        /// the other constructor is used.
        /// </summary>
        public CustomFormulaUsage(int customUsageId, CustomManufacturer manufacturer, string manufacturerCode, string colorName, string beginYear,
                                 string endYear, string vinCode) : this(manufacturer, manufacturerCode, colorName, beginYear, endYear, vinCode)
        {
            _customUsageId = customUsageId;
 
        }

        /// <summary>
        /// Gets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        public CustomManufacturer Manufacturer
        {
            // The cast throws InvalidCastException if base.Manufacturer holds anything other than
            // a CustomManufacturer.
            get { return (CustomManufacturer)base.Manufacturer; }
        }

         /// <summary>
         /// Getting and setting both go through ExteriorCode, so the two properties always hold the
         /// same value.
         /// </summary>
         public override string ManufacturerColorCode
        {
            get { return ExteriorCode; }
            set { ExteriorCode = value; }
        }

         public int CustomUsageId
         {
             get { return _customUsageId; }
         }
    }
}
