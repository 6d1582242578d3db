/*
 * Records a finished mix as a mix job and its ingredient pours by running three stored procedures
 * in order. SaveMixResults writes the job header from the Mix and from totals computed on the
 * recipe's EnvironmentalInfo. It reads the new job ID from the first column of the first result
 * row. It then passes that ID to SaveMixPours, which writes one fact row per ingredient, and to
 * SaveMixFactAggrInfoIntoMixJob. Each helper gets its own database and command from
 * DatabaseFactory, so the three calls share nothing but the job ID. The lookups used while
 * preparing a mix come from the inherited base class.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Recipe;

using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Implements both record-mix interfaces: saving is done here, and the query members are
    /// inherited from RecordMixOnScaleDataAccessBase.
    /// </summary>
    public class RecordMixDataAccess : RecordMixOnScaleDataAccessBase, IRecordMixDataAccess, IRecordMixOnScaleDataAccess
    {
        /// <summary>
        /// The culture is handed to the base class, which keeps it for culture-dependent lookups
        /// such as the vehicle part list.
        /// </summary>
        public RecordMixDataAccess(string culture)
            : base(culture)
        {
        }

        #region IRecordMixDataAccess methods

        /// <summary>
        /// Returns the parsed job ID. It is 0 when no row comes back or the value is not an
        /// integer, and pours are saved only when the ID is above 0. Both mix and recipe, including
        /// recipe.EnvironmentalInfo and recipe.Ingredients, must be non-null because their members
        /// are read directly.
        /// </summary>
        public int SaveMixResults(Mix mix, FormulaRecipe recipe, int mixAccountId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Scale.SaveScaleMixJob);

            database.AddInParameter(dbCommand, "p_mix_account_id", DbType.Int32, mixAccountId);
            // Scale model, serial number and software version are sent as empty strings on this
            // save path.
            database.AddInParameter(dbCommand, "p_scale_model", DbType.String, string.Empty);
            database.AddInParameter(dbCommand, "p_scale_serial_number", DbType.String, string.Empty);
            database.AddInParameter(dbCommand, "p_scale_software_version", DbType.String, string.Empty);
            // Each environmental total is computed by its own call on recipe.EnvironmentalInfo at
            // the moment the parameter is added.
            database.AddInParameter(dbCommand, "p_lead_percentage", DbType.Decimal, recipe.EnvironmentalInfo.CalculateTotalLead());
            database.AddInParameter(dbCommand, "p_volatile_organic_compound", DbType.Decimal, recipe.EnvironmentalInfo.CalculateTotalVocCount());
            database.AddInParameter(dbCommand, "p_non_volatile_material", DbType.Decimal, recipe.EnvironmentalInfo.CalculateNonvolatileMaterialCount());
            database.AddInParameter(dbCommand, "p_gram_weight", DbType.Decimal, recipe.TotalGramWeightOfRecipe);
            database.AddInParameter(dbCommand, "p_fm_lbl_id", DbType.String, mix.PaintLabelID);
            // The queue ID here, and the aborted and recalculated flags below, are always sent as
            // 0.
            database.AddInParameter(dbCommand, "p_mix_que_id", DbType.Int32, 0);
            database.AddInParameter(dbCommand, "p_fma_alt_no", DbType.String, mix.AlternateNumber);
            database.AddInParameter(dbCommand, "p_fq_ql_cd", DbType.String, mix.QualityID);
            database.AddInParameter(dbCommand, "p_fm_prd_typ", DbType.String, mix.ProductType);
            database.AddInParameter(dbCommand, "p_cat_cd", DbType.String, mix.CategoryCode);
            database.AddInParameter(dbCommand, "p_ratio_id", DbType.String, mix.RatioID);
            database.AddInParameter(dbCommand, "p_cadmium_count", DbType.Decimal, recipe.EnvironmentalInfo.CalculateCadmiumCount());
            database.AddInParameter(dbCommand, "p_chromate_count", DbType.Decimal, recipe.EnvironmentalInfo.CalculateChromateCount());
            database.AddInParameter(dbCommand, "p_non_volatile_volume", DbType.Decimal, recipe.EnvironmentalInfo.CalculateNonvolatileVolumeCount());
            database.AddInParameter(dbCommand, "p_volatile_organic_less", DbType.Decimal, recipe.EnvironmentalInfo.CalculateVocLessExemptCount());
            database.AddInParameter(dbCommand, "p_percent_of_volume_exempt", DbType.Decimal, recipe.EnvironmentalInfo.CalculateVocVolumeLessExempt());
            database.AddInParameter(dbCommand, "p_fm_brd_id", DbType.String, mix.BrandID);
            // A new GUID is generated on every call, so two saves of the same mix send different
            // transaction IDs.
            database.AddInParameter(dbCommand, "p_transaction_id", DbType.String, Guid.NewGuid().ToString());
            database.AddInParameter(dbCommand, "p_fma_sls_no", DbType.String, mix.SalesNumber);
            database.AddInParameter(dbCommand, "p_vhaps_coating", DbType.Decimal, recipe.EnvironmentalInfo.CalculateHapsPerGallon());
            database.AddInParameter(dbCommand, "p_vhaps_solids", DbType.Decimal, recipe.EnvironmentalInfo.CalculateHapsPerSolid());
            database.AddInParameter(dbCommand, "p_aborted", DbType.Int16, 0);
            // The start date is taken from local DateTime.Now and is sent with DbType.Date.
            database.AddInParameter(dbCommand, "p_start_date", DbType.Date, DateTime.Now);
            database.AddInParameter(dbCommand, "p_recalculated", DbType.Int16, 0);
            database.AddInParameter(dbCommand, "p_mix_uom", DbType.String, mix.UnitOfMeasure);
            database.AddInParameter(dbCommand, "p_mfg_code", DbType.String, mix.MfgColorCode);
            database.AddInParameter(dbCommand, "p_manufacturer", DbType.String, mix.ManufacturerID);
            database.AddInParameter(dbCommand, "p_ro_number", DbType.String, mix.RONumber);
            database.AddInParameter(dbCommand, "p_repair_customer_name", DbType.String, mix.RepairCustomerName);
            database.AddInParameter(dbCommand, "p_label_message1", DbType.String, mix.LabelMessage1);
            database.AddInParameter(dbCommand, "p_label_message2", DbType.String, mix.LabelMessage2);
            database.AddInParameter(dbCommand, "p_label_message3", DbType.String, mix.LabelMessage3);
            database.AddInParameter(dbCommand, "p_label_message4", DbType.String, mix.LabelMessage4);
            database.AddInParameter(dbCommand, "p_label_message5", DbType.String, mix.LabelMessage5);
            database.AddInParameter(dbCommand, "p_label_message6", DbType.String, mix.LabelMessage6);
            database.AddInParameter(dbCommand, "p_vin_code", DbType.String, mix.VinCode);
            database.AddInParameter(dbCommand, "p_mfg_model", DbType.String, mix.ModelID);
            database.AddInParameter(dbCommand, "p_vehicle_part", DbType.String, mix.VehiclePartID);
            database.AddInParameter(dbCommand, "p_voc_spray_booth_id", DbType.String, mix.VocSprayBoothID);
            database.AddInParameter(dbCommand, "p_voc_vehicle_category_id", DbType.String, mix.VocVehicleCategoryID);
            database.AddInParameter(dbCommand, "p_voc_product_category_id", DbType.String, mix.VocProductCategoryID);
            database.AddInParameter(dbCommand, "p_rh_refinish_hours", DbType.Decimal, mix.RefinishHours);
            database.AddInParameter(dbCommand, "p_mixed_offline", DbType.Int32, true);
            // The custom-manufacturer flag is sent only when a manufacturer ID is present. When
            // the ID is null or empty, the parameter value is null rather than false.
            if(!string.IsNullOrEmpty(mix.ManufacturerID))
               database.AddInParameter(dbCommand, "p_custom_mfg_indicator", DbType.Boolean, mix.IsCustomManufacturer);
            else
               database.AddInParameter(dbCommand, "p_custom_mfg_indicator", DbType.Boolean, null);
            database.AddInParameter(dbCommand, "p_unique_formula_number", DbType.Int32, mix.Ufn.ToDbTypeInt32());
            database.AddInParameter(dbCommand, "p_spectral_id", DbType.Int32, mix.SpectralId);            
            // Setting BindByName makes the command match parameters by their names.
            dbCommand.BindByName = true;
            // Starts as an empty string so that when the reader returns no row, ToString gives "",
            // TryParse fails and the ID stays 0.
            object returnValue = string.Empty;
            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                // Only the first column of the first row is used; the break stops reading after
                // that row.
                while (reader.Read())
                {
                    returnValue = reader[0];
                    break;
                }
            }

            int savedMixJobID;

            // Example: a returned value of 42 parses to 42 and the pours are written under job 42.
            // A DBNull or a missing row gives 0, and no pours are written.
            if (int.TryParse(returnValue.ToString(), out savedMixJobID) && savedMixJobID > 0)
            {
                SaveMixPours(savedMixJobID, recipe.Ingredients);
            }

            // Runs after SaveMixPours, so the pour rows for this job already exist when it runs.
            // It is called even when the ID is 0.
            SaveMixFactAggrInfoIntoMixJob(savedMixJobID);
            return savedMixJobID;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Writes one fact row per ingredient and reuses a single command: for each ingredient,
        /// parameters are added, the command is executed, and the parameters are cleared. Actual
        /// and target values are both filled from the same recipe fields, and every row gets pour
        /// number 1. An empty ingredient list writes nothing.
        /// </summary>
        private static void SaveMixPours(int mixJobID, List<FormulaIngredient> ingredients)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Scale.SaveScaleMixFacts);

            // Gives each row a rising sequence value. Example: the first ingredient gets duration
            // 0 and a start time of now plus 1 second, and the second gets duration 1 and now plus
            // 2 seconds.
            var duration = 0;
            foreach (FormulaIngredient ingredient in ingredients)
            {
                database.AddInParameter(dbCommand, "p_mx_rex", DbType.String, ingredient.IngredientRexNumber);
                database.AddInParameter(dbCommand, "p_mix_job_id", DbType.Int32, mixJobID);
                database.AddInParameter(dbCommand, "p_pour", DbType.Int32, 1);
                database.AddInParameter(dbCommand, "p_actual_weight", DbType.Decimal, ingredient.GramWeight);
                database.AddInParameter(dbCommand, "p_target_weight", DbType.Decimal, ingredient.GramWeight);
                database.AddInParameter(dbCommand, "p_duration", DbType.Int32, duration);
                database.AddInParameter(dbCommand, "p_actual_gal_qty", DbType.Decimal, ingredient.GallonWeightInGrams);
                database.AddInParameter(dbCommand, "p_target_gal_qty", DbType.Decimal, ingredient.GallonWeightInGrams);
                database.AddInParameter(dbCommand, "p_fx_ql_cd", DbType.String, ingredient.IngredientQualityId);
                // The pre-increment runs after p_duration has been added, so each row's start date
                // is one second ahead of its duration value.
                database.AddInParameter(dbCommand, "p_mix_fact_start_date", DbType.DateTime, DateTime.Now.AddSeconds(++duration));
                database.AddInParameter(dbCommand, "p_ingredient_sales_number", DbType.String, ingredient.IngredientSalesNumber);
                database.AddInParameter(dbCommand, "p_ingredient_name", DbType.String, ingredient.ColorName);
                database.AddInParameter(dbCommand, "p_us_gal_cost", DbType.Decimal, ingredient.UsGallonCost);
                database.AddInParameter(dbCommand, "p_canadian_gal_cost", DbType.Decimal, ingredient.CanadianGallonCost);
                database.AddInParameter(dbCommand, "p_us_cost", DbType.Decimal, ingredient.USCost);
                database.AddInParameter(dbCommand, "p_canadian_cost", DbType.Decimal, ingredient.CanadianCost);
                database.AddInParameter(dbCommand, "p_eu_cost", DbType.Decimal, ingredient.EUCost);
                database.AddInParameter(dbCommand, "p_eu_gal_cost", DbType.Decimal, ingredient.EuGallonCost);
                
                database.ExecuteNonQuery(dbCommand);
                // Clearing means the next ingredient starts with an empty parameter list instead
                // of adding to this one's.
                dbCommand.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs the aggregate procedure for one job ID and returns nothing. The caller must invoke
        /// it after the pours have been written.
        /// </summary>
        private static void SaveMixFactAggrInfoIntoMixJob(int mixJobID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Scale.SaveMixFactAggr);

            database.AddInParameter(dbCommand, "p_mix_job_id", DbType.Int32, mixJobID);
            database.ExecuteNonQuery(dbCommand);
            dbCommand.Parameters.Clear();
        }
        #endregion
    }
}
