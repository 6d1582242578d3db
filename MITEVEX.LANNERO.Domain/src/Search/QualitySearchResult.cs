/*
 * QualitySearchResult is one row of a quality search: years in use, formula number and prefix,
 * color name, quality code, sales number, product description, brand, application code and
 * description, and whether a custom formula exists. Every value except ColorName is readonly and
 * fixed by the constructor; ColorName is an auto-property that can be replaced later.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class QualitySearchResult
    {
        #region private members
        /// <summary>
        /// Years are kept as the strings given, with no parsing or range check.
        /// </summary>
        private readonly string _beginYearUsed;
        private readonly string _endYearUsed;
        private readonly string _formulaNumber;
        private readonly string _qualityCode;
        private readonly string _salesNumber;
        private readonly string _description;
        private readonly string _brandId;
        private readonly string _applicationCode;
        private readonly string _applicationDescription;
        private readonly bool _hasCustom;
        private readonly string _formulaPrefix;
        #endregion private members

        #region constructor
        /// <summary>
        /// All twelve arguments except hasCustom are strings taken by position, so passing them in
        /// the wrong order compiles and silently puts values in the wrong properties.
        /// </summary>
        public QualitySearchResult(string beginYearUsed,
                                   string endYearUsed,
                                   string formulaNumber,
                                   string colorName,
                                   string qualityCode,
                                   string salesNumber,
                                   string description,
                                   string brandId,
                                   string applicationCode,
                                   string applicationDescription,
                                   bool hasCustom,
                                   string formulaPrefix)
        {
            _beginYearUsed = beginYearUsed;
            _endYearUsed = endYearUsed;
            _formulaNumber = formulaNumber;
            ColorName = colorName;
            _qualityCode = qualityCode;
            _salesNumber = salesNumber;
            _description = description;
            _brandId = brandId;
            _applicationCode = applicationCode;
            _applicationDescription = applicationDescription;
            _hasCustom = hasCustom;
            _formulaPrefix = formulaPrefix;
        }
        #endregion constructor
        #region public properties
        public string FormulaPrefix
        {
            get { return _formulaPrefix; }
        }
        public string BeginYearUsed
        {
            get { return _beginYearUsed; }
        }

        public string EndYearUsed
        {
            get { return _endYearUsed; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
        }

        /// <summary>
        /// Settable, so the color name can be replaced after construction, unlike the readonly
        /// values around it.
        /// </summary>
        public string ColorName
        {
            get; set;
        }

        public string QualityCode
        {
            get { return _qualityCode; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        /// <summary>
        /// Returns the value passed as description; there is no separate description property.
        /// </summary>
        public string ProductQuality
        {
            get { return _description; }
        }

        public string BrandId
        {
            get { return _brandId; }
        }

        public string ApplicationCode
        {
            get { return _applicationCode; }
        }

        public string ApplicationDescription
        {
            get { return _applicationDescription; }
        }

        public bool HasCustom
        {
            get { return _hasCustom; }
        }
        #endregion public properties
    }
}
