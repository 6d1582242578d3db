 /*
  * Wraps the stored procedures that read and edit a custom formula: its header, the standard
  * formula header and messages shown beside it, ingredient weights and order, cost codes,
  * application layer, color and unit of measure. Every method gets its own database from
  * DatabaseFactory, builds one stored-procedure command, binds named parameters, and then either
  * runs it for its side effects or reads rows into domain objects. The only state shared between
  * calls is the culture given at construction, which is sent to the queries that return localized
  * text. The two header readers throw when no row comes back, while the list readers return an
  * empty list. Most members are explicit interface implementations, so they can only be called
  * through ICustomFormulaDetailDataAccess; UpdateIngredient is the one public method.
  */
 using System;
using System.Collections.Generic;
using System.Transactions;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.Recipe;
using MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Application;
using MITEVEX.LANNERO.Domain;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaDetailDataAccess : ICustomFormulaDetailDataAccess
    {
        /// <summary>
        /// Culture name bound as p_culture in the custom header, standard header, standard message
        /// and application-layer queries. It is set once in the constructor and never changed.
        /// </summary>
        private readonly string _culture;

        public CustomFormulaDetailDataAccess(string culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// Runs the procedure once with the ingredient's rex number and gram weight, keyed by the
        /// alternate and the application. Nothing is read back.
        /// </summary>
        public void UpdateIngredient(FormulaIngredient formulaIngredient, string alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateIngredient);

            database.AddInParameter(command, "p_alt_no", DbType.Int32, alternateNumber);
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);
            database.AddInParameter(command, "p_mx_rex", DbType.String, formulaIngredient.IngredientRexNumber);
            database.AddInParameter(command, "p_act_wt", DbType.Decimal, formulaIngredient.GramWeight);

            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Builds the header from the first row only. The return sits inside the read loop, so any
        /// later rows are ignored.
        /// </summary>
        FormulaHeader ICustomFormulaDetailDataAccess.GetCustomFormulaHeader(string alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.GetCustomFormulaHeader);

            database.AddInParameter(command,"p_alt_no", DbType.Int32, alternateNumber);
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);
            database.AddInParameter(command, "p_culture", DbType.String, _culture);

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // The type is fixed to Custom whatever the row holds. The standard reader
                    // below fixes it to Standard instead.
                    const FormulaType formulaType = FormulaType.Custom;

                    // orig_sls_no feeds three arguments: its first three characters trimmed,
                    // everything from index 4 on trimmed (the character at index 3 is dropped),
                    // and the whole value. For example, "ABC-1234" gives "ABC", "1234" and
                    // "ABC-1234". A value shorter than four characters makes Substring throw
                    // ArgumentOutOfRangeException. An empty or null revision_date makes
                    // DateTime.Parse throw FormatException, and Convert.ToBoolean throws on a null
                    // from_scratch_ind.
                    return new FormulaHeader(reader["Ufn"].ToString(), reader["alternate"].ToString(),
                                             reader["orig_lbl_id"].ToString(), reader["brd_id"].ToString(),
                                             reader["ql_cd"].ToString(), reader["prd_typ"].ToString(),
                                             reader["quality_description"].ToString(),
                                             reader["orig_sls_no"].ToString().Substring(0, 3).Trim(),
                                             reader["orig_sls_no"].ToString().Substring(4).Trim(),
                                             reader["orig_sls_no"].ToString(), reader["color_name"].ToString(),
                                             reader["alternate_desc"].ToString(), reader["app_cd"].ToString(),
                                             reader["app_layer"].ToString(), reader["cost_level"].ToString(),
                                             reader["cost_sf"].ToString(), DateTime.Parse(reader["revision_date"].ToString()),
                                             string.Empty, string.Empty, reader["photo_ind"].ToString(), formulaType,
                                             Convert.ToBoolean(reader["from_scratch_ind"]), reader["category_code"].ToString());
                }
            }

            // Reached only when the reader yields no row. Callers get a NullReferenceException
            // with this message rather than a null header.
            throw new NullReferenceException("No Custom Formula was found matching that Id");
        }

        /// <summary>
        /// Same first-row shape as the custom header reader, but it reads the standard procedure's
        /// column names and takes an int alternate number.
        /// </summary>
        FormulaHeader ICustomFormulaDetailDataAccess.GetStandardFormulaHeader(int alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.GetStandardFormulaHeader);

            database.AddInParameter(command, "p_alt_no", DbType.Int32, alternateNumber);
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);
            database.AddInParameter(command, "p_culture", DbType.String, _culture);

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    const FormulaType formulaType = FormulaType.Standard;

                    // formula_sales_number supplies its first three characters trimmed and its
                    // whole value, while the next slot takes formula_number directly rather than a
                    // second substring. A sales number shorter than three characters makes
                    // Substring throw. Standard headers always get false for the from-scratch flag
                    // and an empty category code.
                    var formulaHeader = new FormulaHeader(reader["unique_formula_number"].ToString(), reader["alternate"].ToString(),
                                                          reader["paint_label"].ToString(), reader["brand_code"].ToString(),
                                                          reader["quality_code"].ToString(), reader["product_type"].ToString(),
                                                          reader["ql_dsc"].ToString(),
                                                          reader["formula_sales_number"].ToString().Substring(0, 3).Trim(), 
                                                          reader["formula_number"].ToString(), reader["formula_sales_number"].ToString(),
                                                          reader["gnc_nm"].ToString(), reader["alt_dsc"].ToString(),
                                                          reader["application_layer_id"].ToString(), reader["app_desc"].ToString(),
                                                          reader["cost_level"].ToString(), reader["cost_suffix"].ToString(),
                                                          DateTime.Parse(reader["effective_date"].ToString()), string.Empty, string.Empty, reader["photo_ind"].ToString(), formulaType,
                                                          false, string.Empty);

                    return formulaHeader;
                }
            }

            // Thrown only when the procedure returns no row for the alternate and application.
            throw new NullReferenceException("No Standard Formula was found matching that Custom Alternate");
        }

        /// <summary>
        /// Collects the message column of every row in reader order. No rows gives an empty list,
        /// not null.
        /// </summary>
        List<string> ICustomFormulaDetailDataAccess.GetStandardFormulaMessages(int alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.GetStandardMessages);

            database.AddInParameter(command,"p_alt_no", DbType.String,alternateNumber);
            database.AddInParameter(command, "p_app_id", DbType.Int32,applicationId);
            database.AddInParameter(command, "p_culture", DbType.String, _culture);

            var messages = new List<string>();

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    messages.Add(reader["message"].ToString());
                }
            }

            return messages;
        }

        void ICustomFormulaDetailDataAccess.ChangeApplicationLayer(int customAlternateNumber, string applicationCode)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.ChangeApplicationCode);

            // The custom alternate number is bound as p_custom_master_id, so the procedure is
            // keyed on the custom master record rather than on an alternate and application pair.
            database.AddInParameter(command, "p_custom_master_id", DbType.Int32, customAlternateNumber);
            database.AddInParameter(command, "p_app_cd", DbType.String, applicationCode);

            database.ExecuteNonQuery(command);
        }

        void ICustomFormulaDetailDataAccess.UpdateAlternateReason(int customAlternateNumber, string alternateDescription)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateAlternateDescription);

            database.AddInParameter(command, "p_custom_master_id", DbType.Int32, customAlternateNumber);
            database.AddInParameter(command, "p_alt_dsc", DbType.String, alternateDescription);

            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Sends the master id, the reason and the deleting user's Guid in a single procedure call.
        /// </summary>
        void ICustomFormulaDetailDataAccess.DeleteCustomFormula(int alternateNumber, string reasonForDeletion, Guid deletingUserId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.DeleteCustomFormula);

            database.AddInParameter(command, "p_custom_master_id", DbType.Int32, alternateNumber);
            database.AddInParameter(command, "p_reason", DbType.String, reasonForDeletion);
            database.AddInParameter(command, "p_deleting_user_id", DbType.Guid, deletingUserId);

            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Writes back the weight and order of every ingredient in the recipe, making one procedure
        /// call per ingredient. Each ingredient is identified by its CustomIngredientId.
        /// </summary>
        void ICustomFormulaDetailDataAccess.UpdateCustomIngredients(FormulaRecipe recipe)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateCustomIngredient);

            // The parameters are registered once with placeholder zeros so that one command can be
            // reused. The loop then only swaps in each ingredient's values through
            // SetParameterValue.
            database.AddInParameter(command,"p_custom_ingredient_id", DbType.Int32,0);
            database.AddInParameter(command, "p_actual_weight", DbType.Decimal,0);
            database.AddInParameter(command, "p_ingred_order", DbType.Int32,0);

            foreach (var formulaIngredient in recipe.Ingredients)
            {
                database.SetParameterValue(command, "p_custom_ingredient_id", formulaIngredient.CustomIngredientId);
                database.SetParameterValue(command, "p_actual_weight", formulaIngredient.GramWeight);
                database.SetParameterValue(command, "p_ingred_order", formulaIngredient.IngredientOrder);

                // Each call runs on its own. If one throws, the loop stops: later ingredients are
                // not sent, and the earlier calls have already executed. An empty ingredient list
                // runs nothing.
                database.ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// Asks the database to compute the cost code for the alternate and application. The
        /// results come back through two output parameters of up to two characters each, and the
        /// method itself returns nothing.
        /// </summary>
        void ICustomFormulaDetailDataAccess.CalculateCostCode(int customAlternateId, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.CalculateCostCode);

            database.AddInParameter(command, "p_alt_no", DbType.Int32, customAlternateId);
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);
            database.AddOutParameter(command, "p_cost_suffix", DbType.String, 2);
            database.AddOutParameter(command, "p_cost_suffix_id", DbType.String, 2);
            
            database.ExecuteNonQuery(command);
        }

        void ICustomFormulaDetailDataAccess.SetCostCode(int customAlternateId, CostSuffix costSuffix, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.SetCostCode);

            database.AddInParameter(command, "p_alt_no", DbType.Int32, customAlternateId);
            database.AddInParameter(command, "p_app_id", DbType.Int32, applicationId);
            // Both the suffix's ID and its Name are sent, so the procedure receives the pair as
            // one CostSuffix holds it.
            database.AddInParameter(command, "p_cost_suffix_id", DbType.String, costSuffix.ID);
            database.AddInParameter(command, "p_cost_suffix", DbType.String, costSuffix.Name);

            database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Each row becomes a CostSuffix built from profit_level_id and profit_cost_code, with an
        /// empty third argument. No rows gives an empty list.
        /// </summary>
        List<CostSuffix> ICustomFormulaDetailDataAccess.GetCostCodes(int alternateNumber, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.GetCostCodes);

            database.AddInParameter(command,"p_alt_no",DbType.Int32, alternateNumber);
            database.AddInParameter(command,"p_app_id", DbType.Int32,applicationId);

            var costSuffixes = new List<CostSuffix>();

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    var costSuffix = new CostSuffix(reader["profit_level_id"].ToString(), reader["profit_cost_code"].ToString(),
                        string.Empty);
                    
                    costSuffixes.Add(costSuffix);
                }
            }

            return costSuffixes;
        }

        void ICustomFormulaDetailDataAccess.DeleteCustomIngredient(int customIngredientId)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.DeleteCustomIngredient);

            database.AddInParameter(command, "p_custom_ingredient_id", DbType.Int32, customIngredientId);

            database.ExecuteNonQuery(command);
        }

        List<ApplicationLayer> ICustomFormulaDetailDataAccess.GetApplicationCodes(string brandID, string qualityID)
        {
            var database = DatabaseFactory.CreateDatabase();

            // This is the general Formula procedure set, not the CustomFormula one. It lists the
            // application layers for a brand and quality in the instance culture, and each row
            // becomes an ApplicationLayer of id and name.
            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.Formula.GetApplicationLayers);

            database.AddInParameter(command, "p_brandId", DbType.String, brandID);
            database.AddInParameter(command, "p_qualityId", DbType.String, qualityID);
            database.AddInParameter(command, "p_culture", DbType.String, _culture);

            List<ApplicationLayer> applicationLayers = new List<ApplicationLayer>();

            using (var reader = database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    applicationLayers.Add(new ApplicationLayer(reader["application_layer_id"].ToString(), reader["application_layer_name"].ToString()));
                }
            }

            return applicationLayers;
        }

        void ICustomFormulaDetailDataAccess.UpdateColorDescription(int customAlternateNumber, string colorName)
        {
            var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.UpdateColorDescription);

            database.AddInParameter(command, "p_alt_no", DbType.String, customAlternateNumber);
            database.AddInParameter(command, "p_color_name", DbType.String, colorName);

            database.ExecuteNonQuery(command);
        }

        void ICustomFormulaDetailDataAccess.ChangeUnitOfMeasure(int alternateNumber, string unitOfMeasure)
        {
             var database = DatabaseFactory.CreateDatabase();

            IDbCommand command = database.GetStoredProcCommand(StoredProcedures.CustomFormula.ChangeUnitOfMeasure);

            database.AddInParameter(command, "p_alt_no", DbType.String, alternateNumber);
            database.AddInParameter(command, "p_uom", DbType.String, unitOfMeasure);

            database.ExecuteNonQuery(command);
        }
    }
}
