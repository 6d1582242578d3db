// Part of the stand-in for Oracle.Web.Security (Oracle Providers for ASP.NET): runs the providers'
// SQL on the ora_aspnet_* tables through the Oracle.DataAccess stand-in.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Oracle.DataAccess.Client;

namespace Oracle.Web.Security
{
    internal static class OracleSql
    {
        public static string ConnectionString(string connectionStringName)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionStringName ?? string.Empty];
            if (settings == null)
            {
                throw new ConfigurationErrorsException(string.Format("The connection string \"{0}\" was not found.", connectionStringName));
            }
            return settings.ConnectionString;
        }

        // Values bind by position to the :name placeholders.
        public static int Execute(string connectionString, string sql, params object[] values)
        {
            using (var connection = new OracleConnection(connectionString))
            using (var command = Command(connection, sql, values))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static List<object[]> Rows(string connectionString, string sql, params object[] values)
        {
            var rows = new List<object[]>();
            using (var connection = new OracleConnection(connectionString))
            using (var command = Command(connection, sql, values))
            {
                connection.Open();
                using (OracleDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public static byte[] ApplicationId(string connectionString, string applicationName, bool create)
        {
            const string select = "SELECT applicationid FROM ora_aspnet_applications WHERE loweredapplicationname = LOWER(:name)";
            List<object[]> rows = Rows(connectionString, select, applicationName);
            if (rows.Count == 0 && create)
            {
                Execute(connectionString, "INSERT IGNORE INTO ora_aspnet_applications (applicationid, applicationname, loweredapplicationname) VALUES (:id, :name, LOWER(:name))",
                    Guid.NewGuid().ToByteArray(), applicationName, applicationName);
                rows = Rows(connectionString, select, applicationName);
            }
            return rows.Count == 0 ? null : (byte[])rows[0][0];
        }

        private static OracleCommand Command(OracleConnection connection, string sql, object[] values)
        {
            var command = new OracleCommand(sql) { Connection = connection, CommandType = CommandType.Text };
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.Add("p" + i, values[i] is byte[] ? OracleDbType.Raw : OracleDbType.Varchar2, values[i] ?? DBNull.Value, ParameterDirection.Input);
            }
            return command;
        }
    }
}
