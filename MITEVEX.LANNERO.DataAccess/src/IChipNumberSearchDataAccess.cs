/*
 * Contract that looks up formula search results for a chip number, scoped by user and application.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IChipNumberSearchDataAccess
    {
        System.Collections.Generic.List<Domain.Search.ChipNumberFormulaSearchResults> GetChipNumberInformation(string chipNumber, System.Guid userId, int applicationId);
    }
}
