/*
 * Reads and maintains a mix account's scale queue through stored procedures, and fetches related
 * lookups: branch employees, scale settings, formula usage years and ratio counts. Each method
 * gets its own database object from DatabaseFactory, builds a stored-procedure command and binds
 * named parameters. It then reads rows, runs a non-query, or reads an output parameter.
 * GetScaleQueue is the central read: its rows pass through GetScaleQueueInfo, which reconciles the
 * stored availability flags with the availability code, writes corrections back through
 * UpdateAvailability, and maps each row to a Mix. GetMixForSelectedQueueIds reuses that read and
 * filters it in memory, and the methods share no instance state.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.Domain.Preferences;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Domain.User;
using MITEVEX.LANNERO.Domain.Scale;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Interface members are implemented explicitly, so they can only be called through
    /// IScaleQueueDataAccess; GetUsageYearRange is the one public member reachable on the class
    /// itself.
    /// </summary>
    public class ScaleQueueDataAccess : IScaleQueueDataAccess
    {
        /// <summary>
        /// Only mixAccountId is bound to the command; the result is one Mix per returned row, in
        /// the order the reader yields them, and an empty result set gives an empty list.
        /// </summary>
        List<Mix> IScaleQueueDataAccess.GetScaleQueue(int mixAccountId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.GetScaleQueue);

            db.AddInParameter(dbCmd, "p_mix_account_id", DbType.Int32, mixAccountId);

            return GetScaleQueueInfo(db, dbCmd, mixAccountId);
        }

        /// <summary>
        /// Reading the queue can also write to it: any row whose flags disagree with its
        /// availability code is corrected in the database while this reader is still open.
        /// </summary>
        private static List<Mix> GetScaleQueueInfo(IDatabase db, IDbCommand cmd, int mixAccountId)
        {
            var mixList = new List<Mix>();
            using (IDataReader reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // The code is kept as text and compared as exact strings, so it drives the
                    // flag sync, the switch below and the value stored in the Mix all from the
                    // same value.
                    var availableCode = reader["availablecode"].ToString();
                    bool isColorRecognized = true;
                    int ratioId;
                    // TryParse sets ratioId to 0 when the text is not an integer, for example an
                    // empty value, so a missing ratio reads as 0 rather than throwing.
                    int.TryParse(reader["ratioID"].ToString(), out ratioId);

                    //synchronize database flags with availability code
                    //correcting out of sync database entries
                    var isAvailable = availableCode == "0";
                    // This flag is taken from the row as stored and may be overwritten by the two
                    // reconciliation blocks that follow.
                    var isMixable = Convert.ToBoolean(reader["isMixable"]);

                    // When the code is not "0", isAvailable is already false, so only a set
                    // isMixable flag triggers this reset. Both flags are then cleared in the
                    // database and in the Mix built below.
                    if (availableCode != "0")
                    {
                        if (isAvailable || isMixable)
                        {
                            // The helper's argument order is (mixQueueId, mixable, available), so
                            // 0, 0 clears both flags; it runs on a separate command of its own.
                            UpdateAvailability(Convert.ToInt32(reader["mixqueueid"]), 0, 0);

                            isAvailable = false;
                            isMixable = false;
                        }
                    }

                    // When the code is "0", isAvailable is already true, so this write
                    // happens only when isMixable was false. Both flags are then forced to true,
                    // which keeps a row with code "0" always marked as both available and
                    // mixable.
                    if (availableCode == "0")
                    {
                        if (!isAvailable || !isMixable)
                        {
                            // Same helper with 1, 1, setting both flags in the database for this
                            // queue entry.
                            UpdateAvailability(Convert.ToInt32(reader["mixqueueid"]), 1, 1);

                            isAvailable = true;
                            isMixable = true;

                        }
                    }

                    // Adjusts derived values by code: "1", "4" and "5" mark the color as not
                    // recognized, while "2" and "3" drop the ratio. For example, code "3" with
                    // ratioID "7" passes ratio 0 to the Mix and to GetFormulaType. "-1", "0" and
                    // any unlisted code keep the defaults.
                    switch (availableCode)
                    {
                        case "-1":
                        case "0":
                            break;
                        case "1":
                        case "4":
                        case "5":
                            isColorRecognized = false;
                            break;
                        case "2":
                        case "3":
                            ratioId = 0;
                            break;
                    }

                    // Arguments are positional and must follow the Mix constructor's order; the
                    // literal false and true are the same for every row, and ratioId is used after
                    // the switch has adjusted it.
                    mixList.Add(
                        new Mix(Convert.ToInt32(reader["mixqueueid"]),
                          Convert.ToInt32(reader["mixQueueSequenceID"]),
                          mixAccountId,
                          reader["dateCreated"].ToString(),
                          reader["unique_formula_number"].ToString(),
                          reader["alternateNumber"].ToString(),
                          reader["labelid"].ToString(),
                          reader["BrandId"].ToString(),
                          reader["qualityID"].ToString(),
                          reader["formulaNumber"].ToString(),
                          reader["salesNumber"].ToString(),
                          ratioId,
                          Convert.ToDecimal(reader["mixQuantity"]),
                          reader["unitOfMeasureID"].ToString(),
                          reader["containerID"].ToString(),
                          reader["mfgId"].ToString(),
                          reader["mfgDescription"].ToString(),
                          reader["mfgColorCode"].ToString(),
                          reader["roNumber"].ToString(),
                          reader["repairCustomerName"].ToString(),
                          reader["labelMessage1"].ToString(),
                          reader["labelMessage2"].ToString(),
                          reader["labelMessage3"].ToString(),
                          reader["labelMessage4"].ToString(),
                          reader["labelMessage5"].ToString(),
                          reader["labelMessage6"].ToString(),
                          Convert.ToBoolean(reader["removeAfterSuccessfulMix"]),
                          reader["productType"].ToString(),
                          reader["voc_spray_booth_id"].ToString(),
                          reader["voc_vehicle_category_id"].ToString(),
                          reader["voc_product_category_id"].ToString(),
                          availableCode,
                          false,
                          reader["color_name"].ToString(),
                          Functions.GetFormulaType(reader["alternateNumber"].ToString(), ratioId),
                          reader["beg_year"].ToString(),
                          reader["end_year"].ToString(),
                          isColorRecognized,
                          true,
                          isMixable,
                          isAvailable,
                          Convert.ToBoolean(reader["custom_mfg_indicator"])));
                }
            }

            return mixList;
        }

        /// <summary>
        /// Keeps the value from the last row read. With no rows the string stays empty, and
        /// Convert.ToInt32 on an empty string throws FormatException instead of returning 0.
        /// </summary>
        int IScaleQueueDataAccess.GetScaleQueueCount(int mixAccountID, int applicationID)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.GetScaleQueueCount);

            db.AddInParameter(dbCmd, "p_mix_account_id", DbType.Int32, mixAccountID);
            db.AddInParameter(dbCmd, "p_app_id", DbType.Int32, applicationID);

            string scale_queue_count = String.Empty;
            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    scale_queue_count = reader["scale_queue_count"].ToString();
                }
            }
            return Convert.ToInt32(scale_queue_count);
        }

        /// <summary>
        /// Builds display names as "last, first", so last name "B" and first name "A" give "B, A";
        /// when the last name is null or empty, only the first name is used.
        /// </summary>
        List<Painter> IScaleQueueDataAccess.GetBranchEmployeeList(Guid userId)
        {
            var db = DatabaseFactory.CreateDatabase();
            var dbCmd = db.GetStoredProcCommand(StoredProcedures.Report.GetBranchEmployeeList);

            db.AddInParameter(dbCmd, "P_USER_ID", DbType.Guid, userId);

            var employees = new List<Painter>();
            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    var painterMixAccountId = reader["mix_account_id"].ToString();
                    var firstName = reader["first_name"].ToString();
                    var lastName = reader["last_name"].ToString();

                    var painterName = String.IsNullOrEmpty(lastName) ? firstName : String.Format("{0}, {1}", lastName, firstName);

                    employees.Add(new Painter(painterMixAccountId, painterName));
                }
            }

            return employees;
        }

        /// <summary>
        /// The cast is needed because GetScaleQueue is an explicit interface member. Loading the
        /// full queue can write availability corrections before filtering. Ids not in the queue are
        /// ignored, a duplicated id still yields one Mix, and results keep queue order rather than
        /// the order of mixQueueIdList.
        /// </summary>
        List<Mix> IScaleQueueDataAccess.GetMixForSelectedQueueIds(int mixAccountId,
                                                                             List<int> mixQueueIdList,
                                                                             int applicationId)
        {
            var scaleQueueDataAccess = (IScaleQueueDataAccess)this;
            var mixes = scaleQueueDataAccess.GetScaleQueue(mixAccountId, applicationId);

            return mixes.FindAll(InList(mixQueueIdList));
        }

        /// <summary>
        /// upOrDown is passed to the procedure unchanged; nothing here checks its value.
        /// </summary>
        void IScaleQueueDataAccess.UpdateQueueSequence(int mixAccountId, int mixQueueId, string upOrDown)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.UpdateScaleQueueSequence);

            db.AddInParameter(dbCmd, "p_mix_account_id", DbType.Int32, mixAccountId);
            db.AddInParameter(dbCmd, "p_mix_queue_id", DbType.Int32, mixQueueId);
            db.AddInParameter(dbCmd, "p_up_down", DbType.String, upOrDown);

            db.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// The availability value comes back through an output parameter, read only after the
        /// command has executed and converted with Convert.ToInt32.
        /// </summary>
        int IScaleQueueDataAccess.CheckMixAvailability(int mixQueueId)
        {
            int available;
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.CheckMixAvailability);

            db.AddInParameter(dbCmd, "p_mix_queue_id", DbType.Int32, mixQueueId);
            db.AddOutParameter(dbCmd, "p_avilable", DbType.Int32, 0);
            db.ExecuteNonQuery(dbCmd);
            available = Convert.ToInt32(db.GetParameterValue(dbCmd, "p_avilable"));
            return available;
        }

        /// <summary>
        /// Uses a literal procedure name instead of a StoredProcedures constant. It returns null
        /// when no row comes back, and if several rows come back the last one wins.
        /// </summary>
        ScaleIntegration.ScaleManager.ScaleMixUsage IScaleQueueDataAccess.GetScaleUsage(int mixQueueID, int applicationId)
        {
            ScaleIntegration.ScaleManager.ScaleMixUsage scaleUsage = null;
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand("SCALE_PKG.GETSCALEQUEUEUSAGE");

            db.AddInParameter(dbCmd, "p_mix_que_id", DbType.Int32, mixQueueID);
            db.AddInParameter(dbCmd, "p_application_id", DbType.Int32, applicationId);

            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    scaleUsage = new ScaleIntegration.ScaleManager.ScaleMixUsage(reader["manufacturer"].ToString(), reader["manufacturer_code"].ToString(),
                        reader["color_name"].ToString(), reader["beg_year"].ToString(), reader["end_year"].ToString(), reader["vin_number"].ToString());
                }
            }

            return scaleUsage;
        }

        /// <summary>
        /// Only mixQueueId is bound; applicationId is not sent to the procedure.
        /// </summary>
        void IScaleQueueDataAccess.DeleteMixFromQueue(int mixQueueId, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.DeleteMixFromQueue);

            db.AddInParameter(dbCmd, "p_mix_queue_id", DbType.Int32, mixQueueId);
            db.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// The account id comes back through an output parameter read after execution.
        /// </summary>
        int IScaleQueueDataAccess.GetMixAccountId(Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Employee.GetMixAccountId);

            db.AddInParameter(dbCmd, "p_user_id", DbType.Guid, userId);
            db.AddOutParameter(dbCmd, "p_mix_account_id", DbType.Int32, 0);
            db.ExecuteNonQuery(dbCmd);

            return Convert.ToInt32(db.GetParameterValue(dbCmd, "p_mix_account_id"));
        }

        /// <summary>
        /// Only the first row is used, and the method returns from inside the loop. When no row
        /// exists it throws NullReferenceException with a message instead of returning null.
        /// </summary>
        ScaleSettingPreferences IScaleQueueDataAccess.GetScalePreferences(int mixAccountId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetScaleSettings);

            db.AddInParameter(dbCmd, "p_mix_account_id", DbType.Int32, mixAccountId);

            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    // The Guid constructor requires the user_id bytes to be exactly 16 long;
                    // float.Parse uses the current culture on the text form of overpour_tolerance,
                    // and the tenth argument is fixed to false.
                    var pref = new ScaleSettingPreferences(
                        Convert.ToInt32(reader["mix_account_id"]),
                        new Guid((byte[])reader["user_id"]),
                        Convert.ToBoolean(reader["scale_enabled"]),
                        float.Parse(reader["overpour_tolerance"].ToString()),
                        reader["label_type"].ToString(),
                        Convert.ToBoolean(reader["remove_after_success_default"]),
                        Convert.ToBoolean(reader["underpour_recalc"]),
                        Convert.ToInt32(reader["label_copies"]),
                        Convert.ToBoolean(reader["ro_required_default"]),
                        false,
                        Convert.ToBoolean(reader["logging_enabled"]),
                        Convert.ToBoolean(reader["print_label_color"]),
                        Convert.ToBoolean(reader["print_label_product"]),
                        Convert.ToBoolean(reader["print_label_rec_mix_color"]),
                        Convert.ToBoolean(reader["print_label_rec_mix_product"]),
                        Convert.ToBoolean(reader["scale_lock_down_mode"])
                        );

                    return pref;
                }
            }

            throw new System.NullReferenceException("Could not locate preferences for user");
        }

        /// <summary>
        /// Returns the first row's years joined as "beg - end", so 2015 and 2019 give "2015 -
        /// 2019"; with no rows it returns an empty string.
        /// </summary>
        public string GetUsageYearRange(string formulaNumber, string alternateNumber, string mfgColorCode, string mfgId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Formula.GetFormulaUsage);

            db.AddInParameter(dbCmd, "p_alt_no", DbType.Int32, alternateNumber);
            db.AddInParameter(dbCmd, "p_mfg_cd", DbType.String, mfgColorCode);
            db.AddInParameter(dbCmd, "p_make", DbType.Int32, mfgId);
            db.AddInParameter(dbCmd, "p_formula_number", DbType.String, formulaNumber);

            using (IDataReader reader = db.ExecuteReader(dbCmd))
            {
                while (reader.Read())
                {
                    return reader["beg_year"] + " - " + reader["end_year"];
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Parameters are bound by name. The output value is unboxed with a direct (int) cast, so
        /// it must come back as a boxed Int32, whereas other methods here use Convert.ToInt32.
        /// </summary>
        int IScaleQueueDataAccess.GetRatioCount(string product, string categoryId, string brandId, int applicationId, Guid userId)
        {
            // Create database and command
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Search.GetMixRatioCount);

            // Add in parameters
            db.AddInParameter(dbCmd, "P_productID", DbType.String, product);
            db.AddInParameter(dbCmd, "P_brandID", DbType.String, brandId);
            db.AddInParameter(dbCmd, "P_categoryID", DbType.String, categoryId);
            db.AddInParameter(dbCmd, "P_userID", DbType.Guid, userId);
            db.AddInParameter(dbCmd, "P_applicationID", DbType.Int32, applicationId);

            // Add out parameters
            db.AddOutParameter(dbCmd, "o_mixratiocount", DbType.Int32, 500);

            // Execute Command
            db.ExecuteNonQuery(dbCmd);

            // Return mixRatioCount
            int mixratiocount = (int)db.GetParameterValue(dbCmd, "o_mixratiocount");
            return mixratiocount;
        }

        /// <summary>
        /// Flags are sent as integers, 1 for set and 0 for cleared, and each call creates its own
        /// database object and command, separate from any reader the caller holds open.
        /// </summary>
        private static void UpdateAvailability(int mixQueueId, int mixable, int available)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand dbCmd = db.GetStoredProcCommand(StoredProcedures.Scale.UpdateAvailability);

            db.AddInParameter(dbCmd, "p_mix_que_id", DbType.Int32, mixQueueId);
            db.AddInParameter(dbCmd, "p_mixable", DbType.Int32, mixable);
            db.AddInParameter(dbCmd, "p_available", DbType.Int32, available);
            db.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// The returned predicate captures idList by reference and uses a linear Contains for each
        /// mix, so changes to the list before filtering affect the result, and a null list throws
        /// only when the predicate runs.
        /// </summary>
        private static Predicate<Mix> InList(List<int> idList)
        {
            return mix => idList.Contains(mix.MixQueueID);
        }
    }
}
