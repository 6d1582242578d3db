/*
 * CustomFormulaParameters carries the inputs for building a custom formula: whether it starts from
 * scratch or is paint only, brand, quality, ufn, alternate and sales numbers, ratio, product type,
 * application layer, unit of measure, cost suffix and quantity. The flags, ratio ID, product type
 * and ufn are readonly and fixed by the constructor. The other values have setters and can be
 * filled in or changed afterwards. The eleven-argument constructor chains to the thirteen-argument
 * one.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    [Serializable]
    public class CustomFormulaParameters
    {
        #region private members

        private readonly bool _isFromScratch;
        private readonly bool _isPaintOnly;

        /// <summary>
        /// The string.Empty initializers only matter when a constructor leaves the field alone, as
        /// the one-argument constructor does; the full constructor overwrites them with whatever is
        /// passed, including null.
        /// </summary>
        private string _brandID = string.Empty;
        private string _qualityID = string.Empty;
        private readonly string _ufn;
        private string _alternateNumber = string.Empty;
        private string _formulaSalesNumber = string.Empty;
        private readonly string _ratioID = string.Empty;
        private readonly string _productType = string.Empty;
        private string _applicationLayerID = string.Empty;
        /// <summary>
        /// No constructor assigns this field, so every instance starts with "Q" until
        /// UnitOfMeasureID is set.
        /// </summary>
        private string _unitOfMeasureID = "Q";
        private string _costSuffixID;
        private string _costSuffix;
        private decimal _quantity;
        #endregion private members

        #region constructor
        /// <summary>
        /// Only the from-scratch flag is set here. IsPaintOnly is false, Quantity is 0, Ufn,
        /// CostSuffixID and CostSuffix are null, and the remaining strings are empty. RatioID and
        /// ProductType stay empty for good because they are readonly.
        /// </summary>
        public CustomFormulaParameters(bool isFromScratch)
        {
            _isFromScratch = isFromScratch;
        }

        /// <summary>
        /// Fills the cost suffix ID and the cost suffix with empty strings by chaining to the full
        /// constructor.
        /// </summary>
        public CustomFormulaParameters(bool isFromScratch, bool isPaintOnly, string brandID, string qualityID, string ufn,
                                       string alternateNumber, string formulaSalesNumber, string ratioID, string productType, 
                                       string applicationLayerID, decimal quantity)
            : this(isFromScratch, isPaintOnly, brandID, qualityID, ufn, alternateNumber, formulaSalesNumber, ratioID, productType,
                   applicationLayerID, string.Empty, string.Empty, quantity)
        {
            
        }

        public CustomFormulaParameters(bool isFromScratch, bool isPaintOnly, string brandID, string qualityID, string ufn,
                                       string alternateNumber, string formulaSalesNumber, string ratioID, string productType,
                                       string applicationLayerID, string costSuffixID, string costSuffix, decimal quantity)
        {
            _isFromScratch = isFromScratch;
            _isPaintOnly = isPaintOnly;
            _brandID = brandID;
            _qualityID = qualityID;
            _ufn = ufn;
            _alternateNumber = alternateNumber;
            _formulaSalesNumber = formulaSalesNumber;
            _ratioID = ratioID;
            _productType = productType;
            _applicationLayerID = applicationLayerID;
            _costSuffixID = costSuffixID;
            _costSuffix = costSuffix;
            _quantity = quantity;
        }
        #endregion constructor

        #region public properties
        public bool IsFromScratch
        {
            get { return _isFromScratch; }
        }

        public bool IsPaintOnly
        {
            get { return _isPaintOnly; }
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

        public string RatioID
        {
            get { return _ratioID; }
        }

        public string ProductType
        {
            get { return _productType; }
        }

        public string ApplicationLayerID
        {
            get { return _applicationLayerID; }
            set { _applicationLayerID = value; }
        }

        public string UnitOfMeasureID
        {
            get { return _unitOfMeasureID; }
            set { _unitOfMeasureID = value; }
        }

        public string CostSuffixID
        {
            get { return _costSuffixID; }
            set { _costSuffixID = value; }
        }

        public string CostSuffix
        {
            get { return _costSuffix; }
            set { _costSuffix = value; }
        }

        /// <summary>
        /// Zero when the one-argument constructor is used; there is no range check on assignment.
        /// </summary>
        public decimal Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }
        #endregion public properties
    }
}
