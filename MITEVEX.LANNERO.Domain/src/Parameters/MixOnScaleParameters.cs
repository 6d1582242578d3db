/*
 * Carries the inputs for mixing a formula on a scale. These are formula type and identity, brand,
 * quality, ratio, product type, quantity and unit, application ID, search type and an optional mix
 * queue ID. Both public constructors feed one private constructor. The long one has no queue ID,
 * while the one-argument overload takes a queue ID and leaves every other value blank. IsNew,
 * IsCustom and IsUndercoatClearcoat are computed on each read from the queue ID and formula type,
 * so later setter calls change them.
 */
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class MixOnScaleParameters
    {
        /// <summary>
        /// Every constructor path overwrites these string.Empty initializers, so a null argument
        /// leaves the field null.
        /// </summary>
        private string _paintLabelId = string.Empty;
        private string _brandID = string.Empty;
        private string _qualityID = string.Empty;
        private string _alternateNumber = string.Empty;
        private string _formulaSalesNumber = string.Empty;
        private string _formulaNumber = string.Empty;
        private string _ratioID = string.Empty;
        private string _productType = string.Empty;
        private readonly string _applicationID = string.Empty;
        private string _mixQueueID = string.Empty;
        private FormulaType _formulaType;

        /// <summary>
        /// Passes an empty queue ID, so an object built this way reads IsNew as true until
        /// MixQueueID is set.
        /// </summary>
        public MixOnScaleParameters(FormulaType formulaType, bool isPaintOnly, string paintLabelID, string brandID, string qualityID, string ufn, string alternateNumber, string paintLableID, string formulaSalesNumber, string formulaNumber, string ratioID, string productType, decimal quantity, UnitOfMeasurement unitOfMeasure, string applicationID, SearchType searchType)
            : this(formulaType, isPaintOnly, paintLabelID, brandID, qualityID, ufn, alternateNumber, formulaSalesNumber, formulaNumber, ratioID, productType, quantity, unitOfMeasure, applicationID, searchType, string.Empty)
        {
        }

        /// <summary>
        /// Uses FormulaType.Standard, no paint-only flag, quantity 0, a null UnitOfMeasure and
        /// SearchType.Mix. IsNew is false unless the ID given is null or empty.
        /// </summary>
        public MixOnScaleParameters(string mixQueueID)
            : this(FormulaType.Standard, false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty, 0, null, string.Empty, SearchType.Mix, mixQueueID)
        {
        }

        private MixOnScaleParameters(FormulaType formulaType, bool isPaintOnly, string paintLabelId, string brandId, string qualityId, string ufn, string alternateNumber, string formulaSalesNumber, string formulaNumber, string ratioId, string productType, decimal quantity, UnitOfMeasurement unitOfMeasure, string applicationId, SearchType searchType, string mixQueueId)
        {
            _formulaType = formulaType;
            IsPaintOnly = isPaintOnly;
            _paintLabelId = paintLabelId;
            _brandID = brandId;
            _qualityID = qualityId;
            Ufn = ufn;
            _alternateNumber = alternateNumber;
            _formulaSalesNumber = formulaSalesNumber;
            _formulaNumber = formulaNumber;
            _ratioID = ratioId;
            _productType = productType;
            Quantity = quantity;
            UnitOfMeasure = unitOfMeasure;
            _applicationID = applicationId;
            SearchType = searchType;
            _mixQueueID = mixQueueId;
        }

        public FormulaType FormulaType
        {
            get { return _formulaType; }
            set { _formulaType = value; }
        }

        public bool IsPaintOnly { get; set; }

        public string PaintLabelID
        {
            get { return _paintLabelId; }
            set { _paintLabelId = value; }
        }

        public string BrandID
        {
            get { return _brandID; }
            set { _brandID = value; }
        }

        public string QualityID
        {
            get { return _qualityID; }
            set { _qualityID = value; }
        }

        public string Ufn { get; set; }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
            set { _alternateNumber = value; }
        }

        public string FormulaSalesNumber
        {
            get { return _formulaSalesNumber; }
            set { _formulaSalesNumber = value; }
        }

        public string FormulaNumber
        {
            get { return _formulaNumber; }
            set { _formulaNumber = value; }
        }

        public string RatioID
        {
            get { return _ratioID; }
            set { _ratioID = value; }
        }

        public string ProductType
        {
            get { return _productType; }
            set { _productType = value; }
        }

        /// <summary>
        /// Has no setter and a readonly field, so the constructor fixes the application ID; the
        /// queue-ID overload sets it to empty.
        /// </summary>
        public string ApplicationID
        {
            get { return _applicationID; }
        }

        public SearchType SearchType { get; set; }

        public string MixQueueID
        {
            get { return _mixQueueID; }
            set { _mixQueueID = value; }
        }

        public bool IsNew
        {
            // True only for a null or empty queue ID; any other text, even whitespace, reads as
            // not new.
            get { return string.IsNullOrEmpty(_mixQueueID); }
        }

        public bool IsCustom
        {
            get { return _formulaType == FormulaType.Custom; }
        }

        public bool IsUndercoatClearcoat
        {
            get { return _formulaType == FormulaType.UndercoatClearcoat; }
        }

        public decimal Quantity { get; set; }

        /// <summary>
        /// May be null, since the queue-ID constructor passes null.
        /// </summary>
        public UnitOfMeasurement UnitOfMeasure { get; set; }
    }
}
