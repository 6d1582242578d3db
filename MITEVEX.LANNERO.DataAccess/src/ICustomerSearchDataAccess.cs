/*
 * Contract that searches customers by text, optionally limited to web-enabled ones, with a
 * restricted-access flag.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface ICustomerSearchDataAccess
    {
        System.Collections.Generic.List<Domain.Search.BaseCustomerSearchResult> GetCustomerList(string searchString, bool webEnabledOnly, System.Guid userID, int applicationId, bool restrictedAccess);
    }
}
