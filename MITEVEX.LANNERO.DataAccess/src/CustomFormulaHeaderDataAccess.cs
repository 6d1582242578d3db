/*
 * Reads the lookup lists for a custom paint formula header (brands, qualities, application layers,
 * formula prefixes and cost suffixes) through stored procedures, and creates a custom formula
 * either by cloning a standard one or by adding a new one. Each method gets a fresh database from
 * DatabaseFactory, binds its input parameters, runs a reader and turns every row into a domain
 * object or a string. The culture passed to the constructor is sent only with the
 * application-layer query. The cost-suffix query relies on four per-instance "previous" fields,
 * which it resets at the start of each call and updates through SetPreviousValues as it keeps
 * rows, so every call on one instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Application;
using MITEVEX.LANNERO.Domain.Formula;

namespace MITEVEX.LANNERO.DataAccess
{
    public class CustomFormulaHeaderDataAccess : ICustomFormulaHeaderDataAccess
    {
        /// <summary>
        /// These four fields hold the values of the last row kept by GetCostSuffixesForPrefix. They
        /// mean nothing outside that method, which clears them to empty strings before reading.
        /// </summary>
        private string previousQualityID;
        private string previousBrandID;
        private string previousProfitLevelID;
        private string previousProfitCostCode;
        /// <summary>
        /// Set once in the constructor and bound as p_culture, but only by GetApplicationLayers.
        /// </summary>
        private readonly string _culture;

        public CustomFormulaHeaderDataAccess(string currentCulture)
        {
            _culture = currentCulture;
        }

        /// <summary>
        /// Returns one Brand per row, in the order the reader yields them, or an empty list when
        /// the procedure returns no rows.
        /// </summary>
        List<Brand> ICustomFormulaHeaderDataAccess.GetBrands(Guid userId, int applicationID)
        {
            var database = DatabaseFactory.CreateDatabase();
            var brandCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetBrands);
            database.AddInParameter(brandCmd, "p_userId", DbType.Guid, userId);
            database.AddInParameter(brandCmd, "p_appid", DbType.Int32, applicationID);

            var brands = new List<Brand>();

            using (var reader = database.ExecuteReader(brandCmd))
            {
                while (reader.Read())
                {
                    brands.Add(new Brand(reader["brand_id"].ToString(), reader["brand_name"].ToString()));
                }
            }
            return brands;
        }

        /// <summary>
        /// Runs two separate queries: the quality query for the brand and quality names, then the
        /// default color query for the color name. Each out value is an empty string when its query
        /// returns no rows, and when it returns several rows the last row wins.
        /// </summary>
        void ICustomFormulaHeaderDataAccess.GetExistingFormulaHeaderInfo(string brandId, string qualityId, string ufn, Guid userId, int applicationId, out string brandName,
                                out string qualityName, out string colorDescription)
        {
            var colorName = "";
            var qName = "";
            var bName = "";

            var database = DatabaseFactory.CreateDatabase();
            // This is the same procedure GetQualitiesByBrandID calls, but here a specific quality
            // id is bound rather than an empty string.
            var qualityCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetPaintQualities);
            database.AddInParameter(qualityCmd, "p_brandId", DbType.String, brandId);
            database.AddInParameter(qualityCmd, "p_qualityId", DbType.String, qualityId);
            database.AddInParameter(qualityCmd, "p_userId", DbType.Guid, userId);
            database.AddInParameter(qualityCmd, "p_app_id", DbType.Int32, applicationId);

            using (var reader = database.ExecuteReader(qualityCmd))
            {
                while (reader.Read())
                {
                    bName = reader["brand_name"].ToString();
                    qName = reader["quality_name"].ToString();
                }
            }
            {
                // The color name is looked up by ufn alone; brand, quality, user and application
                // are not sent. The ufn string is bound with DbType.Int32.
                var formulaDescriptionCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetDefaultColorName);
                database.AddInParameter(formulaDescriptionCmd, "p_Ufn", DbType.Int32, ufn);

                using (var formulaDescriptionReader = database.ExecuteReader(formulaDescriptionCmd))
                {
                    while (formulaDescriptionReader.Read())
                    {
                        colorName = formulaDescriptionReader["color_name"].ToString();
                    }
                }
                // The out parameters are assigned only after both readers have finished. If either
                // query throws, the exception leaves the method before any of them is set.
                brandName = bName;
                qualityName = qName;
                colorDescription = colorName;
            }
        }

        /// <summary>
        /// Unlike the other lookups, this sends no user or application id; it filters by brand and
        /// quality in the constructor's culture.
        /// </summary>
        List<ApplicationLayer> ICustomFormulaHeaderDataAccess.GetApplicationLayers(string brandID, string qualityID)
        {
            var database = DatabaseFactory.CreateDatabase();
            var applicationLayerCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetApplicationLayers);
            database.AddInParameter(applicationLayerCmd, "p_brandId", DbType.String, brandID);
            database.AddInParameter(applicationLayerCmd, "p_qualityId", DbType.String, qualityID);
            database.AddInParameter(applicationLayerCmd, "p_culture", DbType.String, _culture);

            var applicationLayers = new List<ApplicationLayer>();

            using (var reader = database.ExecuteReader(applicationLayerCmd))
            {
                while (reader.Read())
                {
                    applicationLayers.Add(new ApplicationLayer(reader["application_layer_id"].ToString(), reader["application_layer_name"].ToString()));
                }
            }
            return applicationLayers;
        }

        List<Quality> ICustomFormulaHeaderDataAccess.GetQualitiesByBrandID(string brandId, Guid userId, int applicationId)
        {
            var database = DatabaseFactory.CreateDatabase();
            var qualityCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetPaintQualities);
            database.AddInParameter(qualityCmd, "p_brandId", DbType.String, brandId);
            // An empty string is bound as p_qualityId, where GetExistingFormulaHeaderInfo binds a
            // real quality id to the same procedure. Each row becomes a Quality built from
            // quality_id and quality_name.
            database.AddInParameter(qualityCmd, "p_qualityId", DbType.String, string.Empty);
            database.AddInParameter(qualityCmd, "p_userId", DbType.Guid, userId);
            database.AddInParameter(qualityCmd, "p_app_id", DbType.Int32, applicationId);

            var qualities = new List<Quality>();

            using (var reader = database.ExecuteReader(qualityCmd))
            {
                while (reader.Read())
                {
                    qualities.Add(new Quality(reader["quality_id"].ToString(), reader["quality_name"].ToString()));
                }
            }
            return qualities;
        }

        /// <summary>
        /// Returns the formula_prefix column of each row as a plain string. Rows are kept in reader
        /// order and repeated values are not removed.
        /// </summary>
        List<string> ICustomFormulaHeaderDataAccess.GetPrefixes(string brandID, string qualityID, Guid userId, int applicationID)
        {
            var database = DatabaseFactory.CreateDatabase();
            var costPrefixCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetFormulaPrefixes);

            database.AddInParameter(costPrefixCmd, "p_brandId", DbType.String, brandID);
            database.AddInParameter(costPrefixCmd, "p_qualityId", DbType.String, qualityID);
            database.AddInParameter(costPrefixCmd, "p_userId", DbType.Guid, userId);
            database.AddInParameter(costPrefixCmd, "p_applicationId", DbType.Int32, applicationID);

            var costPrefixes = new List<string>();

            using (var reader = database.ExecuteReader(costPrefixCmd))
            {
                while (reader.Read())
                {
                    costPrefixes.Add(reader["formula_prefix"].ToString());
                }
            }
            return costPrefixes;
        }

        /// <summary>
        /// Returns the suffixes for one prefix, dropping only rows that repeat the row kept just
        /// before them. A value that comes back again after a different row has been kept is added
        /// a second time.
        /// </summary>
        List<CostSuffix> ICustomFormulaHeaderDataAccess.GetCostSuffixesForPrefix(string brandID, string qualityID, string prefixID, Guid userId,
                                                                    int applicationID)
        {
            var database = DatabaseFactory.CreateDatabase();
            var suffixCmd = database.GetStoredProcCommand(StoredProcedures.Formula.GetCostSuffixes);
            database.AddInParameter(suffixCmd, "p_brandId", DbType.String, brandID);
            database.AddInParameter(suffixCmd, "p_qualityId", DbType.String, qualityID);
            database.AddInParameter(suffixCmd, "p_formulaprefix", DbType.String, prefixID);
            database.AddInParameter(suffixCmd, "p_userId", DbType.Guid, userId);
            database.AddInParameter(suffixCmd, "p_applicationId", DbType.Int32, applicationID);

            var suffixes = new List<CostSuffix>();

            // Clearing the fields stops the last row of a previous call from suppressing the first
            // row of this one. Because they start empty, a first row whose four compared columns
            // all read as empty strings (DBNull also gives an empty string through ToString) is
            // skipped.
            previousQualityID = "";
            previousBrandID = "";
            previousProfitLevelID = "";
            previousProfitCostCode = "";
            using (var reader = database.ExecuteReader(suffixCmd))
            {
                while (reader.Read())
                {
                    // A row is kept when any of the four values differs from the kept row. The
                    // previous brand field is compared with brand_code and the previous quality
                    // field with quality_code, which matches how SetPreviousValues stores them. Only
                    // a row that repeats all four values is skipped. For example, after a row with
                    // profit level 1 and cost code A, a row with level 2 and code A is kept.
                    if (!previousBrandID.Equals(reader["brand_code"].ToString()) ||
                         !previousQualityID.Equals(reader["quality_code"].ToString()) ||
                         !previousProfitLevelID.Equals(reader["profit_level_id"].ToString()) ||
                         !previousProfitCostCode.Equals(reader["profit_cost_code"].ToString()))
                    {
                        // product_type is stored in the CostSuffix but is not part of the
                        // comparison. Two neighbouring rows that differ only in product type
                        // therefore yield a single suffix, carrying the first row's product type.
                        suffixes.Add(new CostSuffix(reader["profit_level_id"].ToString(), reader["profit_cost_code"].ToString(), reader["product_type"].ToString()));
                        SetPreviousValues(reader["brand_code"].ToString(), reader["quality_code"].ToString(), reader["profit_level_id"].ToString(),
                                          reader["profit_cost_code"].ToString());
                    }
                }
            }
            return suffixes;
        }

        /// <summary>
        /// Takes brand first and quality second, the same order the caller reads brand_code and
        /// quality_code.
        /// </summary>
        private void SetPreviousValues(string _previousBrandID, string _previousQualityID, string _previousProfitLevelID, string _previousProfitCostCode)
        {
            previousQualityID = _previousQualityID;
            previousBrandID = _previousBrandID;
            previousProfitLevelID = _previousProfitLevelID;
            previousProfitCostCode = _previousProfitCostCode;
        }

        /// <summary>
        /// Copies an existing formula, given by Ufn and AlternateNumber, into a custom one.
        /// whoEnteredUserId is bound as both p_who_entered and p_who_updated. The result is the
        /// first column of the last row read, converted to int, or 0 when no row comes back.
        /// </summary>
        int ICustomFormulaHeaderDataAccess.CloneStandardFormula(FormulaHeader formulaHeader, string unitOfMeasureID,
                  Guid whoEnteredUserId, Guid userId, int applicationId)
        {
            var customUFN = 0;
            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.CustomFormula.CloneStandardFormula);
            database.AddInParameter(cmd, "p_Ufn", DbType.String, formulaHeader.Ufn);
            database.AddInParameter(cmd, "p_alt_no", DbType.String, formulaHeader.AlternateNumber);
            database.AddInParameter(cmd, "p_ql_cd", DbType.String, formulaHeader.QualityID);
            database.AddInParameter(cmd, "p_brd_id", DbType.String, formulaHeader.BrandID);
            database.AddInParameter(cmd, "p_ap_lyr_id", DbType.String, formulaHeader.ApplicationLayerID);
            database.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(cmd, "p_who_entered", DbType.Guid, whoEnteredUserId);
            database.AddInParameter(cmd, "p_who_updated", DbType.Guid, whoEnteredUserId);
            database.AddInParameter(cmd, "p_alt_dsc", DbType.String, formulaHeader.Reason);
            database.AddInParameter(cmd, "p_uom", DbType.String, unitOfMeasureID);
            database.AddInParameter(cmd, "p_sls_no", DbType.String, formulaHeader.SalesNumber);
            database.AddInParameter(cmd, "p_cost_sf", DbType.String, formulaHeader.CostSuffix);
            database.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationId);

            using (var reader = database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    customUFN = Convert.ToInt32(reader[0]);
                }
            }
            return customUFN;
        }

        /// <summary>
        /// This method is public rather than an explicit interface implementation, so it can also
        /// be called through the class type. In place of the ufn and alternate number used by the
        /// clone, it sends product type, color name and cost level. It returns the new number the
        /// same way as CloneStandardFormula, with 0 when there is no row.
        /// </summary>
        public int AddCustomFormula(FormulaHeader formulaHeader, string unitOfMeasurementId, Guid whoEnteredUserId, Guid userId, int applicationId)
        {
            var customUFN = 0;

            var database = DatabaseFactory.CreateDatabase();
            var cmd = database.GetStoredProcCommand(StoredProcedures.CustomFormula.AddCustomFormula);
            database.AddInParameter(cmd, "p_ql_cd", DbType.String, formulaHeader.QualityID);
            database.AddInParameter(cmd, "p_brd_id", DbType.String, formulaHeader.BrandID);
            database.AddInParameter(cmd, "p_prod_type", DbType.String, formulaHeader.ProductType);
            database.AddInParameter(cmd, "p_ap_lyr_id", DbType.String, formulaHeader.ApplicationLayerID);
            database.AddInParameter(cmd, "p_color_name", DbType.String, formulaHeader.ColorDescription);
            database.AddInParameter(cmd, "p_alt_dsc", DbType.String, formulaHeader.Reason);
            database.AddInParameter(cmd, "p_uom", DbType.String, unitOfMeasurementId);
            database.AddInParameter(cmd, "p_sls_no", DbType.String, formulaHeader.SalesNumber);
            database.AddInParameter(cmd, "p_cost_sf", DbType.String, formulaHeader.CostSuffix);
            database.AddInParameter(cmd, "p_cost_level", DbType.String, formulaHeader.CostSuffixID);
            database.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(cmd, "p_who_entered", DbType.Guid, whoEnteredUserId);
            database.AddInParameter(cmd, "p_who_updated", DbType.Guid, whoEnteredUserId);
            database.AddInParameter(cmd, "p_app_id", DbType.Int32, applicationId);

            using (var reader = database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    customUFN = Convert.ToInt32(reader[0]);
                }
            }
            return customUFN;
        }
    }
}
