/*
 * Declares a disposable connection wrapper with open, close, transactions and non-query execution
 * of this namespace's commands.
 */
using System;
using System.Data;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public interface IDbConnection : IDisposable
    {
        void Open();
        void Close();
        int ExecuteNonQuery(IDbCommand lanneroCommand);
        int ExecuteNonQuery(IDbCommand lanneroCommand, IDbTransaction transaction);
        /// <summary>
        /// This property is settable, so a provider can be assigned after the connection object
        /// exists.
        /// </summary>
        IDataProvider DataProvider { get; set; }
        IDbTransaction BeginTransaction();
    }
}
