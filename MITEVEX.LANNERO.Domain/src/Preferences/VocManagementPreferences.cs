/*
 * Holds four VOC management switches: whether the feature is on, and whether a spray booth, a
 * vehicle category and a product category are required. Each flag is read and written through a
 * property over its own private field, and the constructor fills all four at once.
 */
namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class VocManagementPreferences
    {
        private bool _vocManagementEnabled;
        private bool _sprayBoothRequired;
        private bool _vehicleCategoryRequired;
        private bool _productCategoryRequired;

        /// <summary>
        /// This property only stores the value and leaves the three required flags untouched, so
        /// they keep their values while VOC management is off.
        /// </summary>
        public bool VocManagementEnabled
        {
            get
            {
                return _vocManagementEnabled;
            }
            set
            {
                _vocManagementEnabled = value;
            }
        }

        public bool SprayBoothRequired
        {
            get
            {
                return _sprayBoothRequired;
            }
            set
            {
                _sprayBoothRequired = value;
            }
        }

        public bool VehicleCategoryRequired
        {
            get
            {
                return _vehicleCategoryRequired;
            }
            set
            {
                _vehicleCategoryRequired = value;
            }
        }

        public bool ProductCategoryRequired
        {
            get
            {
                return _productCategoryRequired;
            }
            set
            {
                _productCategoryRequired = value;
            }
        }

        /// <summary>
        /// All four flags are positional bools, so the call must keep this order: enabled, spray
        /// booth, vehicle category, product category. A swap compiles without any error.
        /// </summary>
        public VocManagementPreferences(bool vocManagementEnabled,
                                        bool sprayBoothRequired,
                                        bool vehicleCategoryRequired,
                                        bool productCategoryRequired)
        {
            this._vocManagementEnabled = vocManagementEnabled;
            this._sprayBoothRequired = sprayBoothRequired;
            this._vehicleCategoryRequired = vehicleCategoryRequired;
            this._productCategoryRequired = productCategoryRequired;
        }
    }
}
