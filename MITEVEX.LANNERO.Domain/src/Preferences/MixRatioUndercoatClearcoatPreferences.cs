/*
 * Groups MixRatioProduct entries under a category ID and name rather than a brand. The constructor
 * stores the values without copying or checking them, so a null list stays null.
 */
using MITEVEX.LANNERO.Domain.Formula.Mix;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class MixRatioUndercoatClearcoatPreferences
    {
        private readonly string _categoryID;
        private readonly string _categoryName;
        private readonly List<MixRatioProduct> _productList;

        public MixRatioUndercoatClearcoatPreferences(string categoryID, string categoryName,
                                                     List<MixRatioProduct> productList)
        {
            _categoryID = categoryID;
            _categoryName = categoryName;
            _productList = productList;
        }

        public string CategoryID
        {
            get { return _categoryID; }
        }

        public string CategoryName
        {
            get { return _categoryName; }
        }

        /// <summary>
        /// Returns the stored list reference itself, so edits made through it change this object's
        /// contents.
        /// </summary>
        public List<MixRatioProduct> ProductList
        {
            get { return _productList; }
        }
    }
}
