// Stand-in for Oracle.DataAccess.Client.OracleCommand (Oracle ODP.NET). It hands on to MySqlConnector:
// - a stored procedure PACKAGE.PROC is procedure PROC in the MariaDB database PACKAGE; a three-part
//   name SCHEMA.PACKAGE.PROC drops the schema (MEMBERSHIP.VALIDATION_PKG.EMPLOYEE -> VALIDATION_PKG.EMPLOYEE);
// - procedure parameters are matched by name, ignoring case; a procedure parameter the command does not
//   send gets NULL (as an Oracle parameter default would); RefCursor outputs are dropped, because the
//   procedure's own SELECT is the cursor;
// - in SQL text, :name binds become parameters, by position unless BindByName is set (as in Oracle).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection _parameters = new OracleParameterCollection();

        public OracleCommand()
        {
        }

        public OracleCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public bool BindByName { get; set; }
        public new OracleConnection Connection { get; set; }
        public new OracleParameterCollection Parameters => _parameters;

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OracleConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => _parameters;
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// This does nothing here, whereas ODP.NET's Cancel asks the server to stop the running
        /// command.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new OracleParameter();

        public override int ExecuteNonQuery()
        {
            var outputs = new List<KeyValuePair<MySqlParameter, OracleParameter>>();
            using (var command = ToMySql(outputs))
            {
                int result = command.ExecuteNonQuery();
                CopyOutputs(outputs);
                return result;
            }
        }

        public override object ExecuteScalar()
        {
            var outputs = new List<KeyValuePair<MySqlParameter, OracleParameter>>();
            using (var command = ToMySql(outputs))
            {
                object result = command.ExecuteScalar();
                CopyOutputs(outputs);
                return result;
            }
        }

        public new OracleDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            var outputs = new List<KeyValuePair<MySqlParameter, OracleParameter>>();
            var command = ToMySql(outputs);
            // Output values arrive once the reader is closed.
            return new OracleDataReader(command.ExecuteReader(behavior), () =>
            {
                CopyOutputs(outputs);
                command.Dispose();
            });
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        private MySqlCommand ToMySql(List<KeyValuePair<MySqlParameter, OracleParameter>> outputs)
        {
            var command = new MySqlCommand { Connection = Connection.Inner, CommandTimeout = CommandTimeout, CommandType = CommandType };
            if (CommandType == CommandType.StoredProcedure)
            {
                string[] parts = CommandText.Split('.');
                command.CommandText = string.Join(".", parts.Skip(Math.Max(0, parts.Length - 2)));
                MySqlCommandBuilder.DeriveParameters(command);
                foreach (OracleParameter parameter in _parameters)
                {
                    if (parameter.OracleDbType != OracleDbType.RefCursor && parameter.Direction != ParameterDirection.ReturnValue
                        && !command.Parameters.Cast<MySqlParameter>().Any(p => Same(p.ParameterName, parameter.ParameterName)))
                    {
                        // ODP.NET raises this error as an OracleException from the server, but
                        // here it is an ArgumentException thrown before the procedure runs.
                        throw new ArgumentException(string.Format("PLS-00306: wrong number or types of arguments in call to '{0}': no parameter {1}", CommandText, parameter.ParameterName));
                    }
                }
                foreach (MySqlParameter procedureParameter in command.Parameters)
                {
                    OracleParameter parameter = procedureParameter.Direction == ParameterDirection.ReturnValue
                        ? _parameters.FirstOrDefault(p => p.Direction == ParameterDirection.ReturnValue)
                        : _parameters.FirstOrDefault(p => Same(p.ParameterName, procedureParameter.ParameterName));
                    procedureParameter.Value = parameter?.Value ?? DBNull.Value;
                    if (parameter != null && procedureParameter.Direction != ParameterDirection.Input)
                    {
                        outputs.Add(new KeyValuePair<MySqlParameter, OracleParameter>(procedureParameter, parameter));
                    }
                }
            }
            else
            {
                int position = 0;
                command.CommandText = Regex.Replace(CommandText, @":(\w+)", match =>
                {
                    // With BindByName set, a name missing from Parameters throws
                    // ArgumentOutOfRangeException from the list here, where ODP.NET reports
                    // ORA-01008 from the server.
                    OracleParameter parameter = BindByName ? _parameters[match.Groups[1].Value] : _parameters[position];
                    string name = "@p" + position++;
                    command.Parameters.AddWithValue(name, parameter.Value ?? DBNull.Value);
                    return name;
                });
            }
            return command;
        }

        private static bool Same(string a, string b) =>
            string.Equals(a.TrimStart('@', ':'), b.TrimStart('@', ':'), StringComparison.OrdinalIgnoreCase);

        private static void CopyOutputs(IEnumerable<KeyValuePair<MySqlParameter, OracleParameter>> outputs)
        {
            foreach (var output in outputs)
            {
                output.Value.Value = output.Key.Value;
            }
        }
    }
}
