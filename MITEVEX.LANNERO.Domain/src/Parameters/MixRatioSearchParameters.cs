/*
 * Holds the mutable filters for a mix-ratio lookup: brand, category, product and its display name,
 * a colour flag, a ratio ID, formula type and a flag for setting the default ratio.
 */
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.Parameters
{
    public class MixRatioSearchParameters
    {
        private FormulaType _formulaType;
        private string _brand;
        private string _category;
        private string _product;
        private string _productDisplayName;
        private bool _isColor;
        private string _ratioID;
        private bool _setDefaultMixRatio;

        /// <summary>
        /// Leaves FormulaType at its enum default and SetDefaultMixRatio false; callers set them
        /// afterwards when needed. No argument is checked, so null values pass through.
        /// </summary>
        public MixRatioSearchParameters(string brand, string category, string product, string productDisplayName, bool isColor, string ratioID)
        {
            _brand = brand;
            _category = category;
            _product = product;
            _productDisplayName = productDisplayName;
            _isColor = isColor;
            _ratioID = ratioID;
        }

        public string Brand
        {
            get { return _brand; }
            set { _brand = value; }
        }

        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string ProductDisplayName
        {
            get { return _productDisplayName; }
            set { _productDisplayName = value; }
        }

        /// <summary>
        /// Product and ProductDisplayName are stored separately, so changing one does not update
        /// the other.
        /// </summary>
        public string Product
        {
            get { return _product; }
            set { _product = value; }
        }

        public bool IsColor
        {
            get { return _isColor; }
            set { _isColor = value; }
        }

        public string RatioID
        {
            get { return _ratioID; }
            set { _ratioID = value; }
        }

        public FormulaType FormulaType
        {
            get { return _formulaType; }
            set { _formulaType = value; }
        }

        public bool SetDefaultMixRatio
        {
            get { return _setDefaultMixRatio; }
            set { _setDefaultMixRatio = value; }
        }
    }
}
