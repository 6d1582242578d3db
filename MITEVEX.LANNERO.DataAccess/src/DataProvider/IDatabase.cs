/*
 * Declares the database facade that data-access classes work through. A caller gets a
 * stored-procedure command and attaches in and out parameters. It then executes the command as a
 * reader or a non-query, optionally inside a transaction from BeginTransaction. Afterwards it
 * reads parameter values back by name.
 */
using System;
using System.Data;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public interface IDatabase : IDisposable
    {
        IDbCommand GetStoredProcCommand(string storedProcedureName);
        void AddInParameter(IDbCommand lanneroCommand, string parameterName, DbType dbType, object parameterValue = null);
        /// <summary>
        /// Out parameters take an explicit size and no value, unlike in parameters.
        /// </summary>
        void AddOutParameter(IDbCommand lanneroCommand, string parameterName, DbType dbType, int size);
        IDataReader ExecuteReader(IDbCommand lanneroCommand);
        IDataReader ExecuteReader(IDbCommand lanneroCommand, IDbTransaction transaction);
        IDbConnection CreateConnection();
        int ExecuteNonQuery(IDbCommand lanneroCommand);
        int ExecuteNonQuery(IDbCommand lanneroCommand, IDbTransaction transaction);
        object GetParameterValue(IDbCommand lanneroCommand, string parameterName);
        void SetParameterValue(IDbCommand lanneroCommand, String parameterName, Object parameterValue);
        IDbTransaction BeginTransaction();
        bool ConnectionExists();
        string ConnectionStringName { get; }
        /// <summary>
        /// Returns the ADO.NET connection, whereas CreateConnection returns this namespace's
        /// connection wrapper.
        /// </summary>
        System.Data.IDbConnection GetConnection();
    }
}
