/*
 * A serializable lookup key made of brand, sales number, quality code and alternate number.
 */
namespace MITEVEX.LANNERO.Domain.Keys
{
    [System.Serializable]
    public class ColorChipKey
    {
        public string BrandId { get; set; }
        public string SalesNumber { get; set; }
        public string QualityCode { get; set; }
        public string AlternateNumber { get; set; }

        public ColorChipKey()
        {
        }

        /// <summary>
        /// Takes brand, sales number, then quality, an order unlike FormulaAlternateKey's; it
        /// leaves AlternateNumber null.
        /// </summary>
        public ColorChipKey(string brandId, string salesNumber, string qualityCode)
        {
            BrandId = brandId;
            SalesNumber = salesNumber;
            QualityCode = qualityCode;
        }
    }
}
