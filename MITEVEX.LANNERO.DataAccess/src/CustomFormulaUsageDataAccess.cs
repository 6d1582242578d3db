/*
 * Reads and edits usage records of custom formulas, each holding a manufacturer, manufacturer
 * code, color name, begin and end year, and VIN code. GetManufacturerList merges the standard
 * manufacturers with the user's own custom ones into one sorted list. The IsCustomManufacturer
 * flag set there later picks which stored procedure and which manufacturer-id parameter the add
 * and update methods use. A separate add and update path takes a typed manufacturer name and the
 * user's id instead of a CustomManufacturer. Each method creates its own database and command, and
 * nothing is kept between calls.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula.Usage;
using System;
using System.Collections.Generic;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaUsageDataAccess : ICustomFormulaUsageDataAccess
    {
        List<CustomManufacturer> ICustomFormulaUsageDataAccess.GetManufacturerList(Guid userId)
        {
            var manufacturers = new List<CustomManufacturer>();
            var database = DatabaseFactory.CreateDatabase();

            var command = database.GetStoredProcCommand(StoredProcedures.Search.GetManufacturers);

            string currentManufacturerId = string.Empty;
            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // A new entry starts only when mfg_id differs from the previous row's, so
                    // duplicates are collapsed only when they arrive next to each other. For
                    // example, ids 5,5,7 give two entries, while 5,7,5 give three.
                    if (currentManufacturerId != reader["mfg_id"].ToString())
                    {
                        // The final false marks the entry as a standard manufacturer.
                        // AddCustomUsage and UpdateCustomUsage later read that flag to choose
                        // their procedure.
                        var customManufacturer = new CustomManufacturer(
                            reader["mfg_id"].ToString(), reader["mfg_name"].ToString(), null, false);
       
                        manufacturers.Add(customManufacturer);
                    }

                    currentManufacturerId = reader["mfg_id"].ToString();
                }
            }

            // The same database object runs a second command for this user's custom manufacturers.
            // These rows skip the duplicate check and are flagged true.
            command = database.GetStoredProcCommand(StoredProcedures.Search.GetCustomManufacturers);
            database.AddInParameter(command, "p_user_id", DbType.Guid, userId);
            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    var customManufacturer = new CustomManufacturer(
                        reader["custom_mfg_master_id"].ToString(), reader["mfg_desc"].ToString(), null, true);
                    
                    manufacturers.Add(customManufacturer);
                }
            }

            // Sort uses CustomManufacturer's own comparison, so the final order depends on that
            // type and not on which query a row came from.
            manufacturers.Sort();

            return manufacturers;
        }

        /// <summary>
        /// The manufacturer's flag decides two things: which procedure runs and which id parameter
        /// is added last. Every other parameter is the same for both branches.
        /// </summary>
        void ICustomFormulaUsageDataAccess.AddCustomUsage(int customMasterId, CustomManufacturer manufacturer, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command;
            if (manufacturer.IsCustomManufacturer)
            {
                command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.AddCustomUsageWithCustomManufacture);
            }
            else
            {
                command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.AddCustomUsageWithStandardManufacture);
            }
            database.AddInParameter(command, "p_custom_master_id", DbType.Int32, customMasterId);
            database.AddInParameter(command, "p_mfg_cd", DbType.String, manufacturerCode);
            database.AddInParameter(command, "p_clr_nm", DbType.String, colorName);
            database.AddInParameter(command, "p_begin_year", DbType.String, beginYear);
            database.AddInParameter(command, "p_end_year", DbType.String, endYear);
            database.AddInParameter(command, "p_vin_code", DbType.String, vinCode);
            // A custom manufacturer's ID goes in as an Int32 p_custom_mfg_master_id, and a
            // standard one's as a String p_mfg_id. Each procedure receives only the parameter for
            // its own branch.
            if (manufacturer.IsCustomManufacturer)
            {
                database.AddInParameter(command, "p_custom_mfg_master_id", DbType.Int32, manufacturer.ID);
            }
            else
            {
                database.AddInParameter(command, "p_mfg_id", DbType.String, manufacturer.ID);
            }
            
            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// This overload takes a manufacturer typed as a name rather than picked from the list. It
        /// sends that name and the user's Guid instead of any manufacturer id.
        /// </summary>
        void ICustomFormulaUsageDataAccess.AddCustomUsage(int customMasterId, string manufacturerName, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode, Guid userId)
        {
            var database = DatabaseFactory.CreateDatabase();
            
            var command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.AddCustomUsage);
            database.AddInParameter(command, "p_custom_master_id", DbType.Int32, customMasterId);
            database.AddInParameter(command, "p_mfg_cd", DbType.String, manufacturerCode);
            database.AddInParameter(command, "p_clr_nm", DbType.String, colorName);
            database.AddInParameter(command, "p_begin_year", DbType.String, beginYear);
            database.AddInParameter(command, "p_end_year", DbType.String, endYear);
            database.AddInParameter(command, "p_vin_code", DbType.String, vinCode);
            database.AddInParameter(command, "p_mfg_name", DbType.String, manufacturerName);
            database.AddInParameter(command, "p_user_id", DbType.Guid, userId);
            
            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Same branching as AddCustomUsage, but keyed by customUsageId instead of the master id.
        /// </summary>
        void ICustomFormulaUsageDataAccess.UpdateCustomUsage(int customUsageId, CustomManufacturer manufacturer, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command;
            if (manufacturer.IsCustomManufacturer)
            {
                command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateCustomUsageWithCustomMfg);
            }
            else
            {
                command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateCustomUsageWithStandardMfg);
            }
                
            database.AddInParameter(command, "p_custom_usage_id", DbType.Int32, customUsageId);
            database.AddInParameter(command, "p_mfg_cd", DbType.String, manufacturerCode);
            database.AddInParameter(command, "p_clr_nm", DbType.String, colorName);
            database.AddInParameter(command, "p_begin_year", DbType.String, beginYear);
            database.AddInParameter(command, "p_end_year", DbType.String, endYear);
            database.AddInParameter(command, "p_vin_code", DbType.String, vinCode);
            if (manufacturer.IsCustomManufacturer)
            {
                database.AddInParameter(command, "p_custom_mfg_master_id", DbType.Int32, manufacturer.ID);
            }
            else
            {
                // Here the standard manufacturer's ID is bound as Int32, whereas AddCustomUsage
                // binds the same p_mfg_id as String.
                database.AddInParameter(command, "p_mfg_id", DbType.Int32, manufacturer.ID);
            }

            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// The update counterpart of the name-based AddCustomUsage overload. It sends the same name
        /// and user parameters, keyed by customUsageId.
        /// </summary>
        void ICustomFormulaUsageDataAccess.UpdateCustomUsageWithOtherManufacturer(int customUsageId, string manufacturerName, string manufacturerCode, string colorName, string beginYear, string endYear, string vinCode, Guid userId)
        {
            var database = DatabaseFactory.CreateDatabase();

            var command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateCustomUsageWithOtherManufacturer);

            database.AddInParameter(command, "p_custom_usage_id", DbType.Int32, customUsageId);
            database.AddInParameter(command, "p_mfg_cd", DbType.String, manufacturerCode);
            database.AddInParameter(command, "p_clr_nm", DbType.String, colorName);
            database.AddInParameter(command, "p_begin_year", DbType.String, beginYear);
            database.AddInParameter(command, "p_end_year", DbType.String, endYear);
            database.AddInParameter(command, "p_vin_code", DbType.String, vinCode);
            database.AddInParameter(command, "p_mfg_name", DbType.String, manufacturerName);
            database.AddInParameter(command, "p_user_id", DbType.Guid, userId);
            
            database.ExecuteNonQuery(command);
        }

        void ICustomFormulaUsageDataAccess.DeleteCustomUsage(int customUsageId)
        {
           var database = DatabaseFactory.CreateDatabase();

            var command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.DeleteCustomUsage);

            database.AddInParameter(command, "p_custom_usage_id", DbType.Int32, customUsageId);

            database.ExecuteNonQuery(command);
        }
    }
}
