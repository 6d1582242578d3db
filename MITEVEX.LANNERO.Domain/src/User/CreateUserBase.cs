/*
 * Gathers the fields for creating or changing a user account: ID, name, email and several password
 * entries. They are plain settable properties with no check that the confirmation entries match.
 */
using System;
namespace MITEVEX.LANNERO.Domain.User
{
    public class CreateUserBase
    {
        #region Public Properties

        public Guid UserId { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        public string NewPassword { get; set; }

        public string ReEnterPassword { get; set; }

        #endregion Public Properties
    }
}
