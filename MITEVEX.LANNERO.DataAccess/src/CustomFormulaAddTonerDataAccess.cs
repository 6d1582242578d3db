/*
 * Reads the toners that can be added to a custom formula and writes one chosen toner back, each
 * through a single stored procedure call on a database object created for that call.
 * GetAvailableToners turns every result row into a FormulaIngredient. AddToner sends one such
 * ingredient's rex number and gram weight along with the brand, quality and application keys. The
 * two methods share no state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula.Recipe;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaAddTonerDataAccess : ICustomFormulaAddTonerDataAccess
    {
        List<FormulaIngredient> ICustomFormulaAddTonerDataAccess.GetAvailableToners(int alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var dbCommand = database.GetStoredProcCommand(StoredProcedures.CustomFormula.GetAvailableToners);
            database.AddInParameter(dbCommand, "p_alt_no", DbType.Int32, alternateNumber);
            database.AddInParameter(dbCommand, "p_app_id", DbType.Int32, applicationId);
            // Stays empty when the procedure returns no rows, so callers get an empty list rather
            // than null.
            var tonerList = new List<FormulaIngredient>();
            using (var dataReader = database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // Gallon gram weight is turned into text and then parsed by Convert.ToDecimal,
                    // while Density is converted from the column value directly; Convert.ToDecimal
                    // on a DBNull value throws, so both columns are expected to hold numbers.
                    var formulaIngredient = new FormulaIngredient(dataReader["ingredient_master_rex"].ToString(), dataReader["ingredient_sales_number"].ToString(), dataReader["ingredient_name"].ToString(), System.Convert.ToDecimal(dataReader["gallon_gram_weight"].ToString())) { Density = System.Convert.ToDecimal(dataReader["Density"]) };
                    tonerList.Add(formulaIngredient);
                }
            }
            return tonerList;
        }

        void ICustomFormulaAddTonerDataAccess.AddToner(FormulaIngredient formulaIngredient, int customMasterId, string brandID, string qualityID, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var dbCommand = database.GetStoredProcCommand(StoredProcedures.CustomFormula.AddToner);
            // The custom master id goes into the same p_alt_no parameter that GetAvailableToners
            // fills with its alternate number.
            database.AddInParameter(dbCommand, "p_alt_no", DbType.Int32, customMasterId);
            database.AddInParameter(dbCommand, "p_brand_id", DbType.String, brandID);
            database.AddInParameter(dbCommand, "p_quality_id", DbType.String, qualityID);
            database.AddInParameter(dbCommand, "p_app_id", DbType.Int32, applicationId);
            database.AddInParameter(dbCommand, "p_mx_rex", DbType.String, formulaIngredient.IngredientRexNumber);
            database.AddInParameter(dbCommand, "p_act_gal_wt", DbType.Decimal, formulaIngredient.GramWeight);
            database.ExecuteNonQuery(dbCommand);
        }
        
    }
}
