/*
 * For one formula number and alternate, reads the divisions with their models, color code and
 * formula type from a single stored procedure. Rows are grouped by consecutive div_cd values into
 * ManufacturerWithColorCodes objects, and each group's name, vin_code and usage_type come from its
 * first row only. The usage type becomes a formula type: Custom for exactly "custom", FORD for
 * anything else.
 */
namespace MITEVEX.LANNERO.DataAccess.Common
{
    using MITEVEX.LANNERO.Common;
    using Constants = MITEVEX.LANNERO.Common.Constants;
    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain.Formula.Usage;
    using System.Collections.Generic;
    using DbType = System.Data.DbType;

    /// <summary>
    /// Data Access class for Manufacturer along with its respective colorcodes.
    /// </summary>
    public class ManufacturerWithColorCodesDataAccess : IManufacturerWithColorCodesDataAccess
    {
        private void AddModel(List<Model> modelList,string modelID, string modelName)
        {
            modelList.Add(new Model(modelID, modelName));
        }

        /// <summary>
        /// Returns an empty list when the procedure returns no rows; otherwise it returns one entry
        /// per run of equal div_cd values, so rows must be ordered by division to get one entry per
        /// division.
        /// </summary>
        List<ManufacturerWithColorCodes> IManufacturerWithColorCodesDataAccess.GetManufacturers(string rexNumber, int customAlternateNumber, string appId)
        {
            List<ManufacturerWithColorCodes> listOfManufacturer = new List<ManufacturerWithColorCodes>();
            List<Model> modelList = new List<Model>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Report.GetManufacturerWithColorCode);
            
           database.AddInParameter(command, "p_formula_number", DbType.String, rexNumber);
           database.AddInParameter(command, "p_alt_no", DbType.String, customAlternateNumber);
           database.AddInParameter(command, "p_app_id", DbType.Int32, appId); 

            string currentCode = "";
            string currentManufacturerName = "";
            string currentColorCode = "";
            string usagetype="";
            Constants.FormulaType formulaType;

            using (IDataReader reader = database.ExecuteReader(command))
            {               
                while (reader.Read())
                {
                    // The formula type is computed at the top of each pass from the usage type of
                    // the group still open, before this row is read, so a group closed in the else
                    // branch below gets its own type and not the next group's.
                    if (usagetype == "custom")
                    {
                       formulaType = Constants.FormulaType.Custom;
                    }
                    else
                    {
                       formulaType = Constants.FormulaType.FORD;
                    }

                    // An empty currentCode means no row has been read yet; the first row then sets
                    // all four group values.
                    if (currentCode.Equals(""))
                    {
                        currentCode = reader["div_cd"].ToString();
                        currentManufacturerName = reader["div_cd_combo"].ToString();
                        currentColorCode=reader["vin_code"].ToString();
                        usagetype=reader["usage_type"].ToString();
                    }

                    if (currentCode.Equals(reader["div_cd"].ToString()))
                    {
                        AddModel(modelList, reader["mdl_cd"].ToString(), reader["mdl_dsc"].ToString());
                    }
                    else
                    {
                        // Closes the finished group with the formula type computed above, then
                        // resets every group value from this row.
                        listOfManufacturer.Add(new ManufacturerWithColorCodes(currentCode, currentManufacturerName, modelList, currentColorCode, formulaType));
                        currentCode = reader["div_cd"].ToString();
                        currentManufacturerName = reader["div_cd_combo"].ToString();
                        currentColorCode = reader["vin_code"].ToString();
                        usagetype = reader["usage_type"].ToString();
                        modelList = new List<Model>();
                        AddModel(modelList, reader["mdl_cd"].ToString(), reader["mdl_dsc"].ToString());
                    }
                }

                if (modelList.Count > 0)
                {
                    // Recomputed before the last group is added, because the value left from the
                    // loop was taken before the final row was read; for a group that started on
                    // that row, it would still reflect the previous group.
                    if (usagetype == "custom")
                    {
                        formulaType = Constants.FormulaType.Custom;
                    }
                    else
                    {
                        formulaType = Constants.FormulaType.FORD;
                    }
                    listOfManufacturer.Add(new ManufacturerWithColorCodes(currentCode, currentManufacturerName, modelList, currentColorCode, formulaType));
                }
             
            }

            return listOfManufacturer;
        }             
    }
}
