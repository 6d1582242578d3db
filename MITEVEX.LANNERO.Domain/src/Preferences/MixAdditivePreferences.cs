/*
 * Holds one additive product's ID and name, fixed at construction, together with a checked flag.
 * The flag is the only member that can change afterwards.
 */
namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class MixAdditivePreferences
    {
        private readonly string _productID;
        private readonly string _productName;

        private bool _isChecked;

        public MixAdditivePreferences(string productID, string productName, bool isChecked)
        {
            _productID = productID;
            _productName = productName;
            _isChecked = isChecked;
        }

        public string ProductID
        {
            get { return _productID; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        /// <summary>
        /// This is the only setter in the class, so toggling the selection does not require a new
        /// instance.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }
    }
}
