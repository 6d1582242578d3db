/*
 * Reads and saves the data behind a mix history record: its header, its recipe lines, the VOC
 * categories and settings that apply to a user, and a currency's display name. Each method creates
 * its own database object and stored procedure command, so calls are independent. The only shared
 * state is the culture string given to the constructor, which is passed on when vehicle parts are
 * loaded. Header and recipe reads map result rows to domain objects, and the VOC checks and lists
 * go through two private helpers that take the stored procedure name as an argument. SaveMixHeader
 * writes header fields such as vehicle data, spray percentage, VOC choices and ratings, keyed by
 * the mix job id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.DataAccess.Common;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using Constants = MITEVEX.LANNERO.Common.Constants;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Usage;

namespace MITEVEX.LANNERO.DataAccess
{
    public class MixHistoryDetailsDataAccess : IMixHistoryDetailsDataAccess
    {
        #region Member Variables

        /// <summary>
        /// Set once by the constructor and read only when vehicle parts are loaded, where it is
        /// handed to VehiclePartsDataAccess.
        /// </summary>
        private readonly string _culture;

        #endregion

        #region Constructor

        public MixHistoryDetailsDataAccess(string culture)
        {
            _culture = culture;
        }

        #endregion

        #region Public Methods

        List<ManufacturerWithColorCodes> IMixHistoryDetailsDataAccess.GetMixUsage(string formulaNumber, int customAlternateNumber, string appId)
        {
            // A new ManufacturerWithColorCodesDataAccess is created on every call, and its list is
            // returned as is.
            IManufacturerWithColorCodesDataAccess mixUsageData = new ManufacturerWithColorCodesDataAccess();
            return mixUsageData.GetManufacturers(formulaNumber, customAlternateNumber, appId);
        }

        List<VehiclePart> IMixHistoryDetailsDataAccess.GetVehicleParts()
        {
            return new VehiclePartsDataAccess(_culture).GetVehicleParts();
        }

        MixHeader IMixHistoryDetailsDataAccess.GetMixHeader(int mixJobId, int masterMixAccountId)
        {
            var db = DatabaseFactory.CreateDatabase();

            var cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetMixHistoryHeader);
            db.AddInParameter(cmd, "P_MIX_JOB_ID", DbType.Int32, mixJobId);
            db.AddInParameter(cmd, "P_MASTER_ACCOUNT_ID", DbType.Int32, masterMixAccountId);

            // The prepared command is run by GetMixHeaderInfo, which does the reading and mapping.
            return GetMixHeaderInfo(db, cmd);
        }

        private static MixHeader GetMixHeaderInfo(IDatabase db, DataProvider.IDbCommand cmd)
        {
            // Stays null when the procedure returns no rows, so callers must handle a null header;
            // if several rows come back, each one replaces the previous object and the last row
            // wins.
            MixHeader mixHeader = null;
            using (var dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    #region Message Bean

                    // Convert.ToInt32, ToDecimal, ToDateTime and ToBoolean throw on DBNull, so
                    // these columns must hold values; the string columns use ToString, which turns
                    // a DBNull into an empty string.
                    var mixaccountid = Convert.ToInt32(dataReader["mixAccountID"]);
                    var mixjobid = Convert.ToInt32(dataReader["mixJobID"]);
                    Constants.FormulaType formulatype;
                    var mixedby = dataReader["mixedBy"].ToString();
                    var datecreated = Convert.ToDateTime(dataReader["dateCreated"]);
                    var isaborted = Convert.ToBoolean(dataReader["isAborted"]);
                    var isrecalculated = Convert.ToBoolean(dataReader["isRecalculated"]);
                    var issavedasmixed = Convert.ToBoolean(dataReader["isSavedAsMixed"]);
                    var displaycosts = Convert.ToBoolean(dataReader["displayCosts"]);
                    var actualounces = Convert.ToDecimal(dataReader["actualOunces"]);
                    var targetounces = Convert.ToDecimal(dataReader["targetOunces"]);
                    var manufacturerid = dataReader["manufacturerID"].ToString();
                    var manufacturercolorcode = dataReader["manufacturerColorCode"].ToString();
                    var vincode = dataReader["vinCode"].ToString();
                    var modelid = dataReader["modelID"].ToString();
                    var vehiclepartid = dataReader["vehiclePartID"].ToString();
                    var ronumber = dataReader["roNumber"].ToString();
                    var ufn = dataReader["ufn"].ToString();
                    var alternatenumber = dataReader["alternateNumber"].ToString();
                    var alternatereason = dataReader["alternateReason"].ToString();
                    var brandid = dataReader["BrandId"].ToString();
                    var qualityid = dataReader["QualityID"].ToString();
                    var producttype = dataReader["product_type"].ToString();
                    var salesnumber = dataReader["salesNumber"].ToString();
                    var formulanumber = dataReader["formulaNumber"].ToString();
                    var formuladescription = dataReader["formulaDescription"].ToString();
                    var ratioid = dataReader["ratioID"].ToString();
                    var repaircustomername = dataReader["repairCustomerName"].ToString();
                    var labelmessage1 = dataReader["labelMessage1"].ToString();
                    var labelmessage2 = dataReader["labelMessage2"].ToString();
                    var labelmessage3 = dataReader["labelMessage3"].ToString();
                    var labelmessage4 = dataReader["labelMessage4"].ToString();
                    var labelmessage5 = dataReader["labelMessage5"].ToString();
                    var labelmessage6 = dataReader["labelMessage6"].ToString();
                    var availablecode = dataReader["availablecode"].ToString();
                    var technician_RatingOption = dataReader["technician_rating"].ToString();
                    var technician_Feedback = dataReader["technician_feedback"].ToString();
                    var tec_rep_Rating = dataReader["tec_rep_rating"].ToString();
                    var tec_rep_Feedback = dataReader["tec_rep_feedback"].ToString();
                    var tec_Rating_Date = dataReader["date_rated"].ToString();
                    var vocsprayboothid = dataReader["voc_spray_booth_id"].ToString();
                    var vocvehiclecategoryid = dataReader["voc_vehicle_category_id"].ToString();
                    var vocproductcategoryid = dataReader["voc_product_category_id"].ToString();
                    var percentSprayed = Convert.ToDecimal(dataReader["percent_sprayed"]);
                    var spectralId = Convert.ToInt32(dataReader["spectral_id"]);
                    var gramWeight = Convert.ToDecimal(dataReader["gram_weight"]);

                    // The type comes only from string lengths. An alternate number such as "12345"
                    // (length 5) gives Custom. An empty alternate number with ratio id "R1" gives
                    // Alternate. An alternate number "7" or "12", or an empty one with an empty
                    // ratio id, falls through to Manual.
                    if (alternatenumber.Length > 2)
                        formulatype = Constants.FormulaType.Custom;
                    else if (alternatenumber.Length == 0 && ratioid.Length > 0)
                        formulatype = Constants.FormulaType.Alternate;
                    else
                        formulatype = Constants.FormulaType.Manual;

                    // Only the exact text "0" sets the flag; any other code, including the empty
                    // string a DBNull becomes, leaves it false.
                    var isAvailableCodeisNeo = false;
                    if (availablecode == "0")
                        isAvailableCodeisNeo = true;

                    #endregion

                    // The gram weight is not a constructor argument and is set afterwards through
                    // TotalGramWeight.
                    mixHeader = new MixHeader(mixaccountid, mixjobid, formulatype, mixedby, datecreated, isaborted,
                                              isrecalculated, issavedasmixed, displaycosts, actualounces, targetounces,
                                              manufacturerid, manufacturercolorcode, vincode, modelid, vehiclepartid,
                                              ronumber, ufn, alternatenumber, alternatereason, brandid, qualityid,
                                              producttype, salesnumber, formulanumber, formuladescription,
                                              ratioid, repaircustomername, labelmessage1, labelmessage2, labelmessage3,
                                              labelmessage4, labelmessage5, labelmessage6, isAvailableCodeisNeo, vocsprayboothid,
                                              vocvehiclecategoryid, vocproductcategoryid, percentSprayed,
                                              technician_RatingOption, technician_Feedback, tec_rep_Rating, tec_rep_Feedback,
                                              tec_Rating_Date, spectralId) { TotalGramWeight = gramWeight };
                }
            }
            return mixHeader;
        }

        List<MixRecipe> IMixHistoryDetailsDataAccess.GetMixRecipe(int mixJobId)
        {
            // Returned empty, not null, when the mix job has no recipe rows.
            var mixRecipes = new List<MixRecipe>();

            var db = DatabaseFactory.CreateDatabase();

            var cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetMixHistoryRecipe);
            db.AddInParameter(cmd, "P_MIX_JOB_ID", DbType.Int32, mixJobId);

            using (var dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    #region Mix Bean

                    // Weights and costs use Convert.ToDecimal directly, so a DBNull in any of
                    // these columns throws instead of defaulting to zero.
                    var mixJobID = Convert.ToInt32(dataReader["mix_job_id"]);

                    var mixIngredSlsNo = dataReader["mix_ingred_sls_no"].ToString();

                    var mixIngredColorName = dataReader["mix_ingred_color_name"].ToString();

                    var actualWeight = Convert.ToDecimal(dataReader["actual_weight"]);

                    var targetWeight = Convert.ToDecimal(dataReader["target_weight"]);

                    var usCost = Convert.ToDecimal(dataReader["us_cost"]);

                    var canCost = Convert.ToDecimal(dataReader["can_cost"]);

                    #endregion

                    // The constructor's last argument is fixed at 0 here, while GetGlobalMixRecipe
                    // fills that position with the EU cost.
                    var mixRecipe = new MixRecipe(mixJobID, mixIngredSlsNo, mixIngredColorName, actualWeight, targetWeight,
                        usCost, canCost, 0);

                    mixRecipes.Add(mixRecipe);
                }
            }
            return mixRecipes;
        }

        List<MixRecipe> IMixHistoryDetailsDataAccess.GetGlobalMixRecipe(int mixJobId, Guid userId)
        {
            var mixRecipes = new List<MixRecipe>();

            var db = DatabaseFactory.CreateDatabase();

            // Uses the Europe recipe procedure, which also takes the user id, and reads an eu_cost
            // column where GetMixRecipe reads us_cost.
            var cmd = db.GetStoredProcCommand(StoredProcedures.Report.GetMixHistoryRecipeForEurope);
            db.AddInParameter(cmd, "P_MIX_JOB_ID", DbType.Int32, mixJobId);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);

            using (var dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    #region Mix Bean

                    var mixJobID = Convert.ToInt32(dataReader["mix_job_id"]);

                    var mixIngredSlsNo = dataReader["mix_ingred_sls_no"].ToString();

                    var mixIngredColorName = dataReader["mix_ingred_color_name"].ToString();

                    var actualWeight = Convert.ToDecimal(dataReader["actual_weight"]);

                    var targetWeight = Convert.ToDecimal(dataReader["target_weight"]);

                    decimal euCost;
                    // eu_cost is parsed from its text with decimal.TryParse. A DBNull, which
                    // becomes an empty string, or any text that does not parse leaves euCost at 0
                    // instead of throwing, unlike the other numeric columns.
                    decimal.TryParse(dataReader["eu_cost"].ToString(), out euCost);

                    var canCost = Convert.ToDecimal(dataReader["can_cost"]);

                    #endregion

                    // euCost fills both the slot GetMixRecipe uses for the US cost and the last
                    // slot, which GetMixRecipe sets to 0.
                    var mixRecipe = new MixRecipe(mixJobID, mixIngredSlsNo, mixIngredColorName, actualWeight, targetWeight,
                        euCost, canCost, euCost);

                    mixRecipes.Add(mixRecipe);
                }
            }
            return mixRecipes;
        }

        /// <summary>
        /// Unlike the explicit interface members above, this method is public on the class, so it
        /// can be called without a cast to the interface.
        /// </summary>
        public void SaveMixHeader(MixHeader mixHeader)
        {
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Report.SaveMixHistoryHeader);
            // Manufacturer and model ids go through DbConvert.ToDbTypeInt32 before they are bound
            // as Int32 parameters.
            db.AddInParameter(cmd, "P_MANUFACTURER", DbType.Int32, DbConvert.ToDbTypeInt32(mixHeader.ManufacturerID));
            db.AddInParameter(cmd, "P_MFG_CODE", DbType.String, mixHeader.ManufacturerColorCode);
            db.AddInParameter(cmd, "P_VIN_CODE", DbType.String, mixHeader.VinCode);
            db.AddInParameter(cmd, "P_MFG_MODEL", DbType.Int32, DbConvert.ToDbTypeInt32(mixHeader.ModelID));
            db.AddInParameter(cmd, "P_VEHICLE_PART", DbType.String, mixHeader.VehiclePartID);
            db.AddInParameter(cmd, "P_MIX_JOB_ID", DbType.Int32, mixHeader.MixJobID);
            // Only the fields bound in this method are sent; other header values, such as label
            // messages, costs and formula details, are not written.
            db.AddInParameter(cmd, "P_PERCENT_SPRAYED", DbType.Decimal, mixHeader.PercentageSprayed);

            // Each VOC id is bound as Int32 from its text when present. A null or empty id binds
            // null so the parameter is still supplied; an empty spray booth id, for example, sends
            // null rather than an empty string.
            if (!string.IsNullOrEmpty(mixHeader.VocSprayBoothID))
            {
                db.AddInParameter(cmd, "P_VOC_SPRAY_BOOTH_ID", DbType.Int32, mixHeader.VocSprayBoothID);
            }
            else
            {
                db.AddInParameter(cmd, "P_VOC_SPRAY_BOOTH_ID", DbType.Int32, null);
            }

            if (!string.IsNullOrEmpty(mixHeader.VocVehicleCategoryID))
            {
                db.AddInParameter(cmd, "P_VOC_VEHICLE_CATEGORY_ID", DbType.Int32, mixHeader.VocVehicleCategoryID);
            }
            else
            {
                db.AddInParameter(cmd, "P_VOC_VEHICLE_CATEGORY_ID", DbType.Int32, null);
            }

            if (!string.IsNullOrEmpty(mixHeader.VocProductCategoryID))
            {
                db.AddInParameter(cmd, "P_VOC_PRODUCT_CATEGORY_ID", DbType.Int32, mixHeader.VocProductCategoryID);
            }
            else
            {
                db.AddInParameter(cmd, "P_VOC_PRODUCT_CATEGORY_ID", DbType.Int32, null);
            }
            
            // Both ratings are converted with Convert.ToInt32 before binding, and each is paired
            // with its message text.
            db.AddInParameter(cmd, "P_RATING", DbType.Int32, Convert.ToInt32(mixHeader.Rating));
            db.AddInParameter(cmd, "P_RATING_MSG", DbType.String, mixHeader.RatingMessage);
            db.AddInParameter(cmd, "P_TEC_RATING", DbType.Int32, Convert.ToInt32(mixHeader.RepRating));
            db.AddInParameter(cmd, "P_TEC_RATING_MSG", DbType.String, mixHeader.RepRatingMessage);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The four Is...Enabled methods differ only in the preference procedure name they pass to
        /// CheckIfSpecifiedVocTypeIsEnabled.
        /// </summary>
        bool IMixHistoryDetailsDataAccess.IsVocManagementEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocManagementPreference, userId,
                                                    applicationID);
        }

        bool IMixHistoryDetailsDataAccess.IsVocProductCategoryEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocProductCategoryPreference, userId, applicationID);
        }

        bool IMixHistoryDetailsDataAccess.IsVocVehicleCategoryEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocVehicleCategoryPreference, userId,
                                                    applicationID);
        }

        bool IMixHistoryDetailsDataAccess.IsVocSprayBoothEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocSprayBoothPreference, userId,
                                                    applicationID);
        }

        /// <summary>
        /// The three list methods share GetVocCategoryList and differ only in the procedure they
        /// name. The vehicle category list comes from the vehicle type procedure.
        /// </summary>
        List<VocManagementCategory> IMixHistoryDetailsDataAccess.GetVocSprayBoothList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetSprayBooth, userId, applicationID);
        }

        List<VocManagementCategory> IMixHistoryDetailsDataAccess.GetVocProductCategoryList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetProductCategory, userId, applicationID);
        }

        List<VocManagementCategory> IMixHistoryDetailsDataAccess.GetVocVehicleCategoryList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetVehicleType, userId, applicationID);
        }

        public string GetCurrencyName(string currencyCode, Guid userId)
        {
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetCurrencyName);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_currency_code", DbType.String, currencyCode);

            // Only the first row is used, because every switch branch returns from the method.
            using (var reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // Two names get an "s" appended: "US Dollar" becomes "US Dollars" and
                    // "Canadian Dollar" becomes "Canadian Dollars". Any other name is returned
                    // unchanged.
                    switch (reader["currency_name"].ToString())
                    {
                        case "US Dollar":
                            return string.Format("{0}s", reader["currency_name"]);

                        case "Canadian Dollar":
                            return string.Format("{0}s", reader["currency_name"]);

                        default:
                            return reader["currency_name"].ToString();
                    }
                }
            }

            // Reached only when the procedure returns no rows.
            return string.Empty;
        }

        /// <summary>
        /// Checks if a VOC is enabled with the administrator's settings
        /// </summary>
        private bool CheckIfSpecifiedVocTypeIsEnabled(string vocTypeStoredProcedureName, Guid userId, int applicationID)
        {
            // Each check creates its own database and command, so the four VOC checks can run in
            // any order.
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(vocTypeStoredProcedureName);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            // This helper names the application parameter p_applicationid, while
            // GetVocCategoryList names it p_app_id.
            db.AddInParameter(cmd, "p_applicationid", DbType.Int32, applicationID);
            // The flag comes back through an Int32 output parameter rather than a result set, so
            // ExecuteNonQuery is enough to fill it.
            db.AddOutParameter(cmd, "enabled", DbType.Int32, 0);
            db.ExecuteNonQuery(cmd);
            // Compared as text: only the value 1 counts as enabled. A 0, any other number, or a
            // DBNull (whose text is empty) yields false.
            return db.GetParameterValue(cmd, "enabled").ToString() == "1";
        }

        /// <summary>
        /// Get the VOC category list from the stored procedure whose name is passed
        /// </summary>
        private List<VocManagementCategory> GetVocCategoryList(string vocCategoryStoredProcedureName, Guid userId, int applicationID)
        {
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(vocCategoryStoredProcedureName);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationID);

            // Returned empty, not null, when the procedure yields no rows.
            var vocCategoryList = new List<VocManagementCategory>();
            using (var reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // Id and NAME are kept as text, while is_default and DELETED go through
                    // Convert.ToBoolean, which throws on DBNull. Rows flagged as deleted stay in
                    // the list with their flag set rather than being filtered out.
                    vocCategoryList.Add(new VocManagementCategory(reader["Id"].ToString(), reader["NAME"].ToString(), Convert.ToBoolean(reader["is_default"]), Convert.ToBoolean(reader["DELETED"])));
                }
            }
            
            return vocCategoryList;
        }

        private static string GetPdsFileName(string brandId, string qualityId)
        {
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Formula.GetPdsFileName);
            db.AddInParameter(cmd, "p_brandid", DbType.String, brandId);
            db.AddInParameter(cmd, "p_qualityid", DbType.String, qualityId);
            // Empty until a row is read, so a brand and quality pair with no rows yields an empty
            // string.
            var strPdsFile = "";

            using (var reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // With several rows, each overwrites the name and the last row's pds_file
                    // wins.
                    strPdsFile = reader["pds_file"].ToString();
                }

                // Returning inside the using block still disposes the reader before the value
                // reaches the caller.
                return strPdsFile;
            }
        }

        private static string GetMsdsFileName(string brandId, string qualityId)
        {
            var db = DatabaseFactory.CreateDatabase();
            var cmd = db.GetStoredProcCommand(StoredProcedures.Formula.GetMsdsFileName);
            db.AddInParameter(cmd, "p_brandid", DbType.String, brandId);
            db.AddInParameter(cmd, "p_qualityid", DbType.String, qualityId);
            var strMsdsFile = "";

            using (var reader = db.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // Follows the same rule as GetPdsFileName: the last row's msds_file wins, and
                    // no rows leaves the empty string.
                    strMsdsFile = reader["msds_file"].ToString();
                }

                return strMsdsFile;
            }
        }
        
        #endregion
        
    }
}
