/*
 * Runs a color chip location search through one stored procedure and folds the flat result rows
 * into color chip tools, each holding its chip locations. GetColorChipSearchResults calls
 * GetColorChipLocations, which first adds every procedure parameter and then lets
 * UpdateParametersBySearchType overwrite the ones that apply to the search type. Rows are merged
 * by tool id, and a group key column is used to drop consecutive rows that repeat a group.
 * Effective dates that cannot be parsed fall back to today's date through GetEffectiveDate.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    using MITEVEX.LANNERO.Common;
    using MITEVEX.LANNERO.DataAccess.DataProvider;
    using MITEVEX.LANNERO.Domain.Formula.ColorChip;
    using MITEVEX.LANNERO.Domain.Search;
    using MITEVEX.LANNERO.Navigation.Parameters;
    using System;
    using System.Collections.Generic;
    using DbParameter = System.Data.Common.DbParameter;
    using DbType = System.Data.DbType;
    using SearchType = MITEVEX.LANNERO.Common.Constants.SearchType;

    public class ColorChipSearchDataAccess : IColorChipSearchDataAccess
    {

        #region Private helper methods
        /// <summary>
        /// Builds the command, executes it and turns each row into either a new ColorChipTool or an
        /// extra location on an existing one; the returned list is empty when the procedure returns
        /// no rows.
        /// </summary>
        private static List<ColorChipTool> GetColorChipLocations(AlternateParameters parameters, int applicationId, Guid userId)
        {
            
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetColorChipLocations);

            database.AddInParameter(cmd, "p_brd_id", DbType.String, parameters.BrandID);
            database.AddInParameter(cmd, "p_ql_cd", DbType.String, parameters.QualityCode);
            database.AddInParameter(cmd, "p_search_type", DbType.String, parameters.SearchType);
            database.AddInParameter(cmd, "p_app_id", DbType.String, applicationId);
            // These search-specific parameters are added as null so UpdateParametersBySearchType
            // can find them by name and set only the ones its search type uses; any it leaves
            // alone are sent as null.
            database.AddInParameter(cmd, "p_vehicle_color_code", DbType.String, null);
            database.AddInParameter(cmd, "p_vehicle_color_name", DbType.String, null);
            database.AddInParameter(cmd, "p_accent_code", DbType.String, null);
            database.AddInParameter(cmd, "p_division_code", DbType.String, null);
            database.AddInParameter(cmd, "p_model_code", DbType.String, null);
            database.AddInParameter(cmd, "p_fleet_code", DbType.String, null);
            database.AddInParameter(cmd, "p_supplier_code", DbType.String, null);
            database.AddInParameter(cmd, "p_supplier_root", DbType.String, null);
            database.AddInParameter(cmd, "p_supplier_color", DbType.String, null);
            database.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);

            // Must run after all parameters above are added, because it looks them up by name in
            // the command's parameter collection.
            UpdateParametersBySearchType(cmd.Parameters, parameters);
            List<ColorChipTool> colorChipToolList = new List<ColorChipTool>();
            string groupKeyName;
            // Quality code B7 groups rows by a different column; the chosen column name is then
            // used for every row read below.
            if (parameters.QualityCode == "B7")
            {
                groupKeyName = "B7_group_key";
            }
            else
            {
                groupKeyName = "group_key";
            }

            // Holds the group key of the row just read, whichever tool it belonged to, so each row
            // is compared only with its immediate predecessor.
            string previousGroupKey = string.Empty;

            using (IDataReader reader = database.ExecuteReader(cmd))
            {
                // The predicate reads color_tool_id from the reader each time it is called, so it
                // always matches against the current row even though it is created once and reused
                // for every row.
                Predicate<ColorChipTool> findToolGroup = delegate(ColorChipTool colorChipTool){
                                    return colorChipTool.ColorChipToolID == Convert.ToInt32(reader["color_tool_id"]);};

                while (reader.Read())
                {
                    // A linear search over the tools built so far, so rows for the same tool do
                    // not need to be adjacent to merge into one tool.
                    var colorChipTool = colorChipToolList.Find(findToolGroup);

                    // On the first row for a tool, the tool is created with this row's location as
                    // its first chip, without comparing group keys.
                    if (colorChipTool == null)
                    {
                        var chipList = new List<ColorChipLocation>();
                        chipList.Add(new ColorChipLocation(reader["quality"].ToString(),
                            reader["unique_formula_number"].ToString(), reader["formula_number"].ToString(),
                            reader["alt"].ToString(),
                            reader["binder_type"].ToString(), reader["binder_name"].ToString(),
                            reader["manufacturer"].ToString(),
                            reader["page"].ToString(), reader["chip_number"].ToString(), GetEffectiveDate(reader["effective_date"].ToString())));

                        colorChipToolList.Add(new ColorChipTool(Convert.ToInt32(reader["color_tool_id"]),
                            reader["color_tool_name"].ToString(), reader["require_manufacturer_ind"].ToString() == "Y", chipList));
                    }
                    //Case when the Group key is changing
                    else if (previousGroupKey != reader[groupKeyName].ToString())           
                    {
                        // For an existing tool, a location is added only when the group key
                        // differs from the previous row's. For example, rows (tool 5, key A),
                        // (tool 5, key A), (tool 5, key B) give tool 5 two locations, because the
                        // second row is dropped as a repeat.
                        colorChipTool.ChipLocations.Add(new ColorChipLocation(reader["quality"].ToString(),
                          reader["unique_formula_number"].ToString(), reader["formula_number"].ToString(),
                          reader["alt"].ToString(),
                          reader["binder_type"].ToString(), reader["binder_name"].ToString(),
                          reader["manufacturer"].ToString(),
                          reader["page"].ToString(), reader["chip_number"].ToString(), GetEffectiveDate(reader["effective_date"].ToString())));
                    }

                    // Updated after every row, including skipped ones, so a run of equal keys
                    // keeps only its first row.
                    previousGroupKey = reader[groupKeyName].ToString();

                }
            }

            return colorChipToolList;
        }

#endregion Private helper methods

        /// <summary>
        /// Updates parameters based on the SearchType.
        /// </summary>
        /// <param name="collection">IDictionary of DbParameters.</param>
        /// <param name="parameters">SearchParameters.</param>
        private static void UpdateParametersBySearchType(IDictionary<string, DbParameter> collection, AlternateParameters parameters)
        {
            // Each case casts to the parameter type its search expects; if the cast gives null,
            // the procedure parameters keep their null values and nothing throws.
            switch (parameters.SearchType)
            {
                case SearchType.Vehicle:
                    var vehicleSearchParameters = parameters as VehicleAlternateParameters;
                    if (null != vehicleSearchParameters)
                    {
                        collection["p_vehicle_color_code"].Value = vehicleSearchParameters.ExteriorCode;
                        collection["p_vehicle_color_name"].Value = vehicleSearchParameters.ColorName;
                        collection["p_accent_code"].Value = vehicleSearchParameters.AccentCode;
                        collection["p_division_code"].Value = vehicleSearchParameters.DivisionCode;
                        collection["p_model_code"].Value = vehicleSearchParameters.ModelCode;
                    }
                    break;

                // Remarque searches reuse the vehicle fields and then send the search type as
                // Vehicle, so the procedure never receives the Remarque value.
                case SearchType.Remarque:
                    var remarqueSearchParameters = parameters as VehicleAlternateParameters;
                    if (null != remarqueSearchParameters)
                    {
                        collection["p_vehicle_color_code"].Value = remarqueSearchParameters.ExteriorCode;
                        collection["p_vehicle_color_name"].Value = remarqueSearchParameters.ColorName;
                        collection["p_accent_code"].Value = remarqueSearchParameters.AccentCode;
                        collection["p_division_code"].Value = remarqueSearchParameters.DivisionCode;
                        collection["p_model_code"].Value = remarqueSearchParameters.ModelCode;
                        collection["p_search_type"].Value = SearchType.Vehicle;
                    }
                    break;

                // Fleet searches fill the fleet and supplier fields but leave p_supplier_color
                // null.
                case SearchType.Fleet:
                    var fleetSearchParameters = parameters as FleetAlternateParameters;
                    if (null != fleetSearchParameters)
                    {
                        collection["p_fleet_code"].Value = fleetSearchParameters.FleetCode;
                        collection["p_supplier_code"].Value = fleetSearchParameters.SupplierCode;
                        collection["p_supplier_root"].Value = fleetSearchParameters.SupplierRoot;
                    }

                    break;

                case SearchType.None:
                case SearchType.Special:
                case SearchType.Custom:
                case SearchType.CustomDuplicate:
                case SearchType.CustomStock:
                case SearchType.CustomByNumber:
                    // These search types share the competitor parameter shape: CompetitorNumber
                    // goes to p_supplier_root and ColorName to p_supplier_color, while the vehicle
                    // and fleet fields stay null.
                    var competitorSearchParameters = parameters as CompetitorAlternateParameters;
                    if (null != competitorSearchParameters)
                    {
                        collection["p_supplier_code"].Value = competitorSearchParameters.SupplierCode;
                        collection["p_supplier_root"].Value = competitorSearchParameters.CompetitorNumber;
                        collection["p_supplier_color"].Value = competitorSearchParameters.ColorName;
                    }

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Parses the effective_date column text with the current culture; empty or unparseable
        /// text, such as a null column turned into a string, yields today's local date at midnight
        /// instead of throwing.
        /// </summary>
        private static DateTime GetEffectiveDate(string currentValue)
        {
            DateTime effectiveDate;
            if (!DateTime.TryParse(currentValue, out effectiveDate))
            {
                effectiveDate = DateTime.Now.Date;
            }
            return effectiveDate;
        }

        #region IColorChipSearchDataAccess Members

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through
        /// IColorChipSearchDataAccess; the four string fields of the result are always empty and
        /// only the chip tool list carries data.
        /// </summary>
        ColorChipSearchResults IColorChipSearchDataAccess.GetColorChipSearchResults(AlternateParameters colorChipKey, int applicationId, Guid userId)
        {
            var colorChips = GetColorChipLocations(colorChipKey, applicationId, userId);

            return new ColorChipSearchResults(string.Empty, string.Empty, string.Empty, string.Empty,
                colorChips);
        }


        #endregion
    }
}
