/*
 * A serializable key made of brand, UFN and sales number, plus custom and undercoat flags, an
 * integer ratio id and an alternate number.
 */
namespace MITEVEX.LANNERO.Domain.Keys
{
    [System.Serializable]
    public class FormulaHeaderKey
    {
        public string BrandId { get; set; }
        public string Ufn { get; set; }
        public string SalesNumber { get; set; }
        public bool IsCustomFormula { get; set; }
        public bool IsUndercoatClearCoat { get; set; }
        public int RatioId { get; set; }
        public string AlternateNumber { get; set; }

        public FormulaHeaderKey()
        {
        }

        /// <summary>
        /// Sets only brand, Ufn and sales number; both flags stay false, RatioId stays 0 and
        /// AlternateNumber stays null.
        /// </summary>
        public FormulaHeaderKey(string brandId, string ufn, string salesNumber)
        {
            BrandId = brandId;
            Ufn = ufn;
            SalesNumber = salesNumber;
        }
    }
}
