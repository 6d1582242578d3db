/*
 * Implements IDatabase on top of an IDataProvider, which creates the real connections, commands
 * and data adapters. Commands are built as DbCommand wrappers that hold parameters by name.
 * ExecuteReader has the provider create and prepare the real command, fills a DataSet, and returns
 * a DataReader over its first table, so results stay usable after the connection closes.
 * ExecuteReader without a transaction creates its own connection each time, while BeginTransaction
 * and the transactional ExecuteReader share one lazily created connection held in
 * _actualConnection until Dispose.
 */
namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    using Oracle.DataAccess.Types;
    using System;
    using System.Data;

    internal class Database : IDatabase, IDisposable
    {
        /// <summary>
        /// The shared connection for transactional work; it stays null until EnsureDbConnection
        /// creates it and is reset to null by Dispose.
        /// </summary>
        private System.Data.IDbConnection _actualConnection;
        private readonly IDataProvider _dataProvider;

        public Database(IDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// The name is passed to the provider whenever a connection is created; the one-argument
        /// constructor leaves it null.
        /// </summary>
        public Database(IDataProvider dataProvider, string connectionStringName)
            : this(dataProvider)
        {
            ConnectionStringName = connectionStringName;
        }

        #region Implementation of IDbManager

        public string ConnectionStringName { get; private set; }

        #region Implementation of IDatabase

        /// <summary>
        /// Creates the shared connection on first use but does not open it.
        /// </summary>
        public System.Data.IDbConnection GetConnection()
        {
            if (!ConnectionExists())
            {
                EnsureDbConnection();
            }

            return _actualConnection;
        }

        #endregion

        public IDbCommand GetStoredProcCommand(string storedProcedureName)
        {
            // The command gets a new wrapper connection from CreateConnection, not the shared one.
            DbCommand lanneroCommand = new DbCommand(storedProcedureName, CreateConnection()) {
                              CommandType = CommandType.StoredProcedure
                      };

            return lanneroCommand;
        }

        public void AddInParameter(IDbCommand lanneroCommand, string parameterName, DbType dbType, object parameterValue = null)
        {
            var param = new DataParameter(parameterName, dbType, parameterValue, ParameterDirection.Input);
            // Parameters are keyed by name, so GetParameterValue, SetParameterValue and the
            // search-type updates can look them up later.
            lanneroCommand.Parameters.Add(parameterName,param);
        }

        public void AddOutParameter(IDbCommand lanneroCommand, string parameterName, DbType dbType,int size)
        {
            var param = new DataParameter(parameterName, dbType, ParameterDirection.Output,size);
            lanneroCommand.Parameters.Add(parameterName, param);
        }

        /// <summary>
        /// The connection and the provider command are disposed on return, which is why rows are
        /// first copied into a DataSet.
        /// </summary>
        public IDataReader ExecuteReader(IDbCommand lanneroCommand)
        {
            using (var connection = CreateDbConnection())
            {
                using (var dbCommand = CreateAndPrepareActualCommand(connection, lanneroCommand))
                {
                    var dataAdapter = CreateDataAdapter(dbCommand);
                    var dataSet = new DataSet();

                    OnBeforeExecuteReader(dbCommand);

                    // IDbConnection doesn't allow us to get source or format of returned results (ResultSet)
                    // So we use an DataSet for that
                    dataAdapter.Fill(dataSet);

                    // Runs after Fill so that output parameter values set by the procedure are
                    // copied back onto the wrapper command for GetParameterValue.
                    lanneroCommand.FetchOutputParameters(dbCommand);

                    if (1 > dataSet.Tables.Count)
                    {
                        var message = string.Format(
                                "No rowsets returned from SQL or stored procedure '{0}'",
                                lanneroCommand.CommandText);
                        throw new DataAccessLayerException(message);
                    }

                    // Only the first result table is returned; any further tables are discarded.
                    var resultsReader = new DataReader(dataSet.Tables[0]);
                    return resultsReader;
                }
            }

        }

        public IDataReader ExecuteReader(IDbCommand lanneroCommand, IDbTransaction transaction)
        {
            if (null == transaction)
            {
                throw new ArgumentNullException("transaction");
            }

            // This overload needs the shared connection to exist already, normally through
            // BeginTransaction, and throws otherwise.
            if (null == _actualConnection)
            {
                throw new Exception("Expected connection to exist before calling ExecuteReader with a transaction");
            }

            System.Data.IDbConnection connection = _actualConnection;
            using (System.Data.IDbCommand dbCommand = CreateAndPrepareActualCommand(connection, lanneroCommand))
            {
                IDataAdapter dataAdapter = CreateDataAdapter(dbCommand);
                var dataSet = new DataSet();

                OnBeforeExecuteReader(dbCommand);

                // IDbConnection doesn't allow us to get source or format of returned results (ResultSet)
                // So we use an DataSet for that
                dataAdapter.Fill(dataSet);

                lanneroCommand.FetchOutputParameters(dbCommand);

                if (1 > dataSet.Tables.Count)
                {
                    string message = string.Format(
                        "No rowsets returned from SQL or stored procedure '{0}'",
                        lanneroCommand.CommandText);
                    throw new DataAccessLayerException(message);
                }

                var resultsReader = new DataReader(dataSet.Tables[0]);
                return resultsReader;
            }
        }

        public IDbConnection CreateConnection()
        {
            return new DbConnection(this,_dataProvider);
        }

        public int ExecuteNonQuery(IDbCommand lanneroCommand)
        {
            // Delegates entirely to the wrapper command and returns its affected-row count.
            int recordsAffected = lanneroCommand.ExecuteNonQuery();

            return recordsAffected;
        }

        public int ExecuteNonQuery(IDbCommand lanneroCommand, IDbTransaction transaction)
        {
            int recordsAffected = lanneroCommand.ExecuteNonQuery(transaction);
            return recordsAffected;
        }

        public object GetParameterValue(IDbCommand lanneroCommand, string parameterName)
        {
            // Oracle
            var paramValue = lanneroCommand.Parameters[parameterName].Value;
            // Oracle binary output values are unwrapped to a plain byte array; all other values
            // are returned as stored.
            if (paramValue is OracleBinary)
            {
                byte[] ret = ((OracleBinary) paramValue).Value;
                return ret;
            }

            return paramValue;
        }

        public void SetParameterValue(IDbCommand lanneroCommand, string parameterName, object parameterValue)
        {
            lanneroCommand.Parameters[parameterName].Value = parameterValue;
        }

        public IDbTransaction BeginTransaction()
        {
            // Creates the shared connection if needed and opens it only when it is not already
            // open, so repeated calls reuse it.
            EnsureDbConnection();

            if (_actualConnection.State != ConnectionState.Open)
            {
                _actualConnection.Open();
            }

            IDbTransaction transaction = _actualConnection.BeginTransaction();
            return transaction;
        }

        #endregion

        /// <summary>
        /// Creates the shared connection at most once, until Dispose clears it.
        /// </summary>
        private void EnsureDbConnection()
        {
            if (_actualConnection == null)
            {
                _actualConnection = _dataProvider.CreateDbConnection(ConnectionStringName);
            }
        }

        public bool ConnectionExists()
        {
            return (!(null == _actualConnection));
        }

        private void OnBeforeExecuteReader(System.Data.IDbCommand command)
        {
            _dataProvider.OnBeforeExecuteReader(command);
        }

        private IDataAdapter CreateDataAdapter(System.Data.IDbCommand dbCommand)
        {
            return _dataProvider.CreateDataAdapter(dbCommand);
        }

        // Creates a provider specific IDbConnection - use it!
        private System.Data.IDbConnection CreateDbConnection()
        {
            // Unlike EnsureDbConnection, this always returns a new connection and leaves the
            // shared one alone.
            return _dataProvider.CreateDbConnection(ConnectionStringName);
        }

        private System.Data.IDbCommand CreateAndPrepareActualCommand(System.Data.IDbConnection connection, IDbCommand lanneroCommand)
        {
            return _dataProvider.CreateAndPrepareCommand(connection, lanneroCommand);
        }

        /// <summary>
        /// Disposes the shared connection, if one was created.
        /// </summary>
        public void Dispose()
        {
            // Clearing the field lets a later BeginTransaction create a new connection instead of
            // reusing a disposed one.
            if (_actualConnection != null)
            {
                _actualConnection.Dispose();
                _actualConnection = null;
            }
        }
    }
}
