/*
 * Extends the Oracle role provider so that role membership also counts roles reached through a
 * table of parent-to-child role links. Initialize keeps its own copy of the connection string, and
 * each query here opens a fresh connection with it. GetRolesForUser merges the base provider's
 * direct roles with roles found by a hierarchical query. IsUserInRole falls back to that merged
 * list when the base check fails. InsertRolesIntoParentRolesTable records a new link by resolving
 * both role names to ids through GetRoleIdByName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Oracle.DataAccess.Client;
using Oracle.Web.Security;

namespace MITEVEX.LANNERO.Providers
{
    public class LanneroOraRoleProvider : OracleRoleProvider
    {
        /// <summary>
        /// Set in Initialize, and every query below uses it, so these methods only work after
        /// Initialize has run.
        /// </summary>
        private string _oracleConnectionString;

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection config)
        {
            // A missing connectionStrings section or an unknown name throws
            // ConfigurationErrorsException here, before the base provider is initialized.
            _oracleConnectionString = Common.GetConnectionString(config["connectionStringName"]);
            base.Initialize(name, config);
        }


        public override bool IsUserInRole(string userName, string roleName)
        {
            var isUserInRole = base.IsUserInRole(userName, roleName);

            // The base check covers direct assignment only. When it fails, the merged list of
            // direct and linked roles is searched, ignoring case. For example, a user assigned
            // only to a parent of Editors passes for "editors" here, even though the base check
            // returns false.
            return isUserInRole || IsUserInRole(roleName, GetRolesForUser(userName));
        }

        private static bool IsUserInRole(string roleName, IEnumerable<string> userRoles)
        {
            return userRoles.Any(role => string.Compare(roleName, role, StringComparison.OrdinalIgnoreCase) == 0);
        }


        public override string[] GetRolesForUser(string userName)
        {
            var roles = new List<string>(base.GetRolesForUser(userName));
            // A null or empty name skips the database query, so only the base result is returned.
            if (!string.IsNullOrEmpty(userName))
            {
                // The userrole subquery finds the user's direct role ids in this application,
                // matching the lower-cased name. CONNECT BY then starts at links whose parent is
                // one of those roles and follows each child down to its own children, so roles any
                // number of levels below are returned. UNIQUE removes repeats only within this
                // query.
                const string query = @"  WITH userrole
                                    AS (SELECT y.roleid, z.applicationid
                                        FROM    membership.ora_aspnet_users x,
                                                membership.ora_aspnet_usersinroles y,
                                                membership.ora_aspnet_applications z
                                        WHERE   x.loweredusername = LOWER(:username)
                                        AND     z.applicationname = :applicationName
                                        AND     x.applicationid = z.applicationid
                                        AND      x.userid = y.userid)
                                    SELECT UNIQUE a.rolename
                                    FROM    membership.ora_aspnet_roles a, membership.fe_group_roles b, userrole
                                    WHERE   a.roleid = b.roleid
                                    AND     a.applicationid = userrole.applicationid
                                    CONNECT BY PRIOR b.roleid = b.parentroleid
                                    START WITH b.parentroleid = userrole.roleid";


                using (var dataConnection = new OracleConnection(_oracleConnectionString))
                {
                    using (var command = new OracleCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = query;
                        command.Parameters.Add("username", OracleDbType.Varchar2, userName, ParameterDirection.Input);
                        command.Parameters.Add("applicationName", OracleDbType.Varchar2, ApplicationName, ParameterDirection.Input);
                        command.Connection = dataConnection;
                        dataConnection.Open();
                        using (OracleDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                roles.Add(dataReader["rolename"].ToString());
                            }
                        }
                    }
                    dataConnection.Close();
                }
            }

            // Merges base and queried names while ignoring case, and the first spelling seen is
            // kept. For example, "Admin" from the base list and "admin" from the query leave only
            // "Admin".
            return roles.Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        private byte[] GetRoleIdByName(string roleName)
        {
            const string query = @"SELECT roleid 
                            FROM membership.ora_aspnet_roles r, membership.ora_aspnet_applications a 
                            WHERE loweredrolename = :roleName
                              AND a.applicationname = :applicationName
                              AND a.applicationid = r.applicationid";
            byte[] roleId;
            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var command = new OracleCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    // The name is lower-cased to match loweredrolename. ExecuteScalar reads the
                    // first column of the first row; when no role matches it returns null, and the
                    // cast passes that on as a null id.
                    command.Parameters.Add("roleName", OracleDbType.Varchar2, roleName.ToLower(), ParameterDirection.Input);
                    command.Parameters.Add("applicationName", OracleDbType.Varchar2, ApplicationName, ParameterDirection.Input);
                    command.Connection = dataConnection;
                    dataConnection.Open();
                    roleId = ((byte[])command.ExecuteScalar());
                }
                dataConnection.Close();
            }
            return roleId;
        }

        /// <summary>
        /// Links childRoleName under roleName, so users holding roleName gain childRoleName through
        /// GetRolesForUser. Each id lookup opens its own connection before this method's connection
        /// is opened.
        /// </summary>
        public void InsertRolesIntoParentRolesTable(string childRoleName, string roleName)
        {
            const string query = @"INSERT INTO membership.fe_group_roles
                        (roleid, parentroleid)
                        VALUES
                        (:roleid, :parentroleid)";

            using (var dataConnection = new OracleConnection(_oracleConnectionString))
            {
                using (var command = new OracleCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = query;
                    command.Parameters.Add("roleid", OracleDbType.Raw, GetRoleIdByName(childRoleName), ParameterDirection.Input);
                    command.Parameters.Add("parentroleid", OracleDbType.Raw, GetRoleIdByName(roleName), ParameterDirection.Input);
                    command.Connection = dataConnection;
                    dataConnection.Open();
                    command.ExecuteNonQuery();
                }
                dataConnection.Close();
            }
        }
    }
}
