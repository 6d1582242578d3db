/*
 * Pairs a country code with a currency code, both fixed at construction and exposed read-only.
 */
namespace MITEVEX.LANNERO.Domain.User
{
    public class CountryInfo
    {
        #region Private Fields
        private readonly string _countryCode;
        private readonly string _currencyCode;
        #endregion

        #region Constructors

        /// <summary>
        /// Stores both codes as given, without validation, so null or mismatched values are kept.
        /// </summary>
        public CountryInfo(string countryCode, string currencyCode)
        {
            _countryCode = countryCode;
            _currencyCode = currencyCode;
        }
        #endregion

        #region Accessors
        public string CurrencyCode
        {
            get { return _currencyCode; }
        }

        public string CountryCode
        {
            get { return _countryCode; }
        }

        #endregion 
    }
}
