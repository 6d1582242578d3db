using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// Provider-neutral command: it holds the procedure name and its parameters, and runs itself through
    /// its own logical connection, which creates the provider connection at execution time.
    /// </summary>
    public class DbCommand : IDbCommand
    {
        private readonly IDbConnection _connection;

        public DbCommand(string commandText, IDbConnection connection)
        {
            CommandText = commandText;
            _connection = connection;
            Parameters = new Dictionary<string, DbParameter>();
        }

        public IDictionary<string, DbParameter> Parameters { get; private set; }

        /// <summary>
        /// False by default: parameters are bound by position.
        /// </summary>
        public bool BindByName { get; set; }

        public string CommandText { get; private set; }

        public CommandType CommandType { get; set; }

        /// <summary>
        /// Output values are copied back before this returns.
        /// </summary>
        public int ExecuteNonQuery()
        {
            return _connection.ExecuteNonQuery(this);
        }

        public int ExecuteNonQuery(IDbTransaction transaction)
        {
            return _connection.ExecuteNonQuery(this, transaction);
        }

        public void FetchOutputParameters(System.Data.IDbCommand command)
        {
            _connection.DataProvider.FetchOutputParameters(command, this);
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
