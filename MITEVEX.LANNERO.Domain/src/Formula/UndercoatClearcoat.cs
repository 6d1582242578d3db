/*
 * Two read-only holders: UndercoatClearcoatProduct is a brand, product ID and name triple, and
 * UndercoatClearcoat groups a list of such products under a category ID and name. Each object gets
 * its values only through its constructor. The product list is stored as passed, so the caller's
 * list and this object share it.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula
{
    #region UndercoatClearcoatProduct class

    public class UndercoatClearcoatProduct 
    {
        #region private members
        private readonly string _brandID;
        private readonly string _productID;
        private readonly string _productName;
        #endregion private members

        #region constructor
        public UndercoatClearcoatProduct(string brandID, string productID, string productName)
        {
            _brandID = brandID;
            _productID = productID;
            _productName = productName;
        }
        #endregion constructor

        #region public properties

        public string BrandID
        {
            get { return _brandID; }
        }

        public string ProductID
        {
            get { return _productID; }
        }

        public string ProductName
        {
            get { return _productName; }
        }
        #endregion public properties
    }
    #endregion UndercoatClearcoatProduct class

    public class UndercoatClearcoat
    {
        #region private members

        private readonly string _categoryID;
        private readonly string _categoryName;
        private readonly List<UndercoatClearcoatProduct> _undercoatClearcoatProductList; 
        #endregion private members

        #region constructor

        /// <summary>
        /// Leaves the category fields and the product list null, and because they are readonly they
        /// cannot be filled in later, so readers of UndercoatClearcoatProductList must allow for
        /// null.
        /// </summary>
        public UndercoatClearcoat()
        {
        }

        public UndercoatClearcoat(string categoryID, string categoryName, List<UndercoatClearcoatProduct> undercoatClearcoatProductList)
        {
            _categoryID = categoryID;
            _categoryName = categoryName;
            _undercoatClearcoatProductList = undercoatClearcoatProductList;
        } 
        #endregion constructor

        #region public properties
        public string CategoryName
        {
            get { return _categoryName; }
        }

        public string CategoryID
        {
            get { return _categoryID; }
        }

        /// <summary>
        /// Returns the stored list itself, so callers can add or remove products even though the
        /// property has no setter.
        /// </summary>
        public List<UndercoatClearcoatProduct> UndercoatClearcoatProductList
        {
            get { return _undercoatClearcoatProductList; }
        } 
        #endregion public properties
    }
}
