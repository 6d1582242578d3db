/*
 * Adds a company name to the inherited user-creation fields.
 */
namespace MITEVEX.LANNERO.Domain.User
{
    public class CreateUserGlobal : CreateUserBase
    {
        #region Public Properties
        public string CompanyName { get; set; }

        #endregion Public Properties
    }
}
