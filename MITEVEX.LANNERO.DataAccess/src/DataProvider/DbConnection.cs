/*
 * Runs a command in one of two ways. The standalone ExecuteNonQuery builds a fresh provider
 * connection per call. The transactional one runs on the connection of a transaction that
 * BeginTransaction started on _connection. Both go through Execute, which builds the provider
 * command, runs it and copies output values back.
 */
using System.Data;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    /// <summary>
    /// Logical connection of a command. Each ExecuteNonQuery opens and closes its own provider
    /// connection; Open, Close and BeginTransaction work on one kept provider connection.
    /// </summary>
    public class DbConnection : IDbConnection
    {
        private readonly Database _database;
        /// <summary>
        /// Created by the first Open; null until then and again after Dispose.
        /// </summary>
        private System.Data.IDbConnection _connection;

        internal DbConnection(Database database, IDataProvider dataProvider)
        {
            _database = database;
            DataProvider = dataProvider;
        }

        public IDataProvider DataProvider { get; set; }

        public void Open()
        {
            if (_connection == null)
            {
                _connection = DataProvider.CreateDbConnection(_database.ConnectionStringName);
            }
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
            }
        }

        /// <summary>
        /// Closes the connection but keeps the object, so a later Open reopens it.
        /// </summary>
        public void Close()
        {
            if (_connection != null)
            {
                _connection.Close();
            }
        }

        public int ExecuteNonQuery(IDbCommand lanneroCommand)
        {
            // This connection is separate from _connection, so the call takes no part in an open
            // transaction; it is disposed when the call returns.
            using (System.Data.IDbConnection connection = DataProvider.CreateDbConnection(_database.ConnectionStringName))
            {
                connection.Open();
                return Execute(connection, lanneroCommand, null);
            }
        }

        public int ExecuteNonQuery(IDbCommand lanneroCommand, IDbTransaction transaction)
        {
            // Runs on the connection the transaction belongs to; this method neither opens nor
            // closes any connection.
            return Execute(transaction.Connection, lanneroCommand, transaction);
        }

        public IDbTransaction BeginTransaction()
        {
            Open();
            return _connection.BeginTransaction();
        }

        public void Dispose()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        private int Execute(System.Data.IDbConnection connection, IDbCommand lanneroCommand, IDbTransaction transaction)
        {
            using (System.Data.IDbCommand dbCommand = DataProvider.CreateAndPrepareCommand(connection, lanneroCommand))
            {
                // Null leaves the command outside any transaction.
                dbCommand.Transaction = transaction;
                int recordsAffected = dbCommand.ExecuteNonQuery();
                // Output values exist only after execution, and they must be read here, inside the
                // using block, before the provider command is disposed.
                lanneroCommand.FetchOutputParameters(dbCommand);
                return recordsAffected;
            }
        }
    }
}
