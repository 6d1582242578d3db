/*
 * Describes one currency option by code, display name and default flag, all fixed at construction
 * through private setters.
 */
namespace MITEVEX.LANNERO.Domain.Preferences
{
    public class ProductCostCurrencies
    {
        public string Code { get; private set; }

        public string DisplayName { get; private set; }

        public bool IsDefault { get; private set; }

        /// <summary>
        /// currencyCode goes to Code and currencyName to DisplayName.
        /// </summary>
        public ProductCostCurrencies(string currencyCode, string currencyName, bool isDefault)
        {
            Code = currencyCode;
            DisplayName = currencyName;
            IsDefault = isDefault;
        }
    }
}
