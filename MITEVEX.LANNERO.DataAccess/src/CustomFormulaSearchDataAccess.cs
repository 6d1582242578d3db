/*
 * Deletes a custom formula through one stored procedure call, sending the custom alternate number
 * as the custom master id with the deletion reason and the deleting user's id; nothing is read
 * back.
 */
using System;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaSearchDataAccess : ICustomFormulaSearchDataAccess
    {
        #region Public Methods

        void ICustomFormulaSearchDataAccess.DeleteCustomFormula(int customAlternateNumber, string reasonForDeletion, Guid userId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.CustomFormula.DeleteCustomFormula);
            database.AddInParameter(cmd, "p_custom_master_id", DbType.Int32, customAlternateNumber);
            database.AddInParameter(cmd, "p_reason", DbType.String, reasonForDeletion);
            database.AddInParameter(cmd, "p_deleting_user_id", DbType.Guid, userId);
            database.ExecuteNonQuery(cmd);
        }

        #endregion
    }
}
