/*
 * A serializable search key of product, brand, category and user id, filled either through the
 * four-argument constructor or one property at a time after the empty one.
 */
using System;

namespace MITEVEX.LANNERO.Domain.Keys
{
    [Serializable]
    public class MixRatioSearchKey
    {
        public string ProductId { get; set; }
        public string BrandId { get; set; }
        public string CategoryId { get; set; }
        /// <summary>
        /// A Guid struct, so it is Guid.Empty when never set.
        /// </summary>
        public Guid UserId { get; set; }

        public MixRatioSearchKey()
        {
        }

        public MixRatioSearchKey(string productId, string brandId, string categoryId, Guid userId)
        {
            ProductId = productId;
            BrandId = brandId;
            CategoryId = categoryId;
            UserId = userId;
        }
    }
}
