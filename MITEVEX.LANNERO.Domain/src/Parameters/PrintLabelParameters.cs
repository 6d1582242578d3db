/*
 * Bundles the inputs for printing a label: brand, quality, product type, UFN, sales and alternate
 * numbers, container quantity and unit, scratch flag, formula type, ratio and manufacturer
 * details. The constructor sets every value, and only ContainerQuantity and UnitOfMeasure have
 * setters, so a caller can change the amount or unit and reuse the same object. IsCustomFormula
 * and IsUndercoatClearcoat are derived from the formula type and cannot change.
 */
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class PrintLabelParameters
    {
        private readonly string _brandId;
        private readonly string _qualityId;
        private readonly string _productTypeId;
        private readonly string _ufn;
        private readonly string _salesNumber;
        private readonly string _alternateNumber;
        /// <summary>
        /// Not readonly because ContainerQuantity and UnitOfMeasure have setters.
        /// </summary>
        private decimal _containerQuantity;
        private UnitOfMeasurement _unitOfMeasure;
        private readonly bool _isFromScratch;
        private readonly FormulaType _formulaType;
        private readonly int _ratioId;
        private readonly string _manufacturer;
        private readonly string _manufacturerCode;

        /// <summary>
        /// Despite its name, unitOfMeasureId is a UnitOfMeasurement value and is stored as it is.
        /// </summary>
        public PrintLabelParameters(string brandId, string qualityId, string productTypeId, string ufn, string salesNumber, string alternateNumber, decimal containerQuantity, UnitOfMeasurement unitOfMeasureId, bool isFromScratch, FormulaType formulaType, int ratioId, string manufacturer, string manufacturerCode)
        {
            _brandId = brandId;
            _qualityId = qualityId;
            _productTypeId = productTypeId;
            _ufn = ufn;
            _salesNumber = salesNumber;
            _alternateNumber = alternateNumber;
            _containerQuantity = containerQuantity;
            _unitOfMeasure = unitOfMeasureId;
            _isFromScratch = isFromScratch;
            _formulaType = formulaType;
            _ratioId = ratioId;
            _manufacturer = manufacturer;
            _manufacturerCode = manufacturerCode;
        }

        public string BrandId
        {
            get { return _brandId; }
        }

        public string QualityId
        {
            get { return _qualityId; }
        }

        public string ProductTypeId
        {
            get { return _productTypeId; }
        }

        public string Ufn
        {
            get { return _ufn; }
        }

        public string SalesNumber
        {
            get { return _salesNumber; }
        }

        public string AlternateNumber
        {
            get { return _alternateNumber; }
        }

        public decimal ContainerQuantity
        {
            get { return _containerQuantity; }
            set { _containerQuantity = value; }
        }

        public UnitOfMeasurement UnitOfMeasure
        {
            get { return _unitOfMeasure; }
            set { _unitOfMeasure = value; }
        }

        public bool IsFromScratch
        {
            get { return _isFromScratch; }
        }

        public bool IsCustomFormula
        {
            get { return _formulaType == FormulaType.Custom; }
        }

        public FormulaType FormulaType
        {
            get { return _formulaType; }
        }

        /// <summary>
        /// An int here, while MixHeader exposes RatioID as a string.
        /// </summary>
        public int RatioId
        {
            get { return _ratioId; }
        }

        /// <summary>
        /// Manufacturer and ManufacturerCode are plain strings, not the Manufacturer type, so no
        /// model list or equality rules come with them.
        /// </summary>
        public string Manufacturer
        {
            get { return _manufacturer; }
        }

        public string ManufacturerCode
        {
            get { return _manufacturerCode; }
        }

        /// <summary>
        /// True only for CommercialUC, the same test MixHeader applies.
        /// </summary>
        public bool IsUndercoatClearcoat
        {
            get { return (_formulaType == FormulaType.CommercialUC);  }
        }
    }
}
