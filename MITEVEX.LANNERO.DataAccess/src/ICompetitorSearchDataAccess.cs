/*
 * Contract that lists competitors and resolves a supplier code to a company name.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICompetitorSearchDataAccess
    {
        System.Collections.Generic.List<Domain.Search.Competitor> GetCompetitors();
        string GetCompanyNameByCode(string supplierCode);
    }
}
