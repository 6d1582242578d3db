/*
 * Runs stored procedures through the database abstraction to look up a fleet name, a supplier name
 * and lists of quality search results. Both search methods first register every filter parameter
 * with a null value, then call UpdateParameterValuesBySearchType to fill in only the filters for
 * the requested search type. Rows come back through a reader and are mapped column by column into
 * QualitySearchResult objects. The culture given to the constructor is sent as p_culture with
 * every search, but not with the name lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Search;
using MITEVEX.LANNERO.Navigation.Parameters;
using IDataReader = MITEVEX.LANNERO.DataAccess.DataProvider.IDataReader;
using IDbCommand = MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand;

namespace MITEVEX.LANNERO.DataAccess
{
	/// <summary>
	/// Creates a new database object on every call and keeps no connection or command between
	/// calls, so the only per-instance state is the culture.
	/// </summary>
	public class QualitySearchDataAccess : IQualitySearchDataAccess
	{
        /// <summary>
        /// Set once in the constructor and sent unchanged as p_culture by both search methods.
        /// </summary>
        private readonly string _culture;

        public QualitySearchDataAccess(string culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// Looks up one fleet name by code through a single-parameter procedure.
        /// </summary>
        string IQualitySearchDataAccess.GetFleetName(string fleetCode)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            // Stays the empty string when the procedure returns no rows.
            string fleetName = string.Empty;
            string cmdText = StoredProcedures.Search.GetFleetName;
            IDbCommand dbCommand = db.GetStoredProcCommand(cmdText);
            db.AddInParameter(dbCommand, "p_fleetCode", DbType.String, fleetCode);
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                // Each row overwrites the previous value, so with several rows the fleet_name of
                // the last row is returned.
                while (dr.Read())
                {
                    fleetName = dr["fleet_name"].ToString();
                }
            }
            return fleetName;
        }

		/// <summary>
		/// Search that also sends the user id, the application id and the p_is_emp flag, then maps
		/// the rows through the shared private helper.
		/// </summary>
		List<QualitySearchResult> IQualitySearchDataAccess.GetQualitySearchResults(QualitySearchParameter parameters, Guid userId, int applicationId, bool searchAllCustomFormulas)
		{
		    IDatabase db = DatabaseFactory.CreateDatabase();
		    string cmdText = StoredProcedures.Search.GetQualitySearchResults;
		    IDbCommand dbCommand = db.GetStoredProcCommand(cmdText);
            // All filters are registered as null here because UpdateParameterValuesBySearchType
            // only assigns values to parameters it looks up by name in the collection. A filter
            // that doesn't belong to the chosen search type is sent as null.
            db.AddInParameter(dbCommand, "p_brandid", DbType.String, null);
            db.AddInParameter(dbCommand, "p_qualityCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_divisionCode", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_modelCode", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_exteriorCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_accentCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_vehiclePart", DbType.String, null);
            db.AddInParameter(dbCommand, "p_vehicleColorName", DbType.String, null);
            db.AddInParameter(dbCommand, "p_fleetcode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_supplier_code", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_supplier_root", DbType.String, null);
            db.AddInParameter(dbCommand, "p_supplier_color", DbType.String, null);
            // Sent as given, but the package search type is overwritten with the vehicle search
            // type in UpdateParameterValuesBySearchType.
            db.AddInParameter(dbCommand, "p_search_type", DbType.String, parameters.SearchType);
		    db.AddInParameter(dbCommand, "p_appId", DbType.Int32, applicationId);
            db.AddInParameter(dbCommand, "p_userId", DbType.Guid, userId);
            // The searchAllCustomFormulas flag travels to the procedure under the name p_is_emp.
            db.AddInParameter(dbCommand, "p_is_emp", DbType.Boolean, searchAllCustomFormulas);
            db.AddInParameter(dbCommand, "p_culture", DbType.String, _culture);
            // Must run after every AddInParameter above, since it assigns values to parameters
            // that already exist.
            UpdateParameterValuesBySearchType(dbCommand.Parameters, parameters);

			var resultList = new List<QualitySearchResult>();
			// The reader is disposed once the helper has read all rows. With no rows the returned
			// list is empty, never null.
			using (IDataReader dr = db.ExecuteReader(dbCommand))
			{
                GetQualitySearchResults(dr, resultList);
			}
            return resultList;
		}

        /// <summary>
        /// Same parameter set as the method above, minus p_userId and p_is_emp, run against a
        /// different procedure.
        /// </summary>
        List<QualitySearchResult> IQualitySearchDataAccess.GetQualitySearchResultsWithoutPrefs(QualitySearchParameter parameters, int applicationId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            string cmdText = StoredProcedures.Search.GetQualitySearchResultsWithoutPrefs;
            IDbCommand dbCommand = db.GetStoredProcCommand(cmdText);
            db.AddInParameter(dbCommand, "p_brandid", DbType.String, null);
		    db.AddInParameter(dbCommand, "p_qualityCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_divisionCode", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_modelCode", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_exteriorCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_accentCode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_vehiclePart", DbType.String, null);
            db.AddInParameter(dbCommand, "p_vehicleColorName", DbType.String, null);
            db.AddInParameter(dbCommand, "p_fleetcode", DbType.String, null);
            db.AddInParameter(dbCommand, "p_supplier_code", DbType.Int32, null);
            db.AddInParameter(dbCommand, "p_supplier_root", DbType.String, null);
            db.AddInParameter(dbCommand, "p_supplier_color", DbType.String, null);
            db.AddInParameter(dbCommand, "p_search_type", DbType.String, parameters.SearchType);
            db.AddInParameter(dbCommand, "p_appId", DbType.Int32, applicationId);
            db.AddInParameter(dbCommand, "p_culture", DbType.String, _culture);
            UpdateParameterValuesBySearchType(dbCommand.Parameters, parameters);

            var resultList = new List<QualitySearchResult>();
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                   // Maps the same twelve columns as the private helper, in the same order.
                   // hasCustom is true only when its text is exactly "1", so "0", "True" or the
                   // empty text of a database null all give false.
                   var qualitySearchResult = new QualitySearchResult(dr["vehicle_begin_year_used"].ToString(),
                        dr["vehicle_end_year_used"].ToString(),
                        dr["formula_number"].ToString(),
                        dr["gnc_nm"].ToString(),
                        dr["ql_cd"].ToString(),
                        dr["sls_no"].ToString(),
                        dr["dsc"].ToString(),
                        dr["brd_id"].ToString(),
                        dr["app_cd"].ToString(),
                        dr["app_desc"].ToString(),
                        dr["hasCustom"].ToString().Equals("1"),
                        dr["formula_prefix"].ToString());
                    resultList.Add(qualitySearchResult);
                }
            }
            return resultList;
        }

	    /// <summary>
        /// The update parameter values by search type.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="parameters">The parameters.</param>
	    private static void UpdateParameterValuesBySearchType(IDictionary<string, DbParameter> collection, QualitySearchParameter parameters)
        {
            // Fills the null filters registered by the callers according to SearchType. If the
            // parameter object is not the subclass a case expects, that case sets nothing and
            // every filter stays null, while the search type is still sent.
            switch (parameters.SearchType)
            {
                case LANNERO.Common.Constants.SearchType.VehicleQualitySearch:
                    // Sets the division, model, exterior, accent, part and colour-name filters.
                    // Fleet and supplier filters stay null.
                    if (parameters is VehicleQualitySearchParameters vqsParameters)
                    {
                        collection["p_divisionCode"].Value = vqsParameters.DivisionCode;
                        collection["p_modelCode"].Value = vqsParameters.ModelCode;
                        collection["p_exteriorCode"].Value = vqsParameters.ExteriorCode;
                        collection["p_accentCode"].Value = vqsParameters.AccentCode;
                        collection["p_vehiclePart"].Value = vqsParameters.VehiclePartID;
                        collection["p_vehicleColorName"].Value = vqsParameters.ColorName;
                    }
                    break;

                // Sets the same six filters as the vehicle case, then replaces p_search_type, so
                // the procedure receives the vehicle search type rather than the package type.
                case LANNERO.Common.Constants.SearchType.CreateVehicleQualityFormulaFromPackage:
                    if (parameters is VehicleQualitySearchParameters)
                    {
                        VehicleQualitySearchParameters vqsParam = (VehicleQualitySearchParameters) parameters;
                        collection["p_divisionCode"].Value = vqsParam.DivisionCode;
                        collection["p_modelCode"].Value = vqsParam.ModelCode;
                        collection["p_exteriorCode"].Value = vqsParam.ExteriorCode;
                        collection["p_accentCode"].Value = vqsParam.AccentCode;
                        collection["p_vehiclePart"].Value = vqsParam.VehiclePartID;
                        collection["p_vehicleColorName"].Value = vqsParam.ColorName;

                        // this is to ensure that we search by the search type vehicle quality when this search is the.
                        // result of a search for create vehicle quality formula from package.
                        collection["p_search_type"].Value = LANNERO.Common.Constants.SearchType.VehicleQualitySearch;
                    }
                    break;

                // Fleet searches put ColorName into p_supplier_color, not p_vehicleColorName, and
                // leave the vehicle filters null.
                case LANNERO.Common.Constants.SearchType.FleetQualitySearch:
                    if (parameters is FleetQualitySearchParameters fqsParam)
                    {
                        collection["p_fleetcode"].Value = fqsParam.FleetCode;
                        collection["p_supplier_code"].Value = fqsParam.SupplierCode;
                        collection["p_supplier_root"].Value = fqsParam.SupplierRoot;
                        collection["p_supplier_color"].Value = fqsParam.ColorName;
                    }
                    break;

                // Undefined falls through to the competitor case, so an undefined search with
                // competitor parameters is filtered like a competitor search.
                case LANNERO.Common.Constants.SearchType.Undefined:
                case LANNERO.Common.Constants.SearchType.CompetitorQualitySearch:
                    if (parameters is CompetitorQualitySearchParameters cqsParam)
                    {
                        collection["p_supplier_code"].Value = cqsParam.SupplierCode;
                        // CompetitorNumber is sent in the p_supplier_root slot, so competitor and
                        // fleet searches share the three supplier parameters.
                        collection["p_supplier_root"].Value = cqsParam.CompetitorNumber;
                        collection["p_supplier_color"].Value = cqsParam.ColorName;
                    }
                    break;

                // Any other search type leaves every filter null, and only search type,
                // application, culture and, where registered, user values reach the procedure.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same last-row pattern as GetFleetName, reading competitor_name and returning the empty
        /// string when no row comes back.
        /// </summary>
        string IQualitySearchDataAccess.GetSupplierName(string supplierCode)
        {
            string competitorName = string.Empty;
            IDatabase db = DatabaseFactory.CreateDatabase();
            string cmdText = StoredProcedures.Search.GetSupplierName;
            IDbCommand dbCommand = db.GetStoredProcCommand(cmdText);
            db.AddInParameter(dbCommand, "p_supplierCode", DbType.String, supplierCode);
            using (IDataReader dr = db.ExecuteReader(dbCommand))
            {
                while (dr.Read())
                {
                    competitorName = dr["competitor_name"].ToString();
                }
            }
            return competitorName;
        }

        /// <summary>
        /// The get quality search results.
        /// </summary>
        /// <param name="reader">
        /// The reader.
        /// </param>
        /// <param name="results">
        /// The results.
        /// </param>
        private static void GetQualitySearchResults(IDataReader reader, List<QualitySearchResult> results)
        {
            // Reads from the reader's current position to the end and appends to the caller's list
            // without clearing it. The caller owns the reader and disposes it.
            while (reader.Read())
            {
                var qualitySearchResult = new QualitySearchResult(
                    reader["vehicle_begin_year_used"].ToString(),
                    reader["vehicle_end_year_used"].ToString(),
                    reader["formula_number"].ToString(),
                    reader["gnc_nm"].ToString(),
                    reader["ql_cd"].ToString(),
                    reader["sls_no"].ToString(),
                    reader["dsc"].ToString(),
                    reader["brd_id"].ToString(),
                    reader["app_cd"].ToString(),
                    reader["app_desc"].ToString(), 
                    reader["hasCustom"].ToString().Equals("1"), 
                    reader["formula_prefix"].ToString()) ;
                // Rows are added in the order the procedure returns them, since the list is never
                // sorted here.
                results.Add(qualitySearchResult);
            }
        }

	}
}
