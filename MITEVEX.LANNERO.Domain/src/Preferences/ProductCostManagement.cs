namespace MITEVEX.LANNERO.Domain.Preferences
{
    /// <summary>
    /// Product Cost Management
    /// </summary>
    public class ProductCostManagement
    {
        /// <summary>
        /// Every field is set once in the constructor. A changed cost or checked state needs a new
        /// instance.
        /// </summary>
        private readonly string _productNo;
        private readonly string _productName;
        private readonly string _productContainerSize;
        private readonly decimal _productCost;
        private readonly bool _isChecked;
        private readonly bool _recordExist;
        private readonly bool _isAdditive;

        /// <summary>
        /// Product Cost Management
        /// </summary>
        /// <param name="productNo">Product No</param>
        /// <param name="productName">Product Name</param>
        /// <param name="productContainerSize">ProductContainer Size</param>
        /// <param name="productCost">Product Cost</param>
        /// <param name="isChecked">Record is Checked</param>
        /// <param name="recordExist">Record Exists</param>
        /// <param name="isAdditive">Product is Additive</param>
        public ProductCostManagement(string productNo, string productName, string productContainerSize, decimal productCost, bool isChecked, bool recordExist, bool isAdditive)
        {
            // The cost is stored as given, with no check for negative or zero values.
            _productNo = productNo;
            _productName = productName;
            _productContainerSize = productContainerSize;
            _productCost = productCost;
            _isChecked = isChecked;
            _recordExist = recordExist;
            _isAdditive = isAdditive;
        }

        /// <summary>
        /// Returns the Product Number
        /// </summary>
        public string ProductNo
        {
            get { return _productNo; }
        }

        /// <summary>
        /// Returns the Prodcut Name
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
        }

        /// <summary>
        /// Returns the Container Size
        /// </summary>
        public string ProductContainerSize
        {
            get { return _productContainerSize; }
        }
        
        /// <summary>
        /// Returns the Cost of this product
        /// </summary>
        public decimal ProductCost
        {
            get { return _productCost; }
        }

        /// <summary>
        /// Returns if this Record is Checked
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
        }

        /// <summary>
        /// Returns if this Record Exists
        /// </summary>
        public bool RecordExist
        {
            get { return _recordExist; }
        }

        /// <summary>
        /// Returns IsAdditive information
        /// </summary>
        public bool IsAdditive
        {
            get { return _isAdditive;}
        }
    }
}
