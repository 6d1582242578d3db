/*
 * Contract for checking whether accents exist for a usage key and whether formula ratios exist,
 * and for reading a currency description.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IFormulaDetailsDataAccess
    {
        bool AccentsAvailable(Domain.Keys.UsageKey usageKey, int applicationId);
        bool GetIfFormulaRatiosExist(string productId, string brandId, System.Guid userId);
        string GetCurrencyDescription(string currencyCode, System.Guid userId);
    }
}
