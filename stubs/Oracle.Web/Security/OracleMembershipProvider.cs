// Stand-in for Oracle.Web.Security.OracleMembershipProvider (Oracle Providers for ASP.NET): the members
// that FeMembershipProvider and the DAL call, over the ora_aspnet_users / ora_aspnet_membership tables.
// Passwords are kept clear, as the configured provider has them. Members nobody calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration.Provider;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Security;

namespace Oracle.Web.Security
{
    public class OracleMembershipProvider : MembershipProvider
    {
        private const string UserColumns = "u.username, u.userid, m.email, m.passwordquestion, m.comments, m.isapproved, m.islockedout, m.createdate, m.lastlogindate, u.lastactivitydate, m.lastpasswordchangeddate, m.lastlockoutdate";
        private const string UserTables = "ora_aspnet_users u JOIN ora_aspnet_membership m ON m.userid = u.userid JOIN ora_aspnet_applications a ON a.applicationid = u.applicationid";

        private string _connectionString;
        private bool _enablePasswordReset;
        private bool _enablePasswordRetrieval;
        private int _maxInvalidPasswordAttempts;
        private int _minRequiredNonAlphanumericCharacters;
        private int _minRequiredPasswordLength;
        private int _passwordAttemptWindow;
        private string _passwordStrengthRegularExpression;
        private bool _requiresQuestionAndAnswer;
        private bool _requiresUniqueEmail;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            ApplicationName = config["applicationName"] ?? "/";
            _connectionString = OracleSql.ConnectionString(config["connectionStringName"]);
            _enablePasswordReset = bool.Parse(config["enablePasswordReset"] ?? "true");
            _enablePasswordRetrieval = bool.Parse(config["enablePasswordRetrieval"] ?? "false");
            _maxInvalidPasswordAttempts = int.Parse(config["maxInvalidPasswordAttempts"] ?? "5");
            _minRequiredNonAlphanumericCharacters = int.Parse(config["minRequiredNonalphanumericCharacters"] ?? "1");
            _minRequiredPasswordLength = int.Parse(config["minRequiredPasswordLength"] ?? "7");
            _passwordAttemptWindow = int.Parse(config["passwordAttemptWindow"] ?? "10");
            _passwordStrengthRegularExpression = config["passwordStrengthRegularExpression"] ?? string.Empty;
            _requiresQuestionAndAnswer = bool.Parse(config["requiresQuestionAndAnswer"] ?? "true");
            _requiresUniqueEmail = bool.Parse(config["requiresUniqueEmail"] ?? "true");
        }

        public override string ApplicationName { get; set; }
        public override bool EnablePasswordReset => _enablePasswordReset;
        public override bool EnablePasswordRetrieval => _enablePasswordRetrieval;
        public override int MaxInvalidPasswordAttempts => _maxInvalidPasswordAttempts;
        public override int MinRequiredNonAlphanumericCharacters => _minRequiredNonAlphanumericCharacters;
        public override int MinRequiredPasswordLength => _minRequiredPasswordLength;
        public override int PasswordAttemptWindow => _passwordAttemptWindow;
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Clear;
        public override string PasswordStrengthRegularExpression => _passwordStrengthRegularExpression;
        public override bool RequiresQuestionAndAnswer => _requiresQuestionAndAnswer;
        public override bool RequiresUniqueEmail => _requiresUniqueEmail;

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            // Only length, symbol count and the strength expression are checked here. Unlike the
            // library's provider, it raises no ValidatingPassword event, and it enforces neither a
            // question and answer nor a unique e-mail when configured to.
            if (!IsValidPassword(password))
            {
                status = MembershipCreateStatus.InvalidPassword;
                return null;
            }
            if (string.IsNullOrEmpty(username))
            {
                status = MembershipCreateStatus.InvalidUserName;
                return null;
            }
            if (providerUserKey != null && !(providerUserKey is Guid))
            {
                status = MembershipCreateStatus.InvalidProviderUserKey;
                return null;
            }
            if (GetUser(username, false) != null)
            {
                status = MembershipCreateStatus.DuplicateUserName;
                return null;
            }

            Guid userId = (Guid?)providerUserKey ?? Guid.NewGuid();
            byte[] applicationId = OracleSql.ApplicationId(_connectionString, ApplicationName, true);
            DateTime now = DateTime.Now;
            OracleSql.Execute(_connectionString,
                "INSERT INTO ora_aspnet_users (applicationid, userid, username, loweredusername, isanonymous, lastactivitydate) VALUES (:app, :id, :name, LOWER(:name), 0, :now)",
                applicationId, userId.ToByteArray(), username, username, now);
            OracleSql.Execute(_connectionString,
                "INSERT INTO ora_aspnet_membership (applicationid, userid, password, passwordformat, passwordsalt, email, loweredemail, passwordquestion, passwordanswer, isapproved, islockedout, createdate, lastlogindate, lastpasswordchangeddate, lastlockoutdate, failedpasswordattemptcount) " +
                "VALUES (:app, :id, :pwd, :fmt, '', :email, LOWER(:email), :q, :a, :approved, 0, :now, :now, :now, :never, 0)",
                applicationId, userId.ToByteArray(), password, (int)PasswordFormat, email, email, passwordQuestion,
                passwordAnswer, isApproved ? 1 : 0, now, now, now, new DateTime(1754, 1, 1));
            status = MembershipCreateStatus.Success;
            return GetUser(userId, false);
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            return FindUser("a.applicationname = :app AND u.loweredusername = LOWER(:name)", userIsOnline, ApplicationName, username);
        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            if (!(providerUserKey is Guid))
            {
                throw new ArgumentException("The provider user key is not a Guid.", "providerUserKey");
            }
            return FindUser("u.userid = :id", userIsOnline, ((Guid)providerUserKey).ToByteArray());
        }

        public override bool ValidateUser(string username, string password)
        {
            List<object[]> rows = OracleSql.Rows(_connectionString,
                "SELECT u.userid, m.password, m.isapproved, m.islockedout, m.failedpasswordattemptcount FROM " + UserTables + " WHERE a.applicationname = :app AND u.loweredusername = LOWER(:name)",
                ApplicationName, username);
            if (rows.Count == 0 || Convert.ToInt32(rows[0][2]) == 0 || Convert.ToInt32(rows[0][3]) != 0)
            {
                return false;
            }
            object[] row = rows[0];
            DateTime now = DateTime.Now;
            if (password == row[1].ToString())
            {
                OracleSql.Execute(_connectionString, "UPDATE ora_aspnet_membership SET lastlogindate = :now, failedpasswordattemptcount = 0 WHERE userid = :id", now, row[0]);
                OracleSql.Execute(_connectionString, "UPDATE ora_aspnet_users SET lastactivitydate = :now WHERE userid = :id", now, row[0]);
                return true;
            }
            // Failures add up here with no regard to PasswordAttemptWindow, whereas the library's
            // provider counts only those within that many minutes of the first.
            int failures = Convert.ToInt32(row[4]) + 1;
            bool lockOut = failures >= MaxInvalidPasswordAttempts;
            OracleSql.Execute(_connectionString,
                "UPDATE ora_aspnet_membership SET failedpasswordattemptcount = :n, islockedout = :locked, lastlockoutdate = CASE WHEN :locked = 1 THEN :now ELSE lastlockoutdate END WHERE userid = :id",
                failures, lockOut ? 1 : 0, lockOut ? 1 : 0, now, row[0]);
            return false;
        }

        /// <summary>
        /// The answer is never checked here, whereas the library's provider checks it when
        /// RequiresQuestionAndAnswer is set.
        /// </summary>
        public override string ResetPassword(string username, string answer)
        {
            if (!EnablePasswordReset)
            {
                throw new NotSupportedException("Password reset is not enabled.");
            }
            List<object[]> rows = OracleSql.Rows(_connectionString,
                "SELECT u.userid FROM " + UserTables + " WHERE a.applicationname = :app AND u.loweredusername = LOWER(:name)",
                ApplicationName, username);
            if (rows.Count == 0)
            {
                throw new ProviderException("The user was not found.");
            }
            string password = Membership.GeneratePassword(Math.Max(MinRequiredPasswordLength, 8), MinRequiredNonAlphanumericCharacters);
            SetPassword((byte[])rows[0][0], password);
            return password;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (!ValidateUser(username, oldPassword) || !IsValidPassword(newPassword))
            {
                return false;
            }
            SetPassword(((Guid)GetUser(username, false).ProviderUserKey).ToByteArray(), newPassword);
            return true;
        }

        /// <summary>
        /// deleteAllRelatedData is ignored, so role rows are always deleted here, whereas the
        /// library's provider leaves related data such as role membership unless it is true.
        /// </summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            MembershipUser user = GetUser(username, false);
            if (user == null)
            {
                return false;
            }
            byte[] userId = ((Guid)user.ProviderUserKey).ToByteArray();
            OracleSql.Execute(_connectionString, "DELETE FROM ora_aspnet_membership WHERE userid = :id", userId);
            OracleSql.Execute(_connectionString, "DELETE FROM ora_aspnet_usersinroles WHERE userid = :id", userId);
            return OracleSql.Execute(_connectionString, "DELETE FROM ora_aspnet_users WHERE userid = :id", userId) > 0;
        }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override int GetNumberOfUsersOnline() => throw new NotSupportedException();
        public override string GetPassword(string username, string answer) => throw new NotSupportedException();
        public override string GetUserNameByEmail(string email) => throw new NotSupportedException();
        public override bool UnlockUser(string userName) => throw new NotSupportedException();
        public override void UpdateUser(MembershipUser user) => throw new NotSupportedException();

        private MembershipUser FindUser(string where, bool userIsOnline, params object[] values)
        {
            object[] row = OracleSql.Rows(_connectionString, "SELECT " + UserColumns + " FROM " + UserTables + " WHERE " + where, values).FirstOrDefault();
            if (row == null)
            {
                return null;
            }
            if (userIsOnline)
            {
                OracleSql.Execute(_connectionString, "UPDATE ora_aspnet_users SET lastactivitydate = :now WHERE userid = :id", DateTime.Now, row[1]);
            }
            return new MembershipUser(Name, row[0].ToString(), new Guid((byte[])row[1]), row[2] as string, row[3] as string, row[4] as string,
                Convert.ToInt32(row[5]) != 0, Convert.ToInt32(row[6]) != 0, (DateTime)row[7], (DateTime)row[8], (DateTime)row[9], (DateTime)row[10], (DateTime)row[11]);
        }

        private void SetPassword(byte[] userId, string password)
        {
            OracleSql.Execute(_connectionString,
                "UPDATE ora_aspnet_membership SET password = :pwd, passwordformat = :fmt, lastpasswordchangeddate = :now, failedpasswordattemptcount = 0 WHERE userid = :id",
                password, (int)PasswordFormat, DateTime.Now, userId);
        }

        private bool IsValidPassword(string password)
        {
            return password != null && password.Length >= MinRequiredPasswordLength
                && password.Count(c => !char.IsLetterOrDigit(c)) >= MinRequiredNonAlphanumericCharacters
                && (PasswordStrengthRegularExpression.Length == 0 || Regex.IsMatch(password, PasswordStrengthRegularExpression));
        }
    }
}
