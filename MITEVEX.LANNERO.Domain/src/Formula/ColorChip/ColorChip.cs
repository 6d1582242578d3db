using System;

namespace MITEVEX.LANNERO.Domain.Formula.ColorChip
{
    /// <summary>
    /// Color Chip Class
    /// </summary>
    public class ColorChip
    {
        /// <summary>
        /// Every field is set only in the constructor, so a chip cannot be changed once built.
        /// </summary>
        private readonly string _binderName;
        private readonly string _manufacturerName;
        private readonly string _paintLabelId;
        private readonly string _ufn;
        private readonly string _alternateNumber;
        private readonly string _brandId;
        private readonly string _qualityId;
        private readonly string _qualityName;
        private readonly string _salesNumber;
        private readonly string _page;
        private readonly string _chipNumber;


        /// <summary>
        /// Paint Manufacturer Binder Name for the Color Chip
        /// </summary>
        public string BinderName
        {
            get { return _binderName; }
        }

        /// <summary>
        /// Manufacturer Name for the Color Chip
        /// </summary>
        public string ManufacturerName
        {
            get { return _manufacturerName; }
        }

        /// <summary>
        /// Paint Label ID for the Color Chip
        /// </summary>
        public string PaintLabelId
        {
            get { return _paintLabelId; }
        }

        /// <summary>
        /// Universal Formula Number of the Color Chip
        /// </summary>
        public string Ufn
        {
            get { return _ufn; }
        }

        /// <summary>
        /// Formula Alternate Number for the Color Chip
        /// </summary>
        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        /// <summary>
        /// Brand ID for the Color Chip
        /// </summary>
        public string BrandId
        {
            get { return _brandId; }
        }

        /// <summary>
        /// Quality ID for the Color Chip
        /// </summary>
        public string QualityId
        {
            get { return _qualityId; }
        }

        /// <summary>
        /// Quality Name for the Color Chip
        /// </summary>
        public string QualityName
        {
            get { return _qualityName; }
        }

        /// <summary>
        /// Sales Number for the Color Chip
        /// </summary>
        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        /// <summary>
        /// Page for the Color Chip
        /// </summary>
        public string Page
        {
            get { return _page; }
        }

        /// <summary>
        /// Chip Number for the Color Chip
        /// </summary>
        public string ChipNumber
        {
            get { return _chipNumber; }
        }

        /// <summary>
        /// Color Chip
        /// </summary>
        /// <param name="binderName">Paint Manufacturer Binder Name</param>
        /// <param name="manufacturerName">Manufacturer Name for the Color Chip</param>
        /// <param name="paintLabelID">Paint Label ID</param>
        /// <param name="ufn">Universal Formula Number</param>
        /// <param name="alternateNumber">Formula Alternate Number</param>
        /// <param name="brandID">Paint Brand ID</param>
        /// <param name="qualityID">Quality ID</param>
        /// <param name="qualityName">Quality Name</param>
        /// <param name="salesNumber">Sales Number</param>
        /// <param name="page">Page</param>
        /// <param name="chipNumber">Chip Number</param>
        public ColorChip(string binderName, string manufacturerName, string paintLabelID,
                         string ufn, string alternateNumber,
            string brandID, string qualityID,
            string qualityName, string salesNumber, string page, string chipNumber)
        {
            // Each argument is stored as given. Null or empty values are not replaced.
            _binderName = binderName;
            _manufacturerName = manufacturerName;
            _paintLabelId = paintLabelID;
            _ufn = ufn;
            _alternateNumber = alternateNumber;
            _brandId = brandID;
            _qualityId = qualityID;
            _qualityName = qualityName;
            _salesNumber = salesNumber;
            _page = page;
            _chipNumber = chipNumber;
        }
    }

    /// <summary>
    /// Where a formula's chip is found, by binder, page and chip number. UniqueFormulaNumber,
    /// FormulaNumber and GraphId stay settable; the rest is fixed at construction.
    /// </summary>
    public class ColorChipLocation
    {
        private readonly string _qualityCode;
        private readonly string _alternateNumber;
        private readonly string _binderType;
        private readonly string _binderName;
        private readonly string _manufacturer;
        private readonly string _page;
        private readonly string _chipNumber;
        private readonly DateTime _effectiveDate;

        public ColorChipLocation(string qualityCode, string uniqueFormulaNumber,
                                 string formulaNumber, string alternateNumber,
                                 string binderType, string binderName, string manufacturer,
                                 string page, string chipNumber, DateTime effectiveDate)
        {
            // GraphId is not a constructor argument and stays null until it is set.
            UniqueFormulaNumber = uniqueFormulaNumber;
            FormulaNumber = formulaNumber;
            _qualityCode = qualityCode;
            _alternateNumber = alternateNumber;
            _binderType = binderType;
            _binderName = binderName;
            _manufacturer = manufacturer;
            _page = page;
            _chipNumber = chipNumber;
            _effectiveDate = effectiveDate;
        }

        public string UniqueFormulaNumber { get; set; }

        public string FormulaNumber { get; set; }

        public string GraphId { get; set; }

        public string QualityCode
        {
            get { return _qualityCode; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public string BinderType
        {
            get { return _binderType; }
        }

        public string BinderName
        {
            get { return _binderName; }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
        }

        public string Page
        {
            get { return _page; }
        }

        public string ChipNumber
        {
            get { return _chipNumber; }
        }

        public DateTime EffectiveDate
        {
            get { return _effectiveDate; }
        }
    }
}
