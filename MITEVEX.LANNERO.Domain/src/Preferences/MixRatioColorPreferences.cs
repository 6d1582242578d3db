/*
 * Groups the MixRatioProduct entries of one brand under the brand's ID and name. All three values
 * are set once by the constructor and exposed read-only. The stored list is still the caller's
 * instance, so items can be added or removed through ProductList.
 */
using MITEVEX.LANNERO.Domain.Formula.Mix;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class MixRatioColorPreferences
    {
        private readonly string _brandID;
        private readonly string _brandName;
        private readonly List<MixRatioProduct> _productList;

        public MixRatioColorPreferences(string brandID, string brandName, List<MixRatioProduct> productList)
        {
            _brandID = brandID;
            _brandName = brandName;
            _productList = productList;
        }

        public string BrandID
        {
            get { return _brandID; }
        }

        public string BrandName
        {
            get { return _brandName; }
        }

        public List<MixRatioProduct> ProductList
        {
            get { return _productList; }
        }
    }
}
