/*
 * Loads and saves the signed-in user's own profile. It picks either the administrator stored
 * procedures or the customer-account employee procedures from a login-type string. Reads take the
 * first matching row and return null when none exists. Updates mirror the read path's field split.
 * It also checks through an output count whether a password is already in use, and it writes the
 * automated-login flag. Each call builds its own database and command through DatabaseFactory, and
 * nothing is kept between calls.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System;
    using DataProvider;
    using MITEVEX.LANNERO.Domain.User;
    using DbType = System.Data.DbType;

    /// <summary>
    /// All members are explicit interface implementations, so they are reachable only through
    /// IMyProfileDataAccess, and the class holds no fields.
    /// </summary>
    public class MyProfileDataAccess : IMyProfileDataAccess
    {
        /// <summary>
        /// retrieve current users profile
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="loginType"></param>
        /// <returns>Employee</returns>
        Employee IMyProfileDataAccess.GetMyProfile(Guid userId, string loginType)
        {
            // Stays null when the chosen procedure returns no row, so callers receive null rather
            // than an exception for an unknown user.
            Employee employee = null;

            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd;

            // The comparison is exact and case-sensitive: only "ADMINISTRATOR" takes this branch,
            // and any other value, including null or "Administrator", is treated as a
            // customer-account employee.
            if (loginType == "ADMINISTRATOR") 
            {
                cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetAdminProfile);
                db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, userId);
                using (IDataReader dataReader = db.ExecuteReader(cmd))
                {
                    // Only the first row is read, and an administrator profile carries a single
                    // Name rather than first and last names.
                    if (dataReader.Read())
                    {
                        var name = dataReader["Name"].ToString();
                        var login = dataReader["Login"].ToString();
                        var password = dataReader["Password"].ToString();

                        employee = new Employee(userId, name, login, password);
                    }
                }
            }else
            {
                cmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetCustomerAccountEmployee);
                db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, userId);
                using (var dataReader = db.ExecuteReader(cmd))
                {
                    // Enabled is read through Convert.ToBoolean, so a DBNull in that column throws
                    // rather than defaulting.
                    if (dataReader.Read())
                    {

                        var firstName = dataReader["FirstName"].ToString();
                        var lastName = dataReader["LastName"].ToString();
                        var login = dataReader["Login"].ToString();
                        var password = dataReader["Password"].ToString();
                        var enabled = Convert.ToBoolean(dataReader["Enabled"]);

                        // This constructor also takes the Enabled flag, which UpdateMyProfile does
                        // not write back.
                        employee = new Employee(userId, firstName, lastName, login, password, enabled);
                    }

                }
            }
            
            return employee;
        }

        /// <summary>
        /// Updates Employees Profile
        /// </summary>
        /// <param name="employee">Employee</param>
        /// <param name="loginType"></param>
        void IMyProfileDataAccess.UpdateMyProfile(Employee employee, string loginType)
        {
            IDbCommand cmd;
            IDatabase db = DatabaseFactory.CreateDatabase();

            // The same exact "ADMINISTRATOR" test as in GetMyProfile decides the procedure, so
            // reads and writes for a user follow the same branch only if the caller passes the
            // same login type.
            if (loginType == "ADMINISTRATOR")
            {
                cmd = db.GetStoredProcCommand(StoredProcedures.Employee.UpdateAdminProfile);
                db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, employee.UserId);
                db.AddInParameter(cmd, "P_NAME", DbType.String, employee.Name);
                db.AddInParameter(cmd, "P_LOGIN", DbType.String, employee.Login);
                db.AddInParameter(cmd, "P_PASSWORD", DbType.String, employee.Password);
            }
            else
            {
                cmd = db.GetStoredProcCommand(StoredProcedures.Employee.UpdateCustomerAccountEmployee);
                db.AddInParameter(cmd, "P_USER_ID", DbType.Guid, employee.UserId);
                db.AddInParameter(cmd, "P_FIRST_NAME", DbType.String, employee.FirstName);
                db.AddInParameter(cmd, "P_LAST_NAME", DbType.String, employee.LastName);
                db.AddInParameter(cmd, "P_LOGIN", DbType.String, employee.Login);
                db.AddInParameter(cmd, "P_PASSWORD", DbType.String, employee.Password);
            }

            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// verify unique employee's password
        /// </summary>
        /// <param name="employeeUserId">Employee's user Id</param>
        /// <param name="password">Password</param>
        /// <returns></returns>
        bool IMyProfileDataAccess.VerifyUniqueEmployeePassword(Guid employeeUserId, string password)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Employee.VerifyUniquePassword);
            db.AddInParameter(cmd, "p_employee_user_id", DbType.Guid, employeeUserId);
            db.AddInParameter(cmd, "p_password", DbType.String, password);
            // The output parameter is seeded with 0, and the procedure is expected to overwrite it
            // with the number of matches for this password.
            db.AddOutParameter(cmd, "p_password_count", DbType.Int32, 0);
            db.ExecuteNonQuery(cmd);
            var passwordCount = (int)db.GetParameterValue(cmd, "p_password_count");
            // Returns true only when the count is exactly 0, meaning no match was reported.
            return passwordCount == 0 ? true : false;
        }

        /// <summary>
        /// update automated login settings
        /// </summary>
        /// <param name="isLoginAutomated">true or false if logon is automated</param>
        void IMyProfileDataAccess.UpdateIsLoginAutomated(bool isLoginAutomated)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Activation.UpdateIsLoginAutomated);
            // Only the flag is sent, with no user id.
            db.AddInParameter(cmd, "P_IS_LOGIN_AUTOMATED", DbType.Boolean, isLoginAutomated);
            db.ExecuteNonQuery(cmd);
        }
    }
}
