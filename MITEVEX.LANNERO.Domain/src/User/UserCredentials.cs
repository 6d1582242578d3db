using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using MITEVEX.LANNERO.Common.Constants;

namespace MITEVEX.LANNERO.Domain.User
{
    /// <summary>
    /// Credentials a user will use to log into the system. MixAccount credentials.
    /// </summary>
    public class UserCredentials
    {
        /// <summary>
        /// No setters exist, so credentials are fixed once constructed.
        /// </summary>
        private string _userName;
        private string _password;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCredentials"/> class.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        public UserCredentials(string userName, string password)
        {
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <value>The name of the user.</value>
        [StringLengthValidator(1, 20)]
        public string UserName
        {
            get { return _userName; }
        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>The password.</value>
        [StringLengthValidator(1, 15)]
        public string Password
        {
            get { return _password; }
        }
    }
}
