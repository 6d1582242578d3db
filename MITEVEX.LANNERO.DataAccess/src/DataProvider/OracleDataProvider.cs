/*
 * Turns the project's provider-neutral commands into ODP.NET ones. CreateDbConnection resolves a
 * configured connection string. CreateAndPrepareCommand copies the command text, command type,
 * binding mode and parameters, mapping types with ToOracleDbType and values with ToOracleValue.
 * Afterwards FetchOutputParameters maps returned values back with ToClrValue. Reader calls first
 * need OnBeforeExecuteReader to add the cursor output parameter.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Oracle.DataAccess.Client;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// ODP.NET data provider. Readers get their rows through the cur_OUT ref cursor, Guids travel as
    /// RAW(16) and booleans as NUMBER(1).
    /// </summary>
    public class OracleDataProvider : IDataProvider
    {
        /// <summary>
        /// The connection string used when none is named, as by DatabaseFactory.CreateDatabase().
        /// </summary>
        public const string DefaultConnectionStringName = "LanneroConnectionString";

        /// <summary>
        /// The cast needs an OracleCommand, such as CreateAndPrepareCommand returns; any other type
        /// throws InvalidCastException.
        /// </summary>
        public IDataAdapter CreateDataAdapter(System.Data.IDbCommand dbCommand)
        {
            return new OracleDataAdapter((OracleCommand)dbCommand);
        }

        public System.Data.IDbConnection CreateDbConnection(string connectionStringName)
        {
            // A null name falls back to the default name. The returned connection is not yet
            // opened.
            string name = connectionStringName ?? DefaultConnectionStringName;
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                throw new ConfigurationErrorsException(string.Format("Connection string \"{0}\" is not in the configuration.", name));
            }
            return new OracleConnection(settings.ConnectionString);
        }

        public System.Data.IDbCommand CreateAndPrepareCommand(System.Data.IDbConnection connection, IDbCommand lanneroCommand)
        {
            // connection must be an OracleConnection. With BindByName false the parameters bind by
            // position, so Parameters.Values must enumerate in the procedure's parameter order.
            var command = new OracleCommand(lanneroCommand.CommandText)
            {
                Connection = (OracleConnection)connection,
                CommandType = lanneroCommand.CommandType,
                BindByName = lanneroCommand.BindByName
            };

            foreach (DbParameter parameter in lanneroCommand.Parameters.Values)
            {
                command.Parameters.Add(new OracleParameter(parameter.ParameterName, ToOracleDbType(parameter.DbType), parameter.Size)
                {
                    Direction = parameter.Direction,
                    Value = ToOracleValue(parameter.DbType, parameter.Value)
                });
            }

            return command;
        }

        public void FetchOutputParameters(System.Data.IDbCommand dbCommand, DbCommand lanneroCommand)
        {
            foreach (OracleParameter parameter in ((OracleCommand)dbCommand).Parameters)
            {
                // Input parameters and ref cursors are skipped. The cursor has no entry in
                // lanneroCommand.Parameters because OnBeforeExecuteReader adds it only to the
                // Oracle command.
                if (parameter.Direction != ParameterDirection.Input && parameter.OracleDbType != OracleDbType.RefCursor)
                {
                    // The dictionary key must equal the Oracle parameter name, or the indexer
                    // throws KeyNotFoundException.
                    DbParameter lanneroParameter = lanneroCommand.Parameters[parameter.ParameterName];
                    lanneroParameter.Value = ToClrValue(lanneroParameter.DbType, parameter.Value);
                }
            }
        }

        /// <summary>
        /// Adds the cursor after all other parameters, so under positional binding it must be the
        /// procedure's last parameter.
        /// </summary>
        public void OnBeforeExecuteReader(System.Data.IDbCommand dbCommand)
        {
            ((OracleCommand)dbCommand).Parameters.Add(DataAccessConfiguration.OracleProvider.REF_CURSOR_NAME, OracleDbType.RefCursor, ParameterDirection.Output);
        }

        private static OracleDbType ToOracleDbType(DbType dbType)
        {
            switch (dbType)
            {
                // Types not listed, strings among them, fall to Varchar2. Boolean shares Int32
                // because ToOracleValue sends 1 or 0.
                case DbType.Guid:
                    return OracleDbType.Raw;
                case DbType.Boolean:
                case DbType.Int32:
                    return OracleDbType.Int32;
                case DbType.Int16:
                    return OracleDbType.Int16;
                case DbType.Decimal:
                    return OracleDbType.Decimal;
                case DbType.Date:
                    return OracleDbType.Date;
                case DbType.DateTime:
                    return OracleDbType.TimeStamp;
                default:
                    return OracleDbType.Varchar2;
            }
        }

        private static object ToOracleValue(DbType dbType, object value)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (dbType == DbType.Guid && value is Guid)
            {
                // ToByteArray gives the 16 bytes for RAW(16). Its first three groups are
                // little-endian, so the stored byte order differs from the Guid's text form.
                return ((Guid)value).ToByteArray();
            }
            // This check comes before the string case, so a bool bound as String becomes "True" or
            // "False" rather than 1 or 0.
            if (value is bool && dbType != DbType.String && dbType != DbType.AnsiString)
            {
                return (bool)value ? 1 : 0;
            }
            if ((dbType == DbType.String || dbType == DbType.AnsiString) && !(value is string))
            {
                // For example, 12.5m bound as String becomes "12.5" whatever the thread culture.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return value;
        }

        private static object ToClrValue(DbType dbType, object value)
        {
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            // Guid, Boolean, date and other unlisted types come back exactly as the provider
            // returned them.
            switch (dbType)
            {
                case DbType.Int32:
                    return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case DbType.Int16:
                    return Convert.ToInt16(value, CultureInfo.InvariantCulture);
                case DbType.Decimal:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case DbType.String:
                case DbType.AnsiString:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
