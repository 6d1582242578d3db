// Stand-in for Oracle.Web.Security.OracleRoleProvider (Oracle Providers for ASP.NET): the members that
// LanneroOraRoleProvider calls or overrides, over the ora_aspnet_roles / ora_aspnet_usersinroles tables.
// Members nobody calls throw NotSupportedException.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Security;

namespace Oracle.Web.Security
{
    public class OracleRoleProvider : RoleProvider
    {
        private string _connectionString;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name, config);
            ApplicationName = config["applicationName"] ?? "/";
            _connectionString = OracleSql.ConnectionString(config["connectionStringName"]);
        }

        public override string ApplicationName { get; set; }

        private const string UserRoles =
            "ora_aspnet_users u JOIN ora_aspnet_usersinroles ur ON ur.userid = u.userid JOIN ora_aspnet_roles r ON r.roleid = ur.roleid " +
            "JOIN ora_aspnet_applications a ON a.applicationid = u.applicationid AND a.applicationid = r.applicationid " +
            "WHERE a.applicationname = :app AND u.loweredusername = LOWER(:name)";

        public override bool IsUserInRole(string username, string roleName)
        {
            return OracleSql.Rows(_connectionString, "SELECT 1 FROM " + UserRoles + " AND r.loweredrolename = LOWER(:role)",
                ApplicationName, username, roleName).Count > 0;
        }

        public override string[] GetRolesForUser(string username)
        {
            return OracleSql.Rows(_connectionString, "SELECT r.rolename FROM " + UserRoles, ApplicationName, username)
                .Select(row => (string)row[0]).ToArray();
        }

        /// <summary>
        /// Unlike Oracle's OracleRoleProvider, which carries out these role operations against its
        /// tables, this stub throws NotSupportedException for each of them and touches no data.
        /// </summary>
        public override void AddUsersToRoles(string[] usernames, string[] roleNames) => throw new NotSupportedException();
        public override void CreateRole(string roleName) => throw new NotSupportedException();
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) => throw new NotSupportedException();
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) => throw new NotSupportedException();
        public override string[] GetAllRoles() => throw new NotSupportedException();
        public override string[] GetUsersInRole(string roleName) => throw new NotSupportedException();
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) => throw new NotSupportedException();
        public override bool RoleExists(string roleName) => throw new NotSupportedException();
    }
}
