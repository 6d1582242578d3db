/*
 * A chip-number search result for a formula. It adds cost suffix, alternate number, quality and
 * brand codes, Ufn, application ID and color name to the base's sales number, quality description
 * and application layer. All values come from the constructor, and the private setters keep them
 * fixed from outside.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class ChipNumberFormulaSearchResults : ChipNumberSearchResultsBase
    {
        /// <summary>
        /// Constructor for Color Chip Number Search Results.
        /// </summary>
        public ChipNumberFormulaSearchResults(string salesNumber, string qualityDescription, string applicationLayer, string alternateNumber, string costSuffix, string qualityCode, string brandCode, string ufn, string applicationId, string colorName)
            : base(salesNumber, qualityDescription, applicationLayer)
        {
            // The signature order differs from this assignment order: alternateNumber and
            // costSuffix come right after applicationLayer, ahead of qualityCode.
            QualityCode = qualityCode;
            BrandCode = brandCode;
            Ufn = ufn;
            ApplicationId = applicationId;
            ColorName = colorName;
            CostSuffix = costSuffix;
            AlternateNumber = alternateNumber;
        }

        public string CostSuffix { get; private set; }

        public string AlternateNumber { get; private set; }
        public string QualityCode { get; private set; }
        public string BrandCode { get; private set; }
        public string Ufn { get; private set; }
        public string ApplicationId { get; private set; }
        public string ColorName { get; private set; }
    }
}
