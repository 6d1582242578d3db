/*
 * Adds first name, last name and email to the fields inherited from BaseCustomerSearchResult. All
 * three are plain settable properties that stay null until assigned.
 */
namespace MITEVEX.LANNERO.Domain.Search
{
    public class GlobalCustomerSearchResult : BaseCustomerSearchResult
    {
        #region Constructors
        public GlobalCustomerSearchResult()
        {
        }
        #endregion Constructors

        #region Public Properties

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        #endregion Public Properties
    }
}
