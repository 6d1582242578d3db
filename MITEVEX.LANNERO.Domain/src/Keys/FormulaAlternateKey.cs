/*
 * A serializable key naming a brand, quality and sales number, and optionally a formula number and
 * an alternate number.
 */
namespace MITEVEX.LANNERO.Domain.Keys
{
    [System.Serializable]
    public class FormulaAlternateKey
    {
        public string BrandId { get; set; }
        public string QualityCode { get; set; }
        public string SalesNumber { get; set; }
        public string FormulaNumber { get; set; }
        public string AlternateNumber { get; set; }

        public FormulaAlternateKey()
        {
        }

        public FormulaAlternateKey(string brandId, string qualityCode, string salesNumber)
        {
            BrandId = brandId;
            QualityCode = qualityCode;
            SalesNumber = salesNumber;
        }

        /// <summary>
        /// Chains to the three-argument constructor first, then sets FormulaNumber; no constructor
        /// sets AlternateNumber, so it stays null until assigned through its property.
        /// </summary>
        public FormulaAlternateKey(string brandId, string qualityCode, string salesNumber, string formulaNumber)
            :this(brandId, qualityCode, salesNumber)
        {
            FormulaNumber = formulaNumber;
        }
   }
}
