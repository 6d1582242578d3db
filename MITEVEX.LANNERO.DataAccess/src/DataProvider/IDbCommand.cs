/*
 * Declares the command wrapper that the database facade accepts. It holds its parameters in a
 * dictionary keyed by name and can execute itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public interface IDbCommand : IDisposable
    {
        IDictionary<string, DbParameter> Parameters { get; }
        bool BindByName { get; set; }
        /// <summary>
        /// CommandText is read-only here, while CommandType can still be changed after creation.
        /// </summary>
        string CommandText { get; }
        CommandType CommandType { get; set; }      
        int ExecuteNonQuery();
        int ExecuteNonQuery(IDbTransaction transaction);
        /// <summary>
        /// This is the only member here that takes System.Data's command type instead of the
        /// wrapper.
        /// </summary>
        void FetchOutputParameters(System.Data.IDbCommand command);
    }
}
