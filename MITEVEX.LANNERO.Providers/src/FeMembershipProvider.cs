/*
 * Extends the Oracle ASP.NET membership provider with a second user table that holds first and
 * last name, company, country, currency, an employee id, a customer key and a parent user key, so
 * that accounts form groups under a parent key. Each create method calls the base CreateUser first
 * and writes the matching extension row under the same key only if that succeeds. Group lookups,
 * password searches and uniqueness checks all start from GetChildUsers, which reads a group
 * through a stored procedure. Login falls back from base validation to an employee check that
 * creates the account when it passes. Every method opens its own connection from the string that
 * Initialize stores, so Initialize must run before any other call.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using Oracle.DataAccess.Client;
using Oracle.Web.Security;


namespace MITEVEX.LANNERO.Providers
{
    public class FeMembershipProvider : OracleMembershipProvider
    {
        /// <summary>
        /// Connection string shared by every query in this class. It is set only in Initialize and
        /// stays null until then, so any method called earlier opens a connection with no string.
        /// </summary>
        private string _oracleConnectionString;

        /// <summary>
        /// Resolves the connection string from the name under the "connectionStringName" key before
        /// passing the same config on to the base provider, which sets up the standard membership
        /// settings that later calls rely on, such as ApplicationName and the password rules.
        /// </summary>
        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            _oracleConnectionString = Common.GetConnectionString(config["connectionStringName"]);
            base.Initialize(name, config);
        }

        /// <summary>
        /// Creates a top-level account. The new user's own key is written as its parent key, so the
        /// account heads its own group.
        /// </summary>
        public MembershipUser CreateMainAccountUser(string username, string password, string firstName, string lastName, string email, string custKey, string companyName, out MembershipCreateStatus status, string countryCode, string currencyCode)
        {
            // Null question and answer, approved set to true and a null provider key, which lets
            // the base provider generate the key. On any failure status the returned user is null
            // and no extension row is written.
            MembershipUser membershipUser = CreateUser(username, password, email, null, null, true, null, out status);

            if (status == MembershipCreateStatus.Success)
            {
                // If this insert throws, the exception reaches the caller after the membership
                // user already exists, which leaves a membership user without an extension row.
                InsertLanneroUser((Guid)membershipUser.ProviderUserKey, firstName, lastName, companyName, (Guid)membershipUser.ProviderUserKey, countryCode, currencyCode, null, custKey);
            }
            return membershipUser;

        }

        /// <summary>
        /// Creates an account for an employee. Like a main account it is its own parent, and it
        /// stores the employee id in place of a customer key.
        /// </summary>
        public MembershipUser CreateEmployeeUser(string username, string password, string firstName, string lastName, string email, string employeeEid, string companyName, out MembershipCreateStatus status, string countryCode)
        {
            MembershipUser membershipUser = CreateUser(username, password, email, null, null, true, null, out status);
            if (status == MembershipCreateStatus.Success)
            {
                // Hard coding of company currency  code
                string _currencyCode = (countryCode == "CA" ? "CAD" : "USD");
                // The currency depends only on the country code and the comparison is exact, so
                // "CA" gives "CAD" while "ca", "US" or null all give "USD".
                InsertLanneroUser((Guid)membershipUser.ProviderUserKey, firstName, lastName, companyName, (Guid)membershipUser.ProviderUserKey, countryCode, _currencyCode, employeeEid, null);
            }
            return membershipUser;
        }

        // Creates child users associated with a main account. 
        public MembershipUser CreateChildUser(string username, string password, string email, string firstName, string lastName, string companyName, Guid parentUserKey, out MembershipCreateStatus status, string countryCode, string currencyCode)
        {
            MembershipUser membershipUser = CreateUser(username, password, email, null, null, true, null, out status);
            if (status == MembershipCreateStatus.Success)
            {
                InsertLanneroUser((Guid)membershipUser.ProviderUserKey, firstName, lastName, companyName, parentUserKey, countryCode, currencyCode, null, null);
            }
            return membershipUser;
        }

        /// <summary>
        /// Writes one extension row. Both keys are stored as the 16 bytes of Guid.ToByteArray, so
        /// every lookup must pass keys in that same byte order. Null strings are sent as null
        /// values.
        /// </summary>
        public void InsertLanneroUser(Guid userKey, string firstName, string lastName, string companyName, Guid parentUserKey, string countryCode, string currencyCode, string employeeEid, string custKey)
        {
            const string query = @"insert into lannero_users (userid, first_name, last_name, company_name, parent_userid, country_code, currency_code, employee_eid, cust_key) values (:userid, :firstName, :lastName, :companyName, :parentUserId, :countryCode, :currencyCode, :employeeEid, :custKey)";

            // Each call opens and disposes its own connection, so this insert is not part of the
            // base provider's CreateUser transaction.
            using( var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using( var dataCommand = new OracleCommand())
                {
                    dataCommand.CommandType = CommandType.Text;
                    dataCommand.Connection = dataConnection;
                    dataCommand.CommandText = query;
                    
                    // ODP.NET binds parameters by position unless BindByName is set, so these
                    // names are only labels. The order of the Add calls must match the order of
                    // the placeholders in the statement.
                    dataCommand.Parameters.Add("userId", OracleDbType.Raw, userKey.ToByteArray(), ParameterDirection.Input);
                    dataCommand.Parameters.Add("firstName", OracleDbType.Varchar2, firstName, ParameterDirection.Input);
                    dataCommand.Parameters.Add("lastName", OracleDbType.Varchar2, lastName, ParameterDirection.Input);
                    dataCommand.Parameters.Add("companyName", OracleDbType.Varchar2, companyName, ParameterDirection.Input);
                    dataCommand.Parameters.Add("parentUserId", OracleDbType.Raw, parentUserKey.ToByteArray(), ParameterDirection.Input);
                    dataCommand.Parameters.Add("countryCode", OracleDbType.Varchar2, countryCode, ParameterDirection.Input);
                    dataCommand.Parameters.Add("currencyCode", OracleDbType.Varchar2, currencyCode, ParameterDirection.Input);
                    dataCommand.Parameters.Add("employeeEid", OracleDbType.Varchar2, employeeEid, ParameterDirection.Input);
                    dataCommand.Parameters.Add("custKey", OracleDbType.Varchar2, custKey, ParameterDirection.Input);

                    dataConnection.Open();
                    dataCommand.ExecuteNonQuery();
                    dataConnection.Close();
                }
            }
        }

        /// <summary>
        /// Removes only the extension row for the key. The membership user itself is not touched
        /// here.
        /// </summary>
        public void DeleteLanneroUser(Guid userKey)
        {
            const string query = @"delete from lannero_users where userid=:userid";

            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var dataCommand = new OracleCommand())
                {
                    dataCommand.CommandType = CommandType.Text;
                    dataCommand.Connection = dataConnection;
                    dataCommand.CommandText = query;

                    dataCommand.Parameters.Add("userId", OracleDbType.Raw, userKey.ToByteArray(), ParameterDirection.Input);

                    dataConnection.Open();
                    dataCommand.ExecuteNonQuery();
                    dataConnection.Close();
                }
            }
        }

        // Returns the users that have been created under the given parent user.
        public MembershipUserCollection GetChildUsers(Guid parentUserKey)
        {
            // The collection comes back empty when the procedure returns no rows.
            var childUsers = new MembershipUserCollection();

            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var dataCommand = new OracleCommand())
                {
                    dataCommand.CommandType = CommandType.StoredProcedure;
                    dataCommand.CommandText = ProviderStoredProcedures.Membership.GetChildUsers;
                    // As with the text queries, parameters bind by position, so this order,
                    // including the ref cursor last, must match the stored procedure's signature.
                    dataCommand.Parameters.Add("P_PARENT_USER_KEY", OracleDbType.Raw, parentUserKey.ToByteArray(), ParameterDirection.Input);
                    dataCommand.Parameters.Add("P_APPLICATION_NAME", OracleDbType.Varchar2,ApplicationName, ParameterDirection.Input);
                    dataCommand.Parameters.Add("cur_out", OracleDbType.RefCursor, ParameterDirection.Output);

                    dataCommand.Connection = dataConnection;
                    dataConnection.Open();
                    using (OracleDataReader dataReader = dataCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row becomes a FeMembershipUser, which is why callers can cast
                            // the members back to that type. User names are lowercased here. Every
                            // date column must hold a value, because Convert.ToDateTime cannot
                            // turn a database null into a date.
                            var childUser = new FeMembershipUser(Name, dataReader["username"].ToString().ToLower(), dataReader["userid"], dataReader["email"].ToString(), dataReader["passwordquestion"].ToString(), dataReader["comments"].ToString(), Convert.ToBoolean(dataReader["isapproved"]), Convert.ToBoolean(dataReader["islockedout"]), Convert.ToDateTime(dataReader["createdate"]), Convert.ToDateTime(dataReader["lastlogindate"]), Convert.ToDateTime(dataReader["lastactivitydate"]), Convert.ToDateTime(dataReader["lastpasswordchangeddate"]), Convert.ToDateTime(dataReader["lastlockoutdate"]), dataReader["first_name"].ToString(), dataReader["last_name"].ToString(), dataReader["company_name"].ToString());
                            childUsers.Add(childUser);
                        }
                    }
                }
                dataConnection.Close();
            }
            return childUsers;
        }

        // Returns a FeMemberShipUser.
        public FeMembershipUser GetUser(string username)
        {
            // Passing false asks the base provider not to mark the user online, so this lookup
            // does not update the last activity date.
            MembershipUser user = GetUser(username, false);
            FeMembershipUser feUser = null;

            if (user != null)
            {
                var userKey = ((Guid) user.ProviderUserKey);

                using (var dataConnection = new OracleConnection(_oracleConnectionString))
                {
                    using (var dataCommand = new OracleCommand())
                    {
                        dataCommand.CommandType = CommandType.StoredProcedure;
                        dataCommand.CommandText = ProviderStoredProcedures.Membership.GetFirstAndLastName;
                        dataCommand.Parameters.Add("p_user_key", OracleDbType.Raw, userKey.ToByteArray(), ParameterDirection.Input);
                        dataCommand.Parameters.Add("cur_out", OracleDbType.RefCursor, ParameterDirection.Output);

                        dataCommand.Connection = dataConnection;
                        dataConnection.Open();
                        using (OracleDataReader dataReader = dataCommand.ExecuteReader())
                        {
                            // If the procedure returns several rows, each one replaces the
                            // previous result and the last row wins. If it returns none, feUser
                            // stays null.
                            while (dataReader.Read())
                            {
                                feUser = new FeMembershipUser(user, dataReader["first_name"].ToString(), dataReader["last_name"].ToString(), dataReader["company_name"].ToString());
                            }
                        }
                    }
                    dataConnection.Close();
                }
                return feUser;
            }
            return null;
        }
        
        // Returns a MembershipUser that is related to the passed userKey, or null if there is no user related. 
        // Used to get the Main account User when the passed userKey is a child user
        // And to get the other child User when the passed userKey is a child user
        public MembershipUser GetRelatedUser(Guid userKey, Guid parentUserKey)
        {
            MembershipUserCollection childUsers = GetChildUsers(parentUserKey);
            foreach (MembershipUser user in childUsers)
            {
                // Returns the first member of the group whose key differs from userKey, in the
                // order the procedure returned them. It returns null when the group is empty or
                // holds only userKey.
                if (new Guid((byte[]) user.ProviderUserKey) != userKey)
                {
                    return user;
                }
            }
            return null;
        }

        // Returns a MembershipUser that is associated with the users company, may return null. 
        // Used for the password recovery change process
        public MembershipUser GetUserByPassword(Guid parentUserKey, string password)
        {
            MembershipUserCollection childUsers = GetChildUsers(parentUserKey);
            foreach (MembershipUser user in childUsers)
            {
                if (HasPassword(user, password))
                {
                    return user;
                }
            }

            return null;
        }

        // Whether the approved, unlocked user holds this clear password. Unlike ValidateUser, it
        // records no failed attempt and no login, so checking a group leaves its members as they were.
        private bool HasPassword(MembershipUser user, string password)
        {
            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var dataCommand = new OracleCommand())
                {
                    dataCommand.CommandType = CommandType.Text;
                    dataCommand.Connection = dataConnection;
                    dataCommand.CommandText =
                        @"SELECT password FROM ora_aspnet_membership WHERE userid = :userid AND passwordformat = 0 AND isapproved = 1 AND islockedout = 0";
                    // ProviderUserKey is passed as it is here, unlike the Guid.ToByteArray
                    // conversion used elsewhere, so the key object must already be something the
                    // Raw type accepts.
                    dataCommand.Parameters.Add("userid", OracleDbType.Raw, user.ProviderUserKey, ParameterDirection.Input);

                    dataConnection.Open();
                    // The filter keeps only password format 0, which is the clear-text format, so
                    // hashed or encrypted passwords never match. ExecuteScalar returns null when
                    // no row passes the filter, and the comparison is then false unless password
                    // is also null.
                    return password == dataCommand.ExecuteScalar() as string;
                }
            }
        }

        //Validates if Login is unique
        public bool ValidateUniqueLogin(string username, string custKey)
        {
            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var dataCommand = new OracleCommand())
                {
                    dataCommand.CommandType = CommandType.Text;
                    dataCommand.Connection = dataConnection;
                    // The two tables are listed with no join condition between them, so the count
                    // covers every pairing of a user row whose customer key differs from custKey
                    // with a login whose lowered name equals the lowered input.
                    dataCommand.CommandText =
                        @"SELECT COUNT (*) recordCount FROM lannero_users a, ora_aspnet_users b WHERE a.cust_key <> :custKey" +
                        " AND b.loweredusername = lower (:username)";
                    dataCommand.Parameters.Add("custKey", OracleDbType.Varchar2, custKey, ParameterDirection.Input);
                    dataCommand.Parameters.Add("username", OracleDbType.Varchar2, username, ParameterDirection.Input);

                    dataConnection.Open();

                    IDataReader dataReader = dataCommand.ExecuteReader();

                    try
                    {
                        while (dataReader.Read())
                        {
                            if (dataReader["recordCount"].ToString() == "0")
                            {
                                return true;
                            }
                        }
                    }
                    finally
                    {
                        // Always call Close when done reading.
                        if (dataReader != null)
                            dataReader.Dispose();
                    }
                    dataConnection.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the standard membership check first. Only if that fails does it try the employee
        /// migration, which may create the account and return true on the same call.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            bool isValid = base.ValidateUser(username, password);
            return isValid ? true : MigrateValidEmployee(username, password);
        }

        /// <summary>
        /// Asks the employee validation procedure whether the name and password belong to a valid
        /// employee. If they do, it creates a membership account for that person. It returns true
        /// only if that creation succeeds, so a second call for an employee who already has an
        /// account returns false, for example with DuplicateUserName.
        /// </summary>
        private bool MigrateValidEmployee(string username, string password)
        {
            const string spGetUserInfo = "MEMBERSHIP.VALIDATION_PKG.EMPLOYEE";
            var dataConnection = new OracleConnection(_oracleConnectionString);
            bool isMigrated = false;
            try
            {
                using (var dataCommand = new OracleCommand(spGetUserInfo))
                {
                    dataCommand.CommandType = CommandType.StoredProcedure;
                    dataCommand.Connection = dataConnection;
                    // The login name is sent as the employee id, and it is used again below both
                    // as the new account's user name and as its stored employee id.
                    dataCommand.Parameters.Add("v_eid", OracleDbType.Varchar2, 50, username, ParameterDirection.Input);
                    dataCommand.Parameters.Add("v_password", OracleDbType.Varchar2, 50, password, ParameterDirection.Input);
                    dataCommand.Parameters.Add("v_app_name", OracleDbType.Varchar2, 50, ApplicationName, ParameterDirection.Input);
                    // The output parameters are given a size of 50, and they must keep the same
                    // position in this list as in the procedure's signature, because parameters
                    // bind by position.
                    dataCommand.Parameters.Add("v_firstname", OracleDbType.Varchar2, 50, "", ParameterDirection.Output);
                    dataCommand.Parameters.Add("v_lastname", OracleDbType.Varchar2, 50, "", ParameterDirection.Output);
                    dataCommand.Parameters.Add("v_company_email", OracleDbType.Varchar2, 50, "", ParameterDirection.Output);
                    dataCommand.Parameters.Add("v_is_valid_employee", OracleDbType.Varchar2, 50, "", ParameterDirection.Output);
                    dataCommand.Parameters.Add("v_country_code", OracleDbType.Varchar2, 50, "", ParameterDirection.Output);
                  
                    dataConnection.Open();
                    dataCommand.ExecuteNonQuery();

                    // Only the exact string "1" counts as a valid employee, so any other value
                    // skips account creation.
                    if (dataCommand.Parameters["v_is_valid_employee"].Value.ToString() == "1")
                    {
                        MembershipCreateStatus status;
                        // The new account takes its email and country from the procedure's outputs
                        // and gets a fixed company name. Its currency then follows the country
                        // rule in CreateEmployeeUser.
                        CreateEmployeeUser(username, password, dataCommand.Parameters["v_firstname"].Value.ToString(), dataCommand.Parameters["v_lastname"].Value.ToString(), dataCommand.Parameters["v_company_email"].Value.ToString(), username, "MITEVEX", out status, dataCommand.Parameters["v_country_code"].Value.ToString());
                        if(status == MembershipCreateStatus.Success)
                        {
                            isMigrated = true;
                        }
                    }
                }
                dataConnection.Close();
            }
            finally
            {
                dataConnection.Close();
            }
            return isMigrated;
        }

        /// <summary>
        /// Checks only the length. For example "abcde" (5 characters) fails and "abcdef" passes. A
        /// null login throws instead of returning false.
        /// </summary>
        public bool ValidateLoginStrength(string login)
        {
            if (login.Length < 6)
            {
                return false;
            }
            return true;
        }

        
        // Validation to ensure password is not used by any member of the users group.
        public bool ValidateUniquePassword(Guid parentUserKey, string password, string userName)
        {
            MembershipUserCollection childUsers = GetChildUsers(parentUserKey);
            foreach (MembershipUser user in childUsers)
            {
                if (HasPassword(user, password) && user.UserName != userName)
                {
                    return false; //password not unique
                }
            }
            return true;
        }

        // Used to prevent users from changing their account username.
        public bool IsUserNameRelatedToMainAccount(string userName, Guid userKey)
        {
            // userKey is treated as a parent key here. The cast to FeMembershipUser holds because
            // GetChildUsers builds only that type.
            MembershipUserCollection childUsers = GetChildUsers(userKey);
            foreach (FeMembershipUser user in childUsers)
            {
                // The match is exact and case-sensitive, while the group's names are stored
                // lowercased, so "JSmith" does not match "jsmith".
                if (user.UserName == userName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the validation package whether the employee id is active. The answer counts only
        /// when the function's return value is exactly 1.
        /// </summary>
        public bool IsActiveEmployee(string employeeEid)
        {
            var dataConnection = new OracleConnection(_oracleConnectionString);
            bool isValid = false;
            try
            {
                using (var dataCommand = new OracleCommand("MEMBERSHIP.VALIDATION_PKG.IS_ACTIVE_EMPLOYEE"))
                {
                    dataCommand.CommandType = CommandType.StoredProcedure;
                    dataCommand.Connection = dataConnection;
                    // The return-value parameter is added first because, with positional binding,
                    // a function's return value takes the first position, ahead of its arguments.
                    var returnParam = new OracleParameter("myretval", OracleDbType.Int32) {Direction = ParameterDirection.ReturnValue};
                    dataCommand.Parameters.Add(returnParam);
                    dataCommand.Parameters.Add(new OracleParameter("p_eid", OracleDbType.Varchar2, 50)).Value = employeeEid;

                    dataConnection.Open();
                    dataCommand.ExecuteNonQuery();

                    if (returnParam.Value.ToString() == "1")
                    {
                        isValid = true;
                    }
                }
                dataConnection.Close();
            }
            finally
            {
                dataConnection.Close();
            }
            return isValid;
    }

        /// <summary>
        /// Updates the names through a stored procedure, with the key passed as Guid.ToByteArray
        /// bytes like every other key here.
        /// </summary>
        public void UpdateName(Guid userKey, string firstName, string lastName)
        { 
            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var command = new OracleCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = ProviderStoredProcedures.Membership.UpdateName;
                    command.Parameters.Add("p_user_id", OracleDbType.Raw, userKey.ToByteArray(), ParameterDirection.Input);
                    command.Parameters.Add("p_first_name", OracleDbType.Varchar2, firstName, ParameterDirection.Input);
                    command.Parameters.Add("p_last_name", OracleDbType.Varchar2, lastName, ParameterDirection.Input);
                    command.Connection = dataConnection;
                    dataConnection.Open();
                    command.ExecuteNonQuery();
                }
                dataConnection.Close();
            }
        }
        
        // Change password without knowing old password
        public bool ChangePasswordWithoutOldPassword(string login, string newPassword)
        {
            // Reproduces the base provider's checks up front because ResetPassword below replaces
            // the password before ChangePassword would validate the new one. Without these checks,
            // a rejected password would leave the account holding a generated password that nobody
            // was told.
            var args = new ValidatePasswordEventArgs(login, newPassword, false);
            OnValidatingPassword(args);
            // For example, with a minimum length of 7 and one required non-alphanumeric character,
            // "abc1234" is rejected (no symbol) and "abc123!x" is accepted. A non-empty strength
            // expression must also match.
            if (args.Cancel || newPassword == null || newPassword.Length < MinRequiredPasswordLength
                || newPassword.Count(c => !char.IsLetterOrDigit(c)) < MinRequiredNonAlphanumericCharacters
                || (!string.IsNullOrEmpty(PasswordStrengthRegularExpression) && !System.Text.RegularExpressions.Regex.IsMatch(newPassword, PasswordStrengthRegularExpression)))
            {
                return false;
            }
            // ResetPassword is called with an empty answer and returns the generated password,
            // which then serves as the old password for ChangePassword.
            string oldpassword = ResetPassword(login, "");
            return ChangePassword(login, oldpassword, newPassword);
        }

        public bool ChangeUserName(string oldUserName, string newUserName)
        {
            // Both lookups use the extension-aware GetUser, so a user without an extension row
            // counts as missing. It returns false when the old name is not found or the new name
            // is already taken, and it changes nothing in either case.
            var existingUser = GetUser(oldUserName);
            if (existingUser == null || GetUser(newUserName) != null) return false;
            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var command = new OracleCommand())
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = ProviderStoredProcedures.Membership.UpdateUserName;
                    command.Parameters.Add("p_user_id", OracleDbType.Raw, ((Guid)existingUser.ProviderUserKey).ToByteArray(), ParameterDirection.Input);
                    command.Parameters.Add("p_new_user_name", OracleDbType.Varchar2, newUserName, ParameterDirection.Input);
                    command.Connection = dataConnection;
                    dataConnection.Open();
                    command.ExecuteNonQuery();
                    dataConnection.Close();
                }
            }
            return true;
        }

       

    }
}
