/*
 * The shared base of chip-number search results, holding the sales number, quality description and
 * application layer. The protected setters let subclasses change them after construction.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public abstract class ChipNumberSearchResultsBase
    {
        public string SalesNumber { get; protected set; }
        public string QualityDescription { get; protected set; }
        public string ApplicationLayer { get; protected set; }

        protected ChipNumberSearchResultsBase(string salesNumber, string qualityDescription, string applicationLayer)
        {
            SalesNumber = salesNumber;
            QualityDescription = qualityDescription;
            ApplicationLayer = applicationLayer;
        }
    }
}
