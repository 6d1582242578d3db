/*
 * Hands out a new Database on every call; all of them share one OracleDataProvider created once in
 * the static constructor.
 */
namespace MITEVEX.LANNERO.DataAccess.DataProvider
{
    public class DatabaseFactory
    {
        private static readonly IDataProvider DataProvider;

        static DatabaseFactory()
        {
             DataProvider = new OracleDataProvider();
        }

        public static IDatabase CreateDatabase()
        {
            return new Database(DataProvider);
        }

        public static IDatabase CreateDatabase(string connectionStringName)
        {
            // The named connection string is passed to every connection this Database creates.
            return new Database(DataProvider,connectionStringName);
        }
    }
}
