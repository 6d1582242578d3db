/*
 * Employee holds a user's identity and login data, with Enterprise Library validation attributes
 * setting length limits on the names and login. Each constructor fills a different subset of
 * properties, and whatever it skips keeps its default, such as Guid.Empty for UserId or false for
 * Enabled. The attributes take effect only when a validator is run over the object, not when a
 * property is set.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace MITEVEX.LANNERO.Domain.User
{
    public class Employee
    {
        public Employee(Guid userId, string firstName, string lastName, string login,
                        string password, bool enabled)
        {
            UserId = userId;
            FirstName = firstName;
            LastName = lastName;
            Login = login;
            Password = password;
            Enabled = enabled;
        }

        /// <summary>
        /// UserId stays Guid.Empty, Enabled stays false, and Name is not set.
        /// </summary>
        public Employee(string firstName, string lastName, string login, string password, string email, bool isScaleEnabled)
        {
            FirstName = firstName;
            LastName = lastName;
            Login = login;
            Password = password;
            IsScaleEnabled = isScaleEnabled;
            Email = email;
        }

        public Employee(Guid userId, string name, string login, string password)
        {
            UserId = userId;
            Name = name;
            Login = login;
            Password = password;
        }

        /// <summary>
        /// The userName argument goes into Login, and Password stays null.
        /// </summary>
        public Employee(string firstName, string lastName, string userName, string email, bool isScaleEnabled)
        {
            FirstName = firstName;
            LastName = lastName;
            Login = userName;
            Email = email;
            IsScaleEnabled = isScaleEnabled;
        }
    
        public bool IsScaleEnabled { get; set; }
        public string Email { get; set; }
        public Guid UserId { get; set; }

        /// <summary>
        /// Valid lengths are 1 to 30 characters inclusive. LastName below ignores the lower bound
        /// and allows 0 to 30 characters, and Login allows 1 to 20.
        /// </summary>
        [StringLengthValidator(1, RangeBoundaryType.Inclusive, 30, RangeBoundaryType.Inclusive, MessageTemplate = "Should be between 1 and 30 characters")]
        public string FirstName { get; set; }

        [StringLengthValidator(0, RangeBoundaryType.Ignore, 30, RangeBoundaryType.Inclusive, MessageTemplate = "Should not be greater than 30 characters")]
        public string LastName { get; set; }

        [StringLengthValidator(1, RangeBoundaryType.Inclusive, 20, RangeBoundaryType.Inclusive, MessageTemplate = "Should be between 1 and 20 characters")]
        public string Login { get; set; }
        public string Password { get; set; }

        [NotNullValidator()]
        public bool Enabled { get; set; }

        [StringLengthValidator(1, RangeBoundaryType.Inclusive, 30, RangeBoundaryType.Inclusive, MessageTemplate = "Should be between 1 and 30 characters")]
        public string Name { get; set; }
    }
}
