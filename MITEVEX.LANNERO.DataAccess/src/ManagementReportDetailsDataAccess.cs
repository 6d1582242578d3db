/*
 * Reads management, refinish-hours and mix-accuracy report rows and VOC category lookups through
 * stored procedures, maps each row into report domain objects, and writes edits back for a single
 * mix job. Every method builds its own database and stored-procedure command through
 * DatabaseFactory and binds named parameters. It then either reads rows through a reader that a
 * using block disposes, or runs a non-query. No state is kept between calls. Date bounds arrive as
 * strings and are parsed before any command is built, and row mapping for the larger reports and
 * for the three category lookups lives in private static helpers.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using System.Collections.Generic;
    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
    using MITEVEX.LANNERO.Domain.Reports;
    using System;
    using DbType = System.Data.DbType;

    /// <summary>
    /// The class holds no fields, so any instance behaves the same; the interface members are
    /// implemented explicitly and can only be called through IManagementReportDetailsDataAccess,
    /// while GetCurrencyName is public on the class.
    /// </summary>
    public class ManagementReportDetailsDataAccess : IManagementReportDetailsDataAccess
    {
        /// <summary>
        /// Get Refinish Hours Report data
        /// </summary>
        /// <param name="userId">Current users Id</param>
        /// <param name="applicationId">Current application Id</param>
        /// <param name="fromDate">The starting date to run the report for.</param>
        /// <param name="toDate">The ending date to run the report for.</param>
        /// <param name="includeAbortedMixes">Boolean indecating whether or not to include Aborted Mixes</param>
        /// <returns></returns>
        List<RefinishHoursReport> IManagementReportDetailsDataAccess.GetRefinishHoursReportData(
            Guid userId,
            int applicationId,
            string fromDate,
            string toDate,
            bool includeAbortedMixes
            )
        {
            // Convert.ToDateTime parses with the current culture, so the same text can yield
            // different dates on differently configured machines; a null string gives
            // DateTime.MinValue and unparseable text throws FormatException before the database is
            // touched.
            var frmDate = Convert.ToDateTime(fromDate);
            var tDate = Convert.ToDateTime(toDate);
            var list = new List<RefinishHoursReport>();

            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetRefinishHoursReport);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_start_date", DbType.Date, frmDate);
            db.AddInParameter(cmd, "p_end_date", DbType.Date, tDate);
            // The flag is sent as an integer rather than a boolean: true becomes 1 and false
            // becomes 0.
            db.AddInParameter(cmd, "p_include_aborted_mixes", DbType.Int32, Convert.ToInt32(includeAbortedMixes));

            // The using block disposes the reader even when a row fails to convert, so an
            // exception in mapping does not leave it open.
            using (IDataReader dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    // Text columns go through ToString, so a DBNull becomes an empty string, but
                    // the six numeric columns go through Convert.ToDecimal, where a DBNull throws
                    // InvalidCastException and the whole call fails.
                    list.Add(new RefinishHoursReport(
                                 dataReader["ronumber"].ToString(),
                                 Convert.ToDecimal(dataReader["refinishhours"]),
                                 Convert.ToDecimal(dataReader["cc_ounces"]),
                                 Convert.ToDecimal(dataReader["coc_ounces"]),
                                 Convert.ToDecimal(dataReader["pr_ounces"]),
                                 Convert.ToDecimal(dataReader["cc_ouncesperrefinishhour"]),
                                 Convert.ToDecimal(dataReader["coc_ouncesperrefinishhour"]),
                                 Convert.ToDecimal(dataReader["pr_ouncesperrefinishhour"]),
                                 dataReader["name"].ToString(),
                                 dataReader["mix_account_id"].ToString()
                        ));
                }
            }

            // With no rows the result is an empty list, never null.
            return list;
        }

        /// <summary>
        /// Retrieve data from database
        /// </summary>
        /// <param name="userId">Current employee's Id</param>
        /// <param name="applicationId">Current application's Id</param>
        /// <param name="fromDate">Starting date</param>
        /// <param name="toDate">Stopping date</param>
        /// <returns>ManagementReport list</returns>
        List<ManagementReport> IManagementReportDetailsDataAccess.GetReportData(Guid userId, int applicationId, string fromDate, string toDate)
        {
            // Both bounds are parsed with the same culture rules as in GetRefinishHoursReportData,
            // so a bad string throws here before the command is created.
            var frmDate = Convert.ToDateTime(fromDate);
            var tDate = Convert.ToDateTime(toDate);
            
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetManagementReports);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_application_id", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_start_date", DbType.Date, frmDate);
            db.AddInParameter(cmd, "p_end_date", DbType.Date, tDate);
	        
            // Row reading and mapping are shared with GetReportInfo, which also disposes the
            // reader.
            return GetReportInfo(db, cmd);
        }

        /// <summary>
        /// Get Report Info
        /// </summary>
        /// <param name="db">db instances set of method calls to execute</param>
        /// <param name="cmd">A stored procedure or embedded Sql to execute</param>
        /// <returns></returns>
        static List<ManagementReport> GetReportInfo(IDatabase db, IDbCommand cmd)
        {
            var list = new List<ManagementReport>();
            // The reader is consumed to the end and one ManagementReport is added per row, in the
            // order the procedure returns them.
            using (IDataReader dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    // The three additive columns are joined with single spaces, and a DBNull one
                    // contributes an empty string, so additive_1 "X" with the other two null gives
                    // "X  " with the spaces kept. mix_date is turned into text and parsed back
                    // with the current culture. MixedGrams is set through the initializer after
                    // construction, and a DBNull in any decimal or integer column throws.
                    list.Add(new ManagementReport(dataReader["name"].ToString(), Convert.ToDateTime(dataReader["mix_date"].ToString()),
                        dataReader["manufacturingCode"].ToString(), dataReader["formula"].ToString(), dataReader["alternate"].ToString(),
                        dataReader["additive_1"] + " " + dataReader["additive_2"] + " " + dataReader["additive_3"], dataReader["ratio"].ToString(), dataReader["mixedOunces"].ToString(),
                        dataReader["mixedGallons"].ToString(), dataReader["percentSprayed"].ToString(), dataReader["aborted"].ToString(), dataReader["ro_number"].ToString(),
                        dataReader["sprayBooth"].ToString(), dataReader["sprayBoothId"].ToString(), dataReader["vehicleType"].ToString(), dataReader["vehicleTypeId"].ToString(), dataReader["productCategory"].ToString(), dataReader["productCategoryId"].ToString(),
                        Convert.ToDecimal(dataReader["us_cost"]), Convert.ToDecimal(dataReader["can_cost"]), Convert.ToDecimal(dataReader["eu_cost"]), Convert.ToDecimal(dataReader["hapsPerGallon"]),
                        Convert.ToDecimal(dataReader["hapsPerGallonEmitted"]), Convert.ToDecimal(dataReader["hapsSolidsPerGallon"]), Convert.ToDecimal(dataReader["hapsSolidsPerGallonEmitted"]),
                        Convert.ToDecimal(dataReader["vocPoundsPerGallon"]), Convert.ToDecimal(dataReader["vocPoundsPerGallonSprayed"]), Convert.ToDecimal(dataReader["vocLessExemptPoundsPerGallon"]),
                        Convert.ToDecimal(dataReader["vocLessExemptGallonSprayed"]), Convert.ToInt32(dataReader["mix_job_id"]), dataReader["mix_account_id"].ToString(), dataReader["repair_customer_name"].ToString()
                        ) { MixedGrams = Convert.ToDecimal(dataReader["mixedgrams"]) });
                }
            }

            return list;
        }

        /// <summary>
        /// update management report
        /// </summary>
        /// <param name="sprayBooth">Spray Booth</param>
        /// <param name="vehicleType">Vehicle Type</param>
        /// <param name="productCategory">Product Category</param>
        /// <param name="percentSprayed">Percentage Sprayed</param>
        /// <param name="mixJobId">Mix job id</param>
        void IManagementReportDetailsDataAccess.Update(string sprayBooth, string vehicleType, string productCategory, decimal percentSprayed, int mixJobId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Report.UpdateManagementReport);
            // The booth, vehicle and product values are passed as strings but declared as Int32
            // parameters, which leaves their conversion to the data provider.
            db.AddInParameter(cmd, "p_voc_booth_id", DbType.Int32, sprayBooth);
            db.AddInParameter(cmd, "p_voc_vehicle_id", DbType.Int32, vehicleType);
            db.AddInParameter(cmd, "p_voc_product_id", DbType.Int32, productCategory);
            db.AddInParameter(cmd, "p_percent_sprayed", DbType.Decimal, percentSprayed);
            db.AddInParameter(cmd, "p_mix_job_id", DbType.Int32, mixJobId);
            // Nothing is read back, so the caller gets no row count and learns of a failure only
            // through an exception.
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Get spray booth data
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="applicationId"></param>
        /// <returns>VocManagementCategory list object</returns>
        List<VocManagementCategory> IManagementReportDetailsDataAccess.GetSprayBoothData(Guid userId, int applicationId)
        {
            // The three category lookups differ only in the procedure name handed to
            // GetVocCategoryList.
            return GetVocCategoryList(StoredProcedures.Report.GetSprayBooth, userId, applicationId);
        }

        /// <summary>
        /// Get vehicle type data
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="applicationId"></param>
        /// <returns>VocManagementCategory</returns>
        List<VocManagementCategory> IManagementReportDetailsDataAccess.GetVehicleTypeData(Guid userId, int applicationId)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetVehicleType, userId, applicationId);
        }

        /// <summary>
        /// Get product category data
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="applicationId"></param>
        /// <returns></returns>
        List<VocManagementCategory> IManagementReportDetailsDataAccess.GetProductCategoryData(Guid userId, int applicationId)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetProductCategory, userId, applicationId);
        }

        /// <summary>
        /// retrieve mix accuracy cost report
        /// </summary>
        /// <param name="masterMixAccountId">Master mix account Id</param>
        /// <param name="applicationId"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="currencyCode">Currency code</param>
        /// <returns></returns>
        List<MixAccuracyCostReportList> IManagementReportDetailsDataAccess.GetMixAccuracyCostReportData(int masterMixAccountId, int applicationId, string fromDate, string toDate, string currencyCode)
        {
            // The same string-to-date parsing as in the other report methods applies, including
            // FormatException on text that cannot be parsed.
            var frmDate = Convert.ToDateTime(fromDate);
            var tDate = Convert.ToDateTime(toDate);

            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetMixAccuracyCostReport);
            db.AddInParameter(cmd, "p_mix_account_id", DbType.Int32, masterMixAccountId);
            db.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationId);
            db.AddInParameter(cmd, "p_start_date", DbType.Date, frmDate);
            db.AddInParameter(cmd, "p_end_date", DbType.Date, tDate);
            
            // The currency code is not sent to the procedure; it is passed on to every
            // MixAccuracyCostReport built from the rows.
            return GetMixAccuracyInfo(db, cmd, currencyCode);
        }

        /// <summary>
        /// Gets the display name of a currency
        /// </summary>
        /// <param name="currencyCode">Currency code</param>
        /// <param name="userId">Current user's Id</param>
        /// <returns>The currency name, or an empty string when none is found</returns>
        public string GetCurrencyName(string currencyCode, Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetCurrencyName);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_currency_code", DbType.String, currencyCode);

            // Only the first row is used, because every branch of the switch returns.
            using (var dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    // The two names matched here are pluralised by appending "s", so "US Dollar"
                    // is returned as "US Dollars", while any other name, or a null column read as
                    // empty text, is returned unchanged.
                    switch (dataReader["currency_name"].ToString())
                    {
                        case "US Dollar":
                            return String.Format("{0}s", dataReader["currency_name"]);
                        case "Canadian Dollar":
                            return String.Format("{0}s", dataReader["currency_name"]);
                        default:
                            return dataReader["currency_name"].ToString();
                    }
                }
            }

            // Reached only when the procedure returns no rows.
            return string.Empty;
        }

        /// <summary>
        /// Gets MixAccuracy Info
        /// </summary>
        /// <param name="db"></param>
        /// <param name="cmd"></param>
        /// <param name="currencyCode">Currency Code</param>
        /// <returns></returns>
        private static List<MixAccuracyCostReportList> GetMixAccuracyInfo(IDatabase db, IDbCommand cmd, string currencyCode)
        {
            // Rows are grouped by mixer: the list holds one MixAccuracyCostReportList per distinct
            // mixer value, in the order each mixer first appears.
            var list = new List<MixAccuracyCostReportList>();
            
            using (IDataReader dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    // The lambda captures the reader rather than a copied value, so each
                    // evaluation during Find reads the mixer of the row currently positioned; the
                    // lookup scans the list linearly, so cost grows with rows times distinct
                    // mixers.
                    Predicate<MixAccuracyCostReportList> mixAccuracyCost = (mixAccuracyCostReportList1) => mixAccuracyCostReportList1.Mixer == dataReader["mixer"].ToString();
                    var mixAccuracySearch = list.Find(mixAccuracyCost);

                    // Find returns null when no group has this mixer yet, which starts a new
                    // group; otherwise the row joins the existing one.
                    if (mixAccuracySearch == null)
                    {
                        var mixAccuracyCostReport = new List<MixAccuracyCostReport>();
                        // number_of_ingredients is the one column checked for DBNull, falling back
                        // to 0; a DBNull in any other decimal or integer column throws. MixJobId
                        // and the gram values are set by the initializer after construction.
                        mixAccuracyCostReport.Add(new MixAccuracyCostReport(dataReader["ro_number"].ToString(), Convert.ToDateTime(dataReader["mix_date"].ToString()),
                            dataReader["mixer"].ToString(), dataReader["mfg_code"].ToString(), dataReader["sls_no"].ToString(), dataReader["alt_no"].ToString(),
                            Convert.ToDecimal(dataReader["target_ounces"]), Convert.ToDecimal(dataReader["actual_ounces"]), dataReader["mix_type"].ToString(),
                            GetBoolValue(dataReader["us_cost_avail"].ToString()), GetBoolValue(dataReader["can_cost_avail"].ToString()), GetBoolValue(dataReader["eu_cost_avail"].ToString()),
                            Convert.ToDecimal(dataReader["us_actual_cost"]), Convert.ToDecimal(dataReader["can_actual_cost"]), Convert.ToDecimal(dataReader["eu_actual_cost"]), 
                            Convert.ToDecimal(dataReader["us_target_cost"]), Convert.ToDecimal(dataReader["can_target_cost"]), Convert.ToDecimal(dataReader["eu_target_cost"]),
                            dataReader["number_of_ingredients"] != DBNull.Value ? Convert.ToInt32(dataReader["number_of_ingredients"].ToString()) : 0,
                            currencyCode){ MixJobId = Convert.ToInt32(dataReader["mix_job_id"]),
                                            TargetGrams = Convert.ToDecimal(dataReader["target_grams"]),
                                            ActualGrams = Convert.ToDecimal(dataReader["actual_grams"])
                            });
                        
                        // The new group is seeded with the single report built above.
                        list.Add(new MixAccuracyCostReportList(dataReader["mixer"].ToString(), mixAccuracyCostReport));
                    }
                    else
                    {
                        // The row is mapped in the same way as for a new group and appended to the
                        // group already found, so a mixer's reports keep the procedure's row
                        // order.
                        mixAccuracySearch.MixAccuracyCostReport.Add(new MixAccuracyCostReport(dataReader["ro_number"].ToString(), Convert.ToDateTime(dataReader["mix_date"].ToString()),
                            dataReader["mixer"].ToString(), dataReader["mfg_code"].ToString(), dataReader["sls_no"].ToString(), dataReader["alt_no"].ToString(),
                            Convert.ToDecimal(dataReader["target_ounces"]), Convert.ToDecimal(dataReader["actual_ounces"]), dataReader["mix_type"].ToString(),
                            GetBoolValue(dataReader["us_cost_avail"].ToString()), GetBoolValue(dataReader["can_cost_avail"].ToString()), GetBoolValue(dataReader["eu_cost_avail"].ToString()),
                            Convert.ToDecimal(dataReader["us_actual_cost"]), Convert.ToDecimal(dataReader["can_actual_cost"]), Convert.ToDecimal(dataReader["eu_actual_cost"]), 
                            Convert.ToDecimal(dataReader["us_target_cost"]), Convert.ToDecimal(dataReader["can_target_cost"]), Convert.ToDecimal(dataReader["eu_target_cost"]),
                             dataReader["number_of_ingredients"] != DBNull.Value ? Convert.ToInt32(dataReader["number_of_ingredients"].ToString()) : 0,
                            currencyCode){ MixJobId = Convert.ToInt32(dataReader["mix_job_id"]),
                                            TargetGrams = Convert.ToDecimal(dataReader["target_grams"]),
                                            ActualGrams = Convert.ToDecimal(dataReader["actual_grams"])
                              });                  
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Converts string values of true or false to boolean
        /// </summary>
        /// <param name="boolString">string to be converted</param>
        /// <returns>Yes/No as a boolean</returns>
        static bool GetBoolValue(string boolString)
        {
            // Only the exact text "Yes" gives true; "yes", "True", "Y", an empty string or null
            // all give false.
            return boolString == "Yes" ? true : false;
        }

        /// <summary>
        /// Get Vocmanagement category list
        /// </summary>
        /// <param name="vocCategoryStoredProcedureName"></param>
        /// <param name="userId"></param>
        /// <param name="applicationID"></param>
        /// <returns></returns>
        static List<VocManagementCategory> GetVocCategoryList(string vocCategoryStoredProcedureName, Guid userId, int applicationID)
        {
            // The caller chooses the stored procedure; every category procedure receives the same
            // user and application parameters.
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(vocCategoryStoredProcedureName);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationID);

            var vocList = new List<VocManagementCategory>();

            using (IDataReader dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    // Id and NAME are kept as text, while is_default, DELETED and is_required go
                    // through Convert.ToBoolean, so a DBNull there throws and the whole lookup
                    // fails.
                    vocList.Add(new VocManagementCategory(dataReader["Id"].ToString(), dataReader["NAME"].ToString(), Convert.ToBoolean(dataReader["is_default"]), Convert.ToBoolean(dataReader["DELETED"]), Convert.ToBoolean(dataReader["is_required"])));
                }
            }

            return vocList;
        }
    }
}
