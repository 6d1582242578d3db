/*
 * Saves a custom formula's message text through a single stored procedure, with a new database and
 * command on each call; only the alternate number and the message are sent as parameters.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Message.Formula;
using System.Transactions;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaMessageDataAccess : ICustomFormulaMessageDataAccess
    {
        void ICustomFormulaMessageDataAccess.UpdateCustomMessages(int alternateNumber, int applicationId, string message)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateCustomMessages);

            database.AddInParameter(command, "p_alt_no", DbType.Int32, alternateNumber);
            database.AddInParameter(command, "p_message", DbType.String, message);

            database.ExecuteNonQuery(command);
        }
    }
}
