using System;

namespace MITEVEX.LANNERO.Domain.Formula
{
    /// <summary>
    /// A cost suffix (cost code) with the product type it belongs to.
    /// </summary>
    [Serializable]
    public class CostSuffix : IDNamePair
    {
        public CostSuffix(string id, string name, string productType) : base(id, name)
        {
            ProductType = productType;
        }

        public string ProductType { get; set; }
    }
}
