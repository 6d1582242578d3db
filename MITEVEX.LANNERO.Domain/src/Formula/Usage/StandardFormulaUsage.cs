/*
 * Describes where a standard formula applies: the manufacturer, model, vehicle parts, year range,
 * VIN code, and exterior and accent color codes. It derives the manufacturer color code from the
 * two color codes. The full constructor passes the shared values to FormulaUsage and also assigns
 * them to the same-named properties declared here.
 */
using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    public class StandardFormulaUsage : FormulaUsage
    {
        /// <summary>
        /// The base constructor receives the manufacturer, exterior code, color name, years and
        /// VIN. The same values are then set on this class's properties, which are the ones
        /// ManufacturerColorCode reads.
        /// </summary>
        public StandardFormulaUsage(string exteriorCode, string accentCode, string colorName, Manufacturer manufacturer, Model model, List<VehiclePart> vehicleParts, string beginYear, string endYear, string vinCode)
            : base(manufacturer, exteriorCode, colorName, beginYear, endYear, vinCode)
        {
            AccentCode = accentCode;
            Model = model;
            VehicleParts = vehicleParts;
            ExteriorCode = exteriorCode;
            Manufacturer = manufacturer;
            ColorName = colorName;
            BeginYear = beginYear;
            EndYear = endYear;
            VinCode = vinCode;
        }

        public StandardFormulaUsage()
        {
        }

        public string AccentCode { get; set; }

        public List<VehiclePart> VehicleParts { get; set; }

        public Model Model { get; set; }

        public string ExteriorCode { get; set; }

        public Manufacturer Manufacturer { get; set; }

        public string ColorName { get; set; }

        public string BeginYear { get; set; }

        public string EndYear { get; set; }

        public string VinCode { get; set; }

        /// <summary>
        /// Exterior "A1" with accent "B2" gives "A1, B2". An empty or null exterior returns the
        /// accent alone, which may itself be null or empty. An empty accent returns the exterior
        /// alone. The setter discards any value assigned.
        /// </summary>
        public override string ManufacturerColorCode
        {
            get
            {
                if (String.IsNullOrEmpty(ExteriorCode))
                {
                    return AccentCode;
                }
                if (String.IsNullOrEmpty(AccentCode))
                {
                    return ExteriorCode;
                }
                return String.Format("{0}, {1}", ExteriorCode, AccentCode);
            }
            set { }
        }
    }
}
