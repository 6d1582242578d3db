/*
 * Abstract base describing where a formula's color is used: manufacturer, exterior code, color
 * name, year range and VIN code. The protected constructor sets all six, the parameterless one
 * leaves them null, and each derived class decides how ManufacturerColorCode is stored.
 */
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    public abstract class FormulaUsage
    {
        protected FormulaUsage(Manufacturer manufacturer, string exteriorCode, string colorName, string beginYear,
            string endYear, string vinCode)
        {
            Manufacturer = manufacturer;
            ExteriorCode = exteriorCode;
            ColorName = colorName;
            BeginYear = beginYear;
            EndYear = endYear;
            VinCode = vinCode;
        }

        /// <summary>
        /// Though public, it runs only while a derived class is being constructed, since the type
        /// is abstract.
        /// </summary>
        public FormulaUsage()
        {
        }

        public abstract string ManufacturerColorCode { get; set; }

        public Manufacturer Manufacturer { get; set; }
        public string ExteriorCode { get; set; }
        public string ColorName { get; set; }
        public string BeginYear { get; set; }
        public string EndYear { get; set; }
        public string VinCode { get; set; }
    }
}
