/*
 * Reads, writes and deletes a user's formula search history through stored procedures, and logs
 * individual searches. The two read methods call the same procedure with different P_maxrows
 * values. One maps every row into SearchHistoryResults; the other keeps at most five distinct
 * SearchHistoryParameters and uses the alternate number to decide whether each entry is a
 * sales-number or a winning-formula match. The write methods only bind parameters and run
 * ExecuteNonQuery, though LogSearch first cuts several strings to fixed lengths. Each method
 * creates its own database object, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Parameters;
using MITEVEX.LANNERO.Common;
using Constants = MITEVEX.LANNERO.Common.Constants;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;

namespace MITEVEX.LANNERO.DataAccess
{
    public class SearchHistoryDataAccess : ISearchHistoryDataAccess
    {
        /// <summary>
        /// Passes 0 for P_maxrows and keeps every row the procedure returns, in order;
        /// searchSharedHistory is sent as the p_is_painter flag.
        /// </summary>
        public List<SearchHistoryResults> GetSearchHistoryResults(Guid userId, int applicationId, bool searchSharedHistory)
        {

            List<SearchHistoryResults> collResult = new List<SearchHistoryResults>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.SearchHistory.GetSearchHistoryResults);

            database.AddInParameter(dbCommand, "P_USERID", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "P_maxrows", DbType.Int32, 0);
            database.AddInParameter(dbCommand, "P_applicationID", DbType.Int32, applicationId);
            database.AddInParameter(dbCommand, "p_is_painter", DbType.Boolean, searchSharedHistory);

            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // formula_history_user_id is the integer that DeleteSearchHistoryItem takes to
                    // remove a single entry.
                    int formulaHistoryUserId = Convert.ToInt32(dataReader["formula_history_user_id"]);
                    string formulaNumber = dataReader["formula_sales_number"].ToString();
                    string ufn = dataReader["ufn"].ToString();
                    string brandId = dataReader["brand_id"].ToString();
                    string qualityId = dataReader["quality"].ToString();
                    string alternateNumber = dataReader["alternate_number"].ToString();
                    // The date is turned into text and parsed back with Convert.ToDateTime, which
                    // uses the current culture, so that text must be parseable under it.
                    DateTime lookupDated = Convert.ToDateTime(dataReader["lookup_date"].ToString());
                    string colorName = dataReader["dsc"].ToString();
                    string colorCode = dataReader["color_code"].ToString();
                    string scaleName = dataReader["gnc_nm"].ToString();
                    string modifierName = dataReader["name"].ToString();

                    collResult.Add(new SearchHistoryResults(formulaHistoryUserId, userId, formulaNumber,
                        alternateNumber, lookupDated, colorName, colorCode, scaleName,
                        brandId, qualityId, ufn, modifierName));
                }
            }

            return collResult;
        }

        /// <summary>
        /// Calls the same procedure as GetSearchHistoryResults but sends 5 for P_maxrows, and it
        /// also caps the list at five entries itself.
        /// </summary>
        public List<SearchHistoryParameters> GetRecentSearchHistoryResults(Guid userId, int applicationId, bool searchSharedHistory)
        {
            List<SearchHistoryParameters> searchHistoryCollResult = new List<SearchHistoryParameters>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.SearchHistory.GetSearchHistoryResults);

            database.AddInParameter(dbCommand, "P_USERID", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "P_maxrows", DbType.Int32, 5);
            database.AddInParameter(dbCommand, "P_applicationID", DbType.Int32, applicationId);
            database.AddInParameter(dbCommand, "p_is_painter", DbType.Boolean, searchSharedHistory);


            using (IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                // Read is called before the count test, so once five entries are held, one more
                // row is advanced past before the loop ends.
                while (dataReader.Read() && searchHistoryCollResult.Count < 5)
                {
                    string formulaSalesNumber = dataReader["Formula_Sales_Number"].ToString();
                    string ufn = dataReader["ufn"].ToString();
                    string brandId = dataReader["brand_id"].ToString();
                    string qualityId = dataReader["quality"].ToString();
                    string colorCode = dataReader["Color_Code"].ToString();
                    string scaleName = dataReader["gnc_nm"].ToString();

                    Constants.FormulaType formulaMatch;
                    string formulaNo;

                    // Check to see if there is an alternate number
                    if (String.IsNullOrEmpty(dataReader["alternate_number"].ToString()))
                    {
                        formulaMatch = Constants.FormulaType.SalesNumber;
                        // A database null also lands here, because its ToString is empty;
                        // formulaNo then becomes the literal "NA".
                        formulaNo = "NA";

                    }
                    else
                    {
                        // Check to see if Alternate Number is winning formula
                        int altNo;
                        // Example: "150" parses to 150, which is above 99, so the entry becomes a
                        // winning formula with formulaNo "150", and the last constructor argument
                        // below is true.
                        if (Int32.TryParse(dataReader["alternate_number"].ToString(), out altNo)
                            && altNo > 99)
                        {
                            formulaMatch = Constants.FormulaType.WinningFormula;
                            formulaNo = altNo.ToString();

                        }
                        else
                        {
                            // Else we have a valid alternate number
                            formulaMatch = Constants.FormulaType.SalesNumber;
                            // Example: "7" becomes "07" and "99" stays "99"; a value that fails to
                            // parse leaves altNo at 0 and gives "00".
                            formulaNo = altNo.ToString().PadLeft(2, '0');

                        }
                    }

                    // Check that this formula number/ufn combination doesn't already exist in the collection
                    if (!searchHistoryCollResult
                        .Exists(x => x.SalesNumber == formulaSalesNumber && x.Ufn == ufn))
                    {
                        //Add a record to the history collection
                        searchHistoryCollResult.Add(new SearchHistoryParameters(formulaSalesNumber,
                            ufn, brandId, qualityId, formulaNo, colorCode, scaleName, userId, formulaMatch,
                            formulaMatch == Constants.FormulaType.WinningFormula));
                    }
                }
            }
            // Rows that repeat a sales number and ufn pair are read but skipped, and the first one
            // is kept, so fewer than five entries come back when the rows run out first.
            return searchHistoryCollResult;
        }

        /// <summary>
        /// Removes the user's history only for the given application id.
        /// </summary>
        public void ClearSearchHistory(Guid userId, int applicationId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.SearchHistory.ClearSearchHistory);

            database.AddInParameter(dbCommand, "P_USER_ID", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "P_applicationID", DbType.Int32, applicationId);

            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Deletes one entry by the formula_history_user_id that GetSearchHistoryResults exposes.
        /// </summary>
        public void DeleteSearchHistoryItem(int formulaHistoryUserId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.SearchHistory.DeleteSearchHistoryItem);

            database.AddInParameter(dbCommand, "P_FORMULA_HISTORY_USER_ID", DbType.Int32, formulaHistoryUserId);

            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Sends one history entry to the procedure as fifteen named parameters; useSharedHistory
        /// maps to p_is_painter, as in the reads.
        /// </summary>
        public void UpdateSearchHistoryItem(string salesNumber, string ufn, string brandId, string qualityId,
            string alternateNumber, string colorCode, string colorName, int? ratioId, string divisionCode, string modelCode,
            string vehicleYear, string vehiclePartId, Guid userId, string ipAddress, bool useSharedHistory)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand(StoredProcedures.SearchHistory.UpdateSearchHistoryItem);

            database.AddInParameter(dbCommand, "p_sales_number", DbType.String, salesNumber);
            // The ufn string goes through DbConvert.ToDbTypeInt32 before it is bound as Int32.
            database.AddInParameter(dbCommand, "p_Ufn", DbType.Int32, DbConvert.ToDbTypeInt32(ufn));
            database.AddInParameter(dbCommand, "p_brand_id", DbType.String, brandId);
            database.AddInParameter(dbCommand, "p_quality_id", DbType.String, qualityId);
            database.AddInParameter(dbCommand, "p_alt_no", DbType.String, alternateNumber);
            database.AddInParameter(dbCommand, "p_ratio_id", DbType.Int32, ratioId);
            database.AddInParameter(dbCommand, "p_vehicle_color_code", DbType.String, colorCode);
            database.AddInParameter(dbCommand, "p_vehicle_color_name", DbType.String, colorName);
            database.AddInParameter(dbCommand, "p_vehicle_make", DbType.Int32, divisionCode);
            database.AddInParameter(dbCommand, "p_vehicle_model", DbType.Int32, modelCode);
            database.AddInParameter(dbCommand, "p_vehicle_year", DbType.String, vehicleYear);
            database.AddInParameter(dbCommand, "p_vehicle_part", DbType.String, vehiclePartId);
            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_ip_address", DbType.String, ipAddress);
            database.AddInParameter(dbCommand, "p_is_painter", DbType.Boolean, useSharedHistory);

            database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Writes one search log row through a procedure named by a literal string rather than a
        /// StoredProcedures constant; nullable arguments, including userId, are passed as they are.
        /// </summary>
        public void LogSearch(string searchType, int? vehicleMake, string vehicleYear, string vehicleColorName,
            string vehicleColorCode, string paintCompany, string formulaNumber, string fleetName, int resultCount,
            string ipAddress, int? vehiclePart, bool? showModels, int? vehicleModel, string fleetCode, Guid? userId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand =
                database.GetStoredProcCommand("FE_USER_DATA.SEARCHHISTORY.LOGSEARCH");

            database.AddInParameter(dbCommand, "p_search_type", DbType.String, searchType);
            database.AddInParameter(dbCommand, "p_vehicle_make", DbType.Int32, vehicleMake);
            database.AddInParameter(dbCommand, "p_vehicle_year", DbType.String, vehicleYear);
            // Strings longer than a set length are cut to their leading characters: 20 for color
            // name, 27 for color code, 12 for formula number and fleet code, and 25 for fleet
            // name. Null or empty values pass through unchanged; a 30-character color name, for
            // example, is sent as its first 20 characters.
            database.AddInParameter(dbCommand, "p_vehicle_color_name", DbType.String, !string.IsNullOrEmpty(vehicleColorName) && vehicleColorName.Length > 20 ? vehicleColorName.Substring(0,20) : vehicleColorName);
            database.AddInParameter(dbCommand, "p_vehicle_color_code", DbType.String, !string.IsNullOrEmpty(vehicleColorCode) && vehicleColorCode.Length > 27 ? vehicleColorCode.Substring(0,27) : vehicleColorCode);
            database.AddInParameter(dbCommand, "p_paint_company", DbType.String, paintCompany);
            database.AddInParameter(dbCommand, "p_formula_number", DbType.String, !string.IsNullOrEmpty(formulaNumber) && formulaNumber.Length > 12 ? formulaNumber.Substring(0, 12) : formulaNumber);
            database.AddInParameter(dbCommand, "p_fleet_name", DbType.String, !string.IsNullOrEmpty(fleetName) && fleetName.Length > 25 ? fleetName.Substring(0, 25) : fleetName);
            database.AddInParameter(dbCommand, "p_result_count", DbType.Int32, resultCount);
            database.AddInParameter(dbCommand, "p_ip_address", DbType.String, ipAddress);
            database.AddInParameter(dbCommand, "p_vehicle_part", DbType.Int32, vehiclePart);
            database.AddInParameter(dbCommand, "p_show_models", DbType.Boolean, showModels);
            database.AddInParameter(dbCommand, "p_vehicle_model", DbType.Int32, vehicleModel);
            database.AddInParameter(dbCommand, "p_fleet_code", DbType.String, !string.IsNullOrEmpty(fleetCode) && fleetCode.Length > 12 ? fleetCode.Substring(0, 12) : fleetCode);
            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);

            database.ExecuteNonQuery(dbCommand);
        }
    }
}
