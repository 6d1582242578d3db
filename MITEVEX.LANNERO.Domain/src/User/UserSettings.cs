/*
 * UserSettings holds per-user display settings and resolves language and currency lazily. Language
 * and CurrencyCode return a stored value if there is one. Otherwise they derive a value from the
 * current HTTP request's first accepted language and, for currency, the applicationID app setting,
 * then cache it. Reading them with nothing stored requires HttpContext.Current to be non-null.
 */
using System;
using System.Configuration;
using System.Web;

namespace MITEVEX.LANNERO.Domain.User
{
   public class UserSettings
   {
        public bool IsManagementSystemEnabled { get; set; }

       public UserSettings(string fullName, string companyName, string mixAccountId, bool scaleEnabled, EmployeeTimeoutSetting employeeTimeout, bool fexSpectroEnabled)
       {
           FullName = fullName;
           CompanyName = companyName;
           MixAccountId = mixAccountId;
           ScaleEnabled = scaleEnabled;
           EmployeeTimeout = employeeTimeout;
           FexSpectroEnabled = fexSpectroEnabled;
       }

       public UserSettings(string mixAccountId, bool scaleEnabled) : this(string.Empty, string.Empty, mixAccountId, scaleEnabled, new EmployeeTimeoutSetting(), false)
       {}

       /// <summary>
       /// Chains with mix account "1" and scaling off. Through the two-argument constructor it also
       /// gets empty names, a new EmployeeTimeoutSetting and FexSpectro off.
       /// </summary>
       public UserSettings() : this("1", false)
       {}

       public UserSettings(string fullName, string companyName, string mixAccountId, bool scaleEnabled, EmployeeTimeoutSetting employeeTimeout, bool fexSpectroEnabled, string currencyCode, string language)
           : this(fullName, companyName, mixAccountId, scaleEnabled, employeeTimeout, fexSpectroEnabled)
       {
           _currencyCode = currencyCode;
           _language = language;
       }

       public string FullName
       {
           get; private set;
       }

       public string CompanyName
       {
           get; private set;
       }

       public string MixAccountId
       {
           get; private set;
       }
       public bool ScaleEnabled { get; set; }
       public EmployeeTimeoutSetting EmployeeTimeout { get; set; }
       public bool FexSpectroEnabled { get; set; }

       private string _language;
       public string Language
       {
           get 
           {
               // Only null triggers the lookup, so an assigned empty string is returned as it is.
               // A first language of "en-CA", in any letter case, gives "CANADA"; anything else
               // gives "ENGLISH".
               if (_language == null)
               {
                   var languages = HttpContext.Current.Request.UserLanguages; //en-ca
                   if (languages != null && languages.Length > 0 && languages[0].ToUpper().Equals("EN-CA"))
                    return _language = "CANADA";
                   return _language = "ENGLISH";
               }
               return _language;
           }
           set { _language = value; }
       }

       private string _currencyCode;
       public string CurrencyCode
       {
           get
           {
               // Unlike Language, an empty string also triggers the lookup again. A missing
               // applicationID setting gives 0 through Convert.ToInt32. The value 4 gives "EUR";
               // otherwise a first language of "en-CA" gives "CAD" and anything else gives "USD".
               if (string.IsNullOrEmpty(_currencyCode))
               {
                   if (Convert.ToInt32(ConfigurationManager.AppSettings["applicationID"]).Equals(4))
                       return _currencyCode = "EUR";

                   var languages = HttpContext.Current.Request.UserLanguages; //en-ca
                   if (languages != null && languages.Length > 0 && languages[0].ToUpper().Equals("EN-CA"))
                       return _currencyCode = "CAD";
                   else
                     return _currencyCode = "USD";
               }
               return _currencyCode;
           }
           set { _currencyCode = value; }
       }
   }
}
