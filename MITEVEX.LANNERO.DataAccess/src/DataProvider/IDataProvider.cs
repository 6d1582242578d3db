/*
 * Declares the provider-specific factory that opens an ADO.NET connection from a connection string
 * name, builds ADO.NET commands from this namespace's command wrapper, and creates data adapters.
 */
using System.Data;
using System.Data.Common;

namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public interface IDataProvider
    {
        IDataAdapter CreateDataAdapter(System.Data.IDbCommand dbCommand);
        System.Data.IDbConnection CreateDbConnection(string connectionStringName);
        /// <summary>
        /// Unqualified IDbCommand resolves to the wrapper in this namespace, so the argument is the
        /// wrapper while the result is an ADO.NET command.
        /// </summary>
        System.Data.IDbCommand CreateAndPrepareCommand(System.Data.IDbConnection connection, IDbCommand lanneroCommand);
        void FetchOutputParameters(System.Data.IDbCommand dbCommand, DbCommand lanneroCommand);
        void OnBeforeExecuteReader(System.Data.IDbCommand dbCommand);
    }
}
