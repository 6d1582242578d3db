// Stand-in for the scale client's server, ClientDataService.svc (/InternetScale/ScaleServices/),
// which is not part of this repository. Its six operations run through the data access layer
// (ScaleQueueDataAccess, MixOnScaleDataAccess and the SCALE_PKG procedures) against the database;
// the recipe of a queued mix, the names of a quality and of a shop and the invalid result files use
// the procedures of ClientDataService.sql. The service contract is the scale client's own.
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Transactions;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleClientDataService;

namespace ClientDataService
{
    public class ClientDataService : IScaleManagerDataAccess
    {
        public const string Path = "/InternetScale/ScaleServices/ClientDataService.svc";
        private readonly IScaleQueueDataAccess _queue = new ScaleQueueDataAccess();

        /// <summary>
        /// Opens the service on http://host:port/InternetScale/ScaleServices/ClientDataService.svc.
        /// </summary>
        public static ServiceHost Open(string host, int port)
        {
            var serviceHost = new ServiceHost(typeof(ClientDataService), new Uri(string.Format("http://{0}:{1}{2}", host, port, Path)));
            serviceHost.AddServiceEndpoint(typeof(IScaleManagerDataAccess), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, string.Empty);
            serviceHost.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            // Mono's ServiceHost.Open leaves an ambient transaction on the calling thread; database
            // work of that thread would then never be committed.
            var transaction = Transaction.Current;
            serviceHost.Open();
            Transaction.Current = transaction;
            return serviceHost;
        }

        /// <summary>
        /// The queued mixes that have a recipe, as the scale weighs them.
        /// </summary>
        public List<ScaleFormula> GetMixQueueData(int mixAccountID, int applicationID, string culture)
        {
            IMixOnScaleDataAccess mixOnScale = new MixOnScaleDataAccess(culture);
            var formulas = new List<ScaleFormula>();
            foreach (var mix in _queue.GetScaleQueue(mixAccountID, applicationID))
            {
                var recipe = GetRecipe(mix);
                if (recipe.Count == 0)
                {
                    continue;
                }
                var item = mixOnScale.GetMix(mix.MixQueueID, applicationID);
                var label = new ScaleMixLabel(GetName("CLIENT_DATA_SERVICE.GET_QUALITY_NAME", "p_ql_cd", DbType.String, mix.QualityID, "p_quality_name"), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                    string.Empty, mix.ProductType, mix.ProductType, item.LabelCopies, mix.FormulaType, _queue.GetScaleUsage(mix.MixQueueID, applicationID));
                formulas.Add(new ScaleFormula(mixAccountID.ToString(), mix.MixQueueID, mix.MixQueueSequenceID, Guid.NewGuid().ToString(),
                    mix.SalesNumber, mix.AlternateNumber, mix.MixQuantity, mix.UnitOfMeasure, new Container(mix.Container, mix.Container, 1m),
                    mix.DateCreated, mix.MfgDescription, mix.MfgColorCode, item.ModelID, item.VinCode, item.VehiclePartID,
                    mix.VocSprayBoothID, mix.VocVehicleCategoryID, mix.VocProductCategoryID, Convert.ToString(item.RefinishHours), string.Empty,
                    string.Empty, mix.FormulaNumberForDisplay, mix.PaintLabelID, string.Empty, mix.QualityID, mix.ProductType, mix.BrandID,
                    item.CategoryCode, mix.RatioID.ToString(), mix.RemoveAfterSuccessfulMix, item.PrintLabel, mix.RepairCustomerName,
                    mix.RONumber, mix.LabelMessage1, mix.LabelMessage2, mix.LabelMessage3, mix.LabelMessage4, mix.LabelMessage5,
                    mix.LabelMessage6, applicationID.ToString(), label, recipe, mix.Ufn, mix.IsCustomManufacturer, item.SpectralId.ToString())
                {
                    DisplayUnitName = UnitConversionAdapter.UnitAdapter(mix.UnitOfMeasure).ToString()
                });
            }
            return formulas;
        }

        public ScaleSettingPreferences GetScalePreferences(int mixAccountID)
        {
            var preferences = _queue.GetScalePreferences(mixAccountID);
            preferences.Name = GetName("CLIENT_DATA_SERVICE.GET_SHOP_NAME", "p_mix_account_id", DbType.Int32, mixAccountID, "p_name");
            return preferences;
        }

        /// <summary>
        /// Records the mix and its pours; a transaction already recorded is a duplicate.
        /// </summary>
        public SaveMixResult SaveMixResults(ScaleMixResults results)
        {
            var db = DatabaseFactory.CreateDatabase();
            var count = db.GetStoredProcCommand("CLIENT_DATA_SERVICE.GET_MIX_JOB_COUNT");
            db.AddInParameter(count, "p_transaction_id", DbType.String, results.TransactionID);
            db.AddOutParameter(count, "p_count", DbType.Int32, 0);
            db.ExecuteNonQuery(count);
            if (Convert.ToInt32(db.GetParameterValue(count, "p_count")) > 0)
            {
                return SaveMixResult.Duplicate;
            }

            var job = db.GetStoredProcCommand(StoredProcedures.Scale.SaveScaleMixJob);
            var values = new object[,]
            {
                { "p_mix_account_id", DbType.Int32, int.Parse(results.MixAccountID) },
                { "p_scale_model", DbType.String, results.ScaleModel },
                { "p_scale_serial_number", DbType.String, results.ScaleSerialNumber },
                { "p_scale_software_version", DbType.String, results.ScaleVersion },
                { "p_lead_percentage", DbType.Decimal, results.LeadPercentage },
                { "p_volatile_organic_compound", DbType.Decimal, results.TotalVOCCount },
                { "p_non_volatile_material", DbType.Decimal, results.NonvolatileMaterialCount },
                { "p_gram_weight", DbType.Decimal, results.TotalGramWeight },
                { "p_fm_lbl_id", DbType.String, results.PaintLabelID },
                { "p_mix_que_id", DbType.Int32, results.MixQueueID },
                { "p_fma_alt_no", DbType.String, results.AlternateNumber },
                { "p_fq_ql_cd", DbType.String, results.QualityID },
                { "p_fm_prd_typ", DbType.String, results.ProductType },
                { "p_cat_cd", DbType.String, results.CategoryCode },
                { "p_ratio_id", DbType.String, results.RatioID },
                { "p_cadmium_count", DbType.Decimal, results.CadmiumCount },
                { "p_chromate_count", DbType.Decimal, results.ChromateCount },
                { "p_non_volatile_volume", DbType.Decimal, results.NonvolatileVolumeCount },
                { "p_volatile_organic_less", DbType.Decimal, results.VOCLessExemptCount },
                { "p_percent_of_volume_exempt", DbType.Decimal, results.VOCVolumeLessExempt },
                { "p_fm_brd_id", DbType.String, results.BrandID },
                { "p_transaction_id", DbType.String, results.TransactionID },
                { "p_fma_sls_no", DbType.String, results.SalesNumber },
                { "p_vhaps_coating", DbType.Decimal, results.VhapsCoating },
                { "p_vhaps_solids", DbType.Decimal, results.VhapsSolids },
                { "p_aborted", DbType.Int16, results.AbortedMix },
                { "p_start_date", DbType.DateTime, results.StartDate },
                { "p_recalculated", DbType.Int16, results.RecalculatedMix },
                { "p_mix_uom", DbType.String, results.UnitOfMeasurement },
                { "p_mfg_code", DbType.String, results.MfgColorCode },
                // The results carry the manufacturer's name only, not its id.
                { "p_manufacturer", DbType.String, null },
                { "p_ro_number", DbType.String, results.RONumber },
                { "p_repair_customer_name", DbType.String, results.RepairCustomerName },
                { "p_label_message1", DbType.String, results.LabelMessage1 },
                { "p_label_message2", DbType.String, results.LabelMessage2 },
                { "p_label_message3", DbType.String, results.LabelMessage3 },
                { "p_label_message4", DbType.String, results.LabelMessage4 },
                { "p_label_message5", DbType.String, results.LabelMessage5 },
                { "p_label_message6", DbType.String, results.LabelMessage6 },
                { "p_vin_code", DbType.String, results.VinCode },
                { "p_mfg_model", DbType.String, results.MfgModel },
                { "p_vehicle_part", DbType.String, results.VehiclePartID },
                { "p_voc_spray_booth_id", DbType.String, results.VocSprayBoothID },
                { "p_voc_vehicle_category_id", DbType.String, results.VocVehicleCategoryID },
                { "p_voc_product_category_id", DbType.String, results.VocProductCategoryID },
                { "p_rh_refinish_hours", DbType.Decimal, string.IsNullOrEmpty(results.RefinishHours) ? null : (object)decimal.Parse(results.RefinishHours) },
                { "p_mixed_offline", DbType.Int32, 0 },
                { "p_custom_mfg_indicator", DbType.Boolean, results.IsCustomManufacturer },
                { "p_unique_formula_number", DbType.Int32, string.IsNullOrEmpty(results.UniqueFormulaNumber) ? null : (object)int.Parse(results.UniqueFormulaNumber) },
                { "p_spectral_id", DbType.Int32, string.IsNullOrEmpty(results.SpectralID) ? 0 : int.Parse(results.SpectralID) },
            };
            for (var i = 0; i < values.GetLength(0); i++)
            {
                db.AddInParameter(job, (string)values[i, 0], (DbType)values[i, 1], values[i, 2]);
            }
            job.BindByName = true;
            var mixJobId = 0;
            using (var reader = db.ExecuteReader(job))
            {
                if (reader.Read())
                {
                    mixJobId = Convert.ToInt32(reader[0]);
                }
            }
            if (mixJobId <= 0)
            {
                return SaveMixResult.Failed;
            }

            foreach (var pour in results.MixPours ?? new List<ScaleMixPour>())
            {
                var fact = db.GetStoredProcCommand(StoredProcedures.Scale.SaveScaleMixFacts);
                db.AddInParameter(fact, "p_mx_rex", DbType.String, pour.MixIngredientRexNumber);
                db.AddInParameter(fact, "p_mix_job_id", DbType.Int32, mixJobId);
                db.AddInParameter(fact, "p_pour", DbType.Int32, pour.PourID);
                db.AddInParameter(fact, "p_actual_weight", DbType.Decimal, pour.ActualGramWeight);
                db.AddInParameter(fact, "p_target_weight", DbType.Decimal, pour.TargetGramWeight);
                db.AddInParameter(fact, "p_duration", DbType.Int32, pour.Duration);
                db.AddInParameter(fact, "p_actual_gal_qty", DbType.Decimal, pour.ActualGallons);
                db.AddInParameter(fact, "p_target_gal_qty", DbType.Decimal, pour.TargetGallons);
                db.AddInParameter(fact, "p_fx_ql_cd", DbType.String, pour.MixIngredientQualityID);
                db.AddInParameter(fact, "p_mix_fact_start_date", DbType.DateTime, pour.StartTime);
                db.AddInParameter(fact, "p_ingredient_sales_number", DbType.String, pour.MixIngredientSalesNumber);
                db.AddInParameter(fact, "p_ingredient_name", DbType.String, pour.MixIngredientColorName);
                db.AddInParameter(fact, "p_us_gal_cost", DbType.Decimal, pour.UsGallonCost);
                db.AddInParameter(fact, "p_canadian_gal_cost", DbType.Decimal, pour.CanadianGallonCost);
                db.AddInParameter(fact, "p_us_cost", DbType.Decimal, pour.UsCost);
                db.AddInParameter(fact, "p_canadian_cost", DbType.Decimal, pour.CanadianCost);
                db.AddInParameter(fact, "p_eu_cost", DbType.Decimal, pour.EuCost);
                db.AddInParameter(fact, "p_eu_gal_cost", DbType.Decimal, pour.EuGallonCost);
                db.ExecuteNonQuery(fact);
            }
            var aggregate = db.GetStoredProcCommand(StoredProcedures.Scale.SaveMixFactAggr);
            db.AddInParameter(aggregate, "p_mix_job_id", DbType.Int32, mixJobId);
            db.ExecuteNonQuery(aggregate);
            return SaveMixResult.Successful;
        }

        public int CheckMixAvailability(int mixQueueId)
        {
            return _queue.CheckMixAvailability(mixQueueId);
        }

        /// <summary>
        /// Returns 1 when the mix is no longer queued.
        /// </summary>
        public int RemoveMixQueue(int mixQueueId)
        {
            _queue.DeleteMixFromQueue(mixQueueId, 0);
            return _queue.CheckMixAvailability(mixQueueId) == 0 ? 1 : 0;
        }

        /// <summary>
        /// Keeps a result file the client could not post, for inspection.
        /// </summary>
        public bool SaveMixResultsFileAsInvalid(int mixAccountId, byte[] file, string fileName)
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand("CLIENT_DATA_SERVICE.SAVE_INVALID_MIX_RESULTS");
            db.AddInParameter(command, "p_mix_account_id", DbType.Int32, mixAccountId);
            db.AddInParameter(command, "p_file_name", DbType.String, fileName);
            db.AddInParameter(command, "p_contents", DbType.String, Encoding.UTF8.GetString(file));
            return db.ExecuteNonQuery(command) > 0;
        }

        /// <summary>
        /// The name a procedure gives for a key, empty when it has none.
        /// </summary>
        private static string GetName(string procedure, string keyName, DbType keyType, object key, string name)
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand(procedure);
            db.AddInParameter(command, keyName, keyType, key);
            db.AddOutParameter(command, name, DbType.String, 200);
            db.ExecuteNonQuery(command);
            return Convert.ToString(db.GetParameterValue(command, name));
        }

        private static List<ScaleIngredient> GetRecipe(Mix mix)
        {
            var db = DatabaseFactory.CreateDatabase();
            var command = db.GetStoredProcCommand("CLIENT_DATA_SERVICE.GET_MIX_QUEUE_RECIPE");
            db.AddInParameter(command, "p_mix_que_id", DbType.Int32, mix.MixQueueID);
            var recipe = new List<ScaleIngredient>();
            using (var reader = db.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    var grams = Convert.ToDecimal(reader["target_grams"]);
                    var salesNumber = reader["sls_no"].ToString();
                    recipe.Add(new ScaleIngredient(reader["rex"].ToString(), salesNumber, mix.QualityID, reader["name"].ToString(),
                        Convert.ToDecimal(reader["gal_gram_wt"]), grams, grams, recipe.Count + 1, salesNumber, 0, 0, 0, 0, 0, 0, 0, 0, 0)
                    { Density = Convert.ToDecimal(reader["density"]), UsGallonCost = Convert.ToDecimal(reader["gal_cost"]) });
                }
            }
            return recipe;
        }
    }
}
