/*
 * Holds one product's identifier, display name and list of Ratio values, all set once by the
 * constructor and exposed read-only. The list stored is the caller's own instance, so changes made
 * through RatioList are seen by every holder of that list.
 */
using System.Collections.Generic;

namespace MITEVEX.LANNERO.Domain.Formula.Mix
{
    public class MixRatioProduct
    {
        private readonly string _productID;
        private readonly string _productName;
        private readonly List<Ratio> _ratioList;

        public MixRatioProduct(string productID, string productName, List<Ratio> ratioList)
        {
            _productID = productID;
            _productName = productName;
            _ratioList = ratioList;
        }

        public string ProductID
        {
            get { return _productID; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public List<Ratio> RatioList
        {
            get { return _ratioList; }
        }
    }
}
