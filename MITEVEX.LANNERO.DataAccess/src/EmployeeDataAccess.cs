/*
 * Manages employee accounts that sit under a customer account, pairing stored procedures with the
 * ASP.NET Membership system. Adding creates the login through the configured FeMembershipProvider
 * first, then records the employee row keyed by the new user's ProviderUserKey. Deleting runs the
 * procedure first and then removes the membership user. Reads map reader columns onto Employee and
 * CountryInfo objects, while the uniqueness and count checks return their answers through output
 * parameters read after ExecuteNonQuery. Every method creates its own database object, so calls
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using System.Web.Security;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;
namespace MITEVEX.LANNERO.DataAccess
{
    public class EmployeeDataAccess : IEmployeeDataAccess
    {

        /// <summary>
        /// Returns an empty list when the customer has no employees; otherwise rows are added in
        /// the order the procedure yields them.
        /// </summary>
        List<Employee> IEmployeeDataAccess.GetEmployeeByCustomer(Guid customerUserId)
        {
            List<Employee> collResult = new List<Employee>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.GetEmployeeByCustomer);

            database.AddInParameter(dbCommand, "P_CUSTOMER_USER_ID", DbType.Guid, customerUserId);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // UserId comes back as raw bytes, and the Guid(byte[]) constructor needs
                    // exactly 16 of them; any other length throws ArgumentException.
                    Guid userKey = new Guid((byte[])dataReader["UserId"]);
                    string firstName = dataReader["FirstName"].ToString();
                    string lastName = dataReader["LastName"].ToString();
                    string login = dataReader["Login"].ToString();
                    // Convert.ToBoolean maps a numeric Enabled flag to true when it is nonzero.
                    bool enabled = Convert.ToBoolean(dataReader["Enabled"]);
                    string password = dataReader["Password"].ToString();

                    collResult.Add(new Employee(userKey, firstName, lastName, login, password, enabled));

                }
            }

            return collResult;
        }

        /// <summary>
        /// Only the first row is read, and null is returned when the procedure yields none.
        /// </summary>
        Employee IEmployeeDataAccess.GetEmployee(Guid employeeUserId)
        {
            Employee employee = null;

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.GetCustomerAccountEmployee);

            database.AddInParameter(dbCommand, "P_USER_ID", DbType.Guid, employeeUserId);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                if (dataReader.Read())
                {
                    string firstName = dataReader["FirstName"].ToString();
                    string lastName = dataReader["LastName"].ToString();
                    string login = dataReader["Login"].ToString();
                    bool enabled = Convert.ToBoolean(dataReader["Enabled"]);
                    string password = dataReader["Password"].ToString();
                    // The Employee is given the caller's employeeUserId, because no UserId column
                    // is read here.
                    employee = new Employee(employeeUserId, firstName, lastName, login, password, enabled);

                }
            }

            return employee;
        }

        int IEmployeeDataAccess.DeleteEmployee(Guid employeeUserId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.DeleteCustomerAccountEmployee);

            database.AddInParameter(dbCommand, "P_USER_ID", DbType.Guid, employeeUserId);
            // The procedure runs before the membership lookup, and retVal is the count that
            // ExecuteNonQuery reports for it.
            int retVal = database.ExecuteNonQuery(dbCommand);

            MembershipUser user = Membership.GetUser(employeeUserId);

            // The false argument leaves the user's related membership data in place while removing
            // the user.
            Membership.DeleteUser(user.UserName, false);
            return retVal;

        }

        MembershipCreateStatus IEmployeeDataAccess.AddEmployee(Employee employee, Guid parentUserKey, string countryCode, string currencyCode)
        {
            MembershipCreateStatus retVal;
            // CreateChildUser exists only on FeMembershipProvider, so this cast throws
            // InvalidCastException if the configured membership provider is of another type.
            MITEVEX.LANNERO.Providers.FeMembershipProvider provider = 
                (MITEVEX.LANNERO.Providers.FeMembershipProvider)Membership.Provider;
            
            MembershipUser membership = provider.CreateChildUser(employee.Login, employee.Password, null,
                employee.FirstName, employee.LastName, null,
                parentUserKey, out retVal, countryCode, currencyCode);
            // Any status other than Success is returned at once, so no employee row is written
            // when the login could not be created.
            if (retVal != MembershipCreateStatus.Success)
            {
                return retVal;
            }

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.AddCustomerAccountEmployee);

            
            // Only the new membership user's key is sent, so this step needs the account returned
            // by CreateChildUser and must come after it.
            database.AddInParameter(dbCommand, "P_CUST_ACCNT_USER_ID", DbType.Guid, membership.ProviderUserKey);
            database.ExecuteNonQuery(dbCommand);

            // At this point retVal is always Success, because failures were returned above.
            return retVal;
        }

        void IEmployeeDataAccess.UpdateEmployee(Employee employee)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.UpdateCustomerAccountEmployee);

            // The employee is matched by UserId, and the other four fields, including Password,
            // are written exactly as given.
            database.AddInParameter(dbCommand, "P_USER_ID", DbType.Guid, employee.UserId);
            database.AddInParameter(dbCommand, "P_FIRST_NAME", DbType.String, employee.FirstName);
            database.AddInParameter(dbCommand, "P_LAST_NAME", DbType.String, employee.LastName);
            database.AddInParameter(dbCommand, "P_LOGIN", DbType.String, employee.Login);
            database.AddInParameter(dbCommand, "P_PASSWORD", DbType.String, employee.Password);

            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Sends both the customer and the employee id to the procedure; a zero in p_password_count
        /// means unique, and any other count returns false.
        /// </summary>
        bool IEmployeeDataAccess.VerifyUniqueEmployeePassword(Guid customerAccountUserId, Guid employeeUserId, string password)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.VerifyUniquePassword);

            database.AddInParameter(dbCommand, "p_customer_account_user_id", DbType.Guid, customerAccountUserId);
            database.AddInParameter(dbCommand, "p_employee_user_id", DbType.Guid, employeeUserId);
            database.AddInParameter(dbCommand, "p_password", DbType.String, password);
            database.AddOutParameter(dbCommand, "p_password_count", DbType.Int32, 1);

            database.ExecuteNonQuery(dbCommand);

            // GetParameterValue returns an object, and the direct (int) cast requires it to hold a
            // boxed Int32.
            bool uniquePassword = ((int)database.GetParameterValue(dbCommand, "p_password_count") == 0);

            return uniquePassword;
        }

        /// <summary>
        /// Follows the same pattern as the password check: zero in p_login_count returns true, and
        /// a count of 1, for example, returns false.
        /// </summary>
        bool IEmployeeDataAccess.VerifyUniqueEmployeeLogin(Guid customerAccountUserId, Guid employeeUserId, string login)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.VerifyUniqueLogin);

            database.AddInParameter(dbCommand, "p_customer_account_user_id", DbType.Guid, customerAccountUserId);
            database.AddInParameter(dbCommand, "p_employee_user_id", DbType.Guid, employeeUserId);
            database.AddInParameter(dbCommand, "p_login", DbType.String, login);
            database.AddOutParameter(dbCommand, "p_login_count", DbType.Int32, 1);

            database.ExecuteNonQuery(dbCommand);

            bool uniqueLogin = ((int)database.GetParameterValue(dbCommand, "p_login_count") == 0);

            return uniqueLogin;
        }

        /// <summary>
        /// Unlike the other members, this is public rather than an explicit interface
        /// implementation, and it calls an Activation procedure with a single flag.
        /// </summary>
        public void UpdateIsLoginAutomated(bool isLoginAutomated)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Activation.UpdateIsLoginAutomated);

            database.AddInParameter(dbCommand, "P_IS_LOGIN_AUTOMATED", DbType.Boolean, isLoginAutomated);

            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Copies scale preferences from fromUserKey to toUserKey and returns the procedure's
        /// p_success output as an int.
        /// </summary>
        int IEmployeeDataAccess.InitializeScalePreferences(Guid toUserKey, Guid fromUserKey)
        {
            string error = string.Empty;
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Preference.CopyScalePreferences);

            database.AddInParameter(dbCommand, "p_from_user_id", DbType.Guid, fromUserKey);
            database.AddInParameter(dbCommand, "p_to_user_id", DbType.Guid, toUserKey);
            database.AddOutParameter(dbCommand, "p_success", DbType.Int32, 3);
            database.AddOutParameter(dbCommand, "p_error", DbType.String, 500);

            database.ExecuteNonQuery(dbCommand);

            error = database.GetParameterValue(dbCommand, "p_error").ToString();

            // Convert.ToInt32 accepts whatever numeric type the provider places in the output
            // parameter, unlike the direct casts in the uniqueness checks.
            return Convert.ToInt32(database.GetParameterValue(dbCommand, "p_success"));

        }

        void IEmployeeDataAccess.InitializeDefaultScalePreferences(Guid userKey)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Settings.InitializeDefaultScalePreferences);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userKey);
            database.ExecuteNonQuery(dbCommand);

        }

        /// <summary>
        /// Returns null when the procedure yields no row; otherwise it builds CountryInfo from the
        /// first row's country and currency codes.
        /// </summary>
        public CountryInfo GetUserCountryInfo(Guid userId)
        {
            CountryInfo info = null;
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Settings.GetCountryInfo);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                if (dataReader.Read())
                {
                    info = new CountryInfo(dataReader["country_code"].ToString(), dataReader["currency_code"].ToString());
                }
            }

            return info;
        }

        int IEmployeeDataAccess.GetEmployeeCount(Guid parentUserId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.Employee.GetEmployeeCount);

            database.AddInParameter(dbCommand, "p_parent_userid", DbType.Guid, parentUserId);

            database.AddOutParameter(dbCommand, "p_employee_count", DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);

            // The count arrives only through the p_employee_count output parameter, which is read
            // after ExecuteNonQuery completes.
            return Convert.ToInt32(database.GetParameterValue(dbCommand, "p_employee_count"));
        }
    }
}
