/*
 * Looks up display names by code through two stored procedures. One maps a fleet code to a fleet
 * name; the other maps a supplier code to the competitor_name column. Each call opens its own
 * database from DatabaseFactory, runs the procedure and reads the reader to the end.
 */
using System;using System.Data;using System.Collections.Generic;using System.Data.Common;using MITEVEX.LANNERO.DataAccess.DataProvider;using MITEVEX.LANNERO.Domain.Search;using MITEVEX.LANNERO.Domain.Formula;using MITEVEX.LANNERO.Navigation;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{

    public class FormulaAlternateDataAccess : IFormulaAlternateDataAccess
    {

        #region Get Methods

        string IFormulaAlternateDataAccess.GetFleetName(string fleetCode)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            string returnValue = string.Empty;
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Search.GetFleetName);
            database.AddInParameter(command, "p_fleetCode", DbType.String, fleetCode);

            using (IDataReader reader = database.ExecuteReader(command))
            {
                // Every row overwrites the result, so when there are several rows the last one
                // wins; with no rows the method returns string.Empty.
                while (reader.Read())
                {
                    returnValue = reader["fleet_name"].ToString();
                }
            }

            return returnValue;
        }

        string IFormulaAlternateDataAccess.GetPaintComapanyName(string supplierCode)
        {
            string returnValue = string.Empty;
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Search.GetSupplierName);
            database.AddInParameter(command, "p_supplierCode", DbType.String, supplierCode);

            using (IDataReader reader = database.ExecuteReader(command))
            {
                // This follows the same read pattern as GetFleetName: the last row wins, and no
                // rows gives string.Empty.
                while (reader.Read())
                {
                    returnValue = reader["competitor_name"].ToString();
                }
            }

            return returnValue;
        }

        #endregion

    }
}
