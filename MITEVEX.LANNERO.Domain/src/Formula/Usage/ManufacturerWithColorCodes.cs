/*
 * Extends Manufacturer with a color code, VIN code and formula type fixed at construction, plus
 * color name, year range, exterior, accent code, model and custom usage ID that stay changeable.
 * The four constructors fill different subsets of these; anything not passed stays null or 0. Two
 * display strings join the color code with either the ID or the name. Equality is inherited, so
 * two instances with the same Name and ID compare equal even when their color codes differ.
 */
using System.Collections.Generic;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Formula.Usage
{
    public class ManufacturerWithColorCodes : Manufacturer
    {
        private readonly string _manufacturerColorCode;
        private readonly string _vinCode;
        private readonly FormulaType _formulaType;

        private string _colorName;
        private string _beginYear;
        private string _endYear;
        private string _exterior;
        private string _accentCode;
        private string _model;
        private int _customUsageId;


        /// <summary>
        /// Leaves ManufacturerColorCode null, so ManufacturerNameAndCode returns the name alone.
        /// </summary>
        public ManufacturerWithColorCodes(string id, string name, List<Model> modelList, string vinCode, FormulaType formulaType) : base(id, name, modelList)
        {
            _vinCode = vinCode;
            _formulaType = formulaType;
        }


        public ManufacturerWithColorCodes(string id, string name, List<Model> modelList, string manufacturerColorCode, string vinCode, FormulaType formulaType) : base(id, name, modelList)
        {
            _manufacturerColorCode = manufacturerColorCode;
            _vinCode = vinCode;
            _formulaType = formulaType;
        }

        /// <summary>
        /// Sets CustomUsageId but not AccentCode or Model, which stay null.
        /// </summary>
        public ManufacturerWithColorCodes(string id, string name, List<Model> modelList, string manufacturerColorCode, string vinCode, FormulaType formulaType, string colorName, string beginYear, string endYear, string exterior, int customUsageId) : base(id, name, modelList)
        {
            _manufacturerColorCode = manufacturerColorCode;
            _vinCode = vinCode;
            _formulaType = formulaType;
            _colorName = colorName;
            _beginYear = beginYear;
            _endYear = endYear;
            _exterior = exterior;
            _customUsageId = customUsageId;
        }

        /// <summary>
        /// Sets AccentCode and Model but leaves CustomUsageId at 0.
        /// </summary>
        public ManufacturerWithColorCodes(string id, string name, List<Model> modelList, string manufacturerColorCode, string vinCode, FormulaType formulaType, string colorName, string beginYear, string endYear, string exterior, string accentCode, string model) : base(id, name, modelList)
        {
            _manufacturerColorCode = manufacturerColorCode;
            _vinCode = vinCode;
            _formulaType = formulaType;
            _colorName = colorName;
            _beginYear = beginYear;
            _endYear = endYear;
            _exterior = exterior;
            _accentCode = accentCode;
            _model = model;
        }

        public string VinCode => _vinCode;

        public string ManufacturerColorCode => _manufacturerColorCode;

        public FormulaType FormulaType => _formulaType;

        /// <summary>
        /// Uses ID, not Name; Trim strips only outer spaces, so a null or empty code keeps the
        /// dash, and ID "12" with code "" yields "12 -".
        /// </summary>
        public string ManufacturerAndCode => $"{ID} - {_manufacturerColorCode}".Trim();


        /// <summary>
        /// Falls back to Name alone when the code is null or empty; Name "X" with code "1A" returns
        /// "X - 1A".
        /// </summary>
        public string ManufacturerNameAndCode
        {
            get
            {
                if (string.IsNullOrEmpty(_manufacturerColorCode))
                {
                    return Name;
                }
                return $"{Name} - {_manufacturerColorCode}".Trim();
            }
        }

        /// <summary>
        /// These are this class's own members; it derives from Manufacturer, not from FormulaUsage,
        /// so they are unrelated to FormulaUsage's members of the same names.
        /// </summary>
        public string ColorName { get { return _colorName; } set { _colorName = value; } }
        public string BeginYear { get { return _beginYear; } set { _beginYear = value; } }
        public string EndYear { get { return _endYear; } set { _endYear = value; } }
        public string Exterior { get { return _exterior; } set { _exterior = value; } }
        public string AccentCode { get { return _accentCode; } set { _accentCode = value; } }
        public string Model { get { return _model; } set { _model = value; } }
        public int CustomUsageId { get { return _customUsageId; } set { _customUsageId = value; } }
    }
}
