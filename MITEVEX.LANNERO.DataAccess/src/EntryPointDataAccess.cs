namespace MITEVEX.LANNERO.DataAccess
{
    using DataProvider;
    /// <summary>
    /// Entry point data access for processing all database processor under cmnStoredProcedure
    /// </summary>
    public class EntryPointDataAccess : IEntryPointDataAccess
    {
        #region IEntryPointDataAccess Members

        /// <summary>
        /// Opens and closes one connection so a bad connection configuration fails at startup; the
        /// exception from Open passes to the caller.
        /// </summary>
        void IEntryPointDataAccess.InitializeDatabaseConnection()
        {
            IDatabase db = DatabaseFactory.CreateDatabase();

            IDbConnection conn = db.CreateConnection();

            try
            {
                conn.Open();
            }
            finally
            {
                conn.Close();
            }
        }


        #endregion
    }
}
