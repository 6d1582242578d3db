/*
 * Runs the fleet search stored procedures and maps each returned row into a domain object,
 * returning the results as new lists. Every method takes the same path: get a database from
 * DatabaseFactory, build the named stored-procedure command, bind the arguments as typed input
 * parameters, then read the rows inside a using block so the reader is disposed even if mapping
 * throws. The class has no fields, so calls share no state and can run in any order. The methods
 * come in pairs: the preference variants also bind the caller's user id, and the supplier variants
 * return only code and name pairs and take no supplier code.
 */
using System.Collections.Generic;
using System.Data;
namespace MITEVEX.LANNERO.DataAccess
{
    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain;
    using MITEVEX.LANNERO.Domain.Search;

    public class FleetSearchFormulaResultDataAccess : IFleetSearchFormulaResultDataAccess
    {
      
        /// <summary>
        /// Explicit interface implementation, so it can be called only through an
        /// IFleetSearchFormulaResultDataAccess reference. The user id is bound along with the
        /// search filters, unlike GetFleetFormulaResultsWithoutPreferences, so the procedure is
        /// told who is searching.
        /// </summary>
        List<FleetSearchFormulaResult> IFleetSearchFormulaResultDataAccess.GetFleetFormulaResults(
            string fleetCode, 
            string colorCode, 
            string colorName, 
            string supplierCode, 
            System.Guid userId, 
            int applicationId)
        {
            // A new database object is taken from the factory on every call; nothing is cached
            // between calls.
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetFleetFormulaResults);
            // Filter values are bound as typed parameters, and each name must match a parameter
            // declared by the stored procedure.
            database.AddInParameter(storedProcCommand, "p_fleetcode", DbType.String, fleetCode);
            database.AddInParameter(storedProcCommand, "p_colorCode", DbType.String, colorCode);
            database.AddInParameter(storedProcCommand, "p_colorname", DbType.String, colorName);
            database.AddInParameter(storedProcCommand, "p_supplierCode", DbType.String, supplierCode);
            database.AddInParameter(storedProcCommand, "p_userId", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "p_applicationId", DbType.Int32, applicationId);

            var fleetFormulaResultList =
               new List<FleetSearchFormulaResult>();

            // Rows are read forward once and added in reader order, so any sorting comes from the
            // stored procedure; with no rows the method returns an empty list, never null.
            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    // Columns are read by name and converted with ToString, so a database NULL
                    // (DBNull) becomes an empty string, and a column renamed in the procedure
                    // breaks this mapping at run time, not at compile time.
                    fleetFormulaResultList.Add(
                        new FleetSearchFormulaResult(
                            reader["fleet_code"].ToString(),
                            reader["fleet_name"].ToString(),
                            reader["supplier_code"].ToString(),
                            reader["supplier_name"].ToString(),
                            reader["supplier_root"].ToString(),
                            reader["color_code"].ToString(),
                            reader["color_name"].ToString()));
                }
            }

            return fleetFormulaResultList;
        }

        /// <summary>
        /// Supplier list for the fleet and colour filters plus the user id; unlike the formula
        /// search, it binds no supplier code.
        /// </summary>
        List<IDNamePair> IFleetSearchFormulaResultDataAccess.GetFleetSuppliersWithPref(
            string fleetCode, 
            string colorCode,
            string colorName, 
            System.Guid userId, 
            int applicationId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetFleetSuppliersWithPref);
            database.AddInParameter(storedProcCommand, "p_fleetcode", DbType.String, fleetCode);
            database.AddInParameter(storedProcCommand, "p_colorCode", DbType.String, colorCode);
            database.AddInParameter(storedProcCommand, "p_colorname", DbType.String, colorName);
            database.AddInParameter(storedProcCommand, "p_userId", DbType.Guid, userId);
            database.AddInParameter(storedProcCommand, "p_applicationId", DbType.Int32, applicationId);

            var supplierList =
               new List<IDNamePair>();

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    supplierList.Add(
                        new IDNamePair(
                            reader["supplier_code"].ToString(),
                            reader["supplier_name"].ToString()));
                }
            }

            return supplierList;
        }

        /// <summary>
        /// Same row mapping as GetFleetFormulaResults, but no user id is bound, so the result does
        /// not depend on who is searching.
        /// </summary>
        List<FleetSearchFormulaResult> IFleetSearchFormulaResultDataAccess.GetFleetFormulaResultsWithoutPreferences(
            string fleetCode, 
            string colorCode,
            string colorName, 
            string supplierCode, 
            int applicationId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetFleetFormulaResultsWithoutPreferences);
            database.AddInParameter(storedProcCommand, "p_fleetcode", DbType.String, fleetCode);
            database.AddInParameter(storedProcCommand, "p_colorCode", DbType.String, colorCode);
            database.AddInParameter(storedProcCommand, "p_colorname", DbType.String, colorName);
            database.AddInParameter(storedProcCommand, "p_supplierCode", DbType.String, supplierCode);            
            database.AddInParameter(storedProcCommand, "p_applicationId", DbType.Int32, applicationId);

            var fleetFormulaResultList =
               new List<FleetSearchFormulaResult>();

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    fleetFormulaResultList.Add(
                        new FleetSearchFormulaResult(
                            reader["fleet_code"].ToString(),
                            reader["fleet_name"].ToString(),
                            reader["supplier_code"].ToString(),
                            reader["supplier_name"].ToString(),
                            reader["supplier_root"].ToString(),
                            reader["color_code"].ToString(),
                            reader["color_name"].ToString()));
                }
            }

            return fleetFormulaResultList;
        }

        /// <summary>
        /// Supplier list without a user id; it relates to GetFleetFormulaResultsWithoutPreferences
        /// the same way GetFleetSuppliersWithPref relates to GetFleetFormulaResults.
        /// </summary>
        List<IDNamePair> IFleetSearchFormulaResultDataAccess.GetFleetSuppliersWithoutPref(
            string fleetCode,
            string colorCode,
            string colorName,
            int applicationId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand storedProcCommand = database.GetStoredProcCommand(StoredProcedures.Search.GetFleetSuppliersWithoutPref);
            database.AddInParameter(storedProcCommand, "p_fleetcode", DbType.String, fleetCode);
            database.AddInParameter(storedProcCommand, "p_colorCode", DbType.String, colorCode);
            database.AddInParameter(storedProcCommand, "p_colorname", DbType.String, colorName);
            database.AddInParameter(storedProcCommand, "p_applicationId", DbType.Int32, applicationId);

            var supplierList =
               new List<IDNamePair>();

            using (IDataReader reader = database.ExecuteReader(storedProcCommand))
            {
                while (reader.Read())
                {
                    // Only supplier_code and supplier_name are read, becoming the pair's id and
                    // name; a supplier returned on several rows appears that many times, because
                    // nothing here removes repeats.
                    supplierList.Add(
                        new IDNamePair(
                            reader["supplier_code"].ToString(),
                            reader["supplier_name"].ToString()));
                }
            }

            return supplierList;
        }
    }
}
