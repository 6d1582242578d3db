/*
 * Contract with a single call that initializes the database connection.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IEntryPointDataAccess
    {
        void InitializeDatabaseConnection();
    }
}
