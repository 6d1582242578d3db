/*
 * Extends the standard membership user with first name, last name and company name, which the base
 * type does not carry. Both constructors fill the base fields and then set the three extra values.
 * The first takes every base value as a separate argument; the second copies them from an existing
 * MembershipUser.
 */
using System;
using System.Web.Security;

namespace MITEVEX.LANNERO.Providers
{
    public class FeMembershipUser : MembershipUser
    {
        public string FullName
        {
            // Joins the two names with one space, so "Ann" and "Lee" give "Ann Lee". A null part
            // formats as empty, which leaves a leading or trailing space.
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }

        public string FirstName { get; private set; }
        public string LastName { get; private set; }

        public string CompanyName { get; set; }

        public FeMembershipUser(string providerName, string name, Object providerUserKey, string email, string passwordQuestion, string comment, bool isApproved, bool isLockedOut, DateTime creationDate, DateTime lastLoginDate, DateTime lastActivityDate, DateTime lastPasswordChangedDate, DateTime lastLockoutDate, string firstName, string lastName, string companyName)
            : base(providerName, name, providerUserKey, email, passwordQuestion, comment, isApproved, isLockedOut, creationDate, lastLoginDate, lastActivityDate, lastPasswordChangedDate, lastLockoutDate)
        {
            FirstName = firstName;
            LastName = lastName;
            CompanyName = companyName;
        }

        /// <summary>
        /// Reads every base property from the given user, so passing null throws before the extra
        /// fields are set.
        /// </summary>
        public FeMembershipUser(MembershipUser membershipUser, string firstName, string lastName, string companyName) : base(membershipUser.ProviderName, membershipUser.UserName, membershipUser.ProviderUserKey, membershipUser.Email, membershipUser.PasswordQuestion, membershipUser.Comment, membershipUser.IsApproved, membershipUser.IsLockedOut, membershipUser.CreationDate, membershipUser.LastLoginDate, membershipUser.LastActivityDate, membershipUser.LastPasswordChangedDate, membershipUser.LastLockoutDate)
        {
            FirstName = firstName;
            LastName = lastName;
            CompanyName = companyName;
        }
    }
}
