/*
 * Provides database lookups used around recording a mix: vehicle parts, undercoat/clearcoat
 * headers, painters and user names, refinish-hours settings, VOC preference flags and category
 * lists, and PDS/MSDS file names. Every method creates its own database and stored-procedure
 * command through DatabaseFactory and adds its parameters. It then reads either a result set or
 * output parameters. The culture string given at construction is the only state held by the class.
 * Several public methods are thin wrappers that choose a stored procedure name and pass it to one
 * private helper.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.DataAccess.Common;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;
using MITEVEX.LANNERO.Domain.Formula.Mix;
using MITEVEX.LANNERO.Domain.Formula.Usage;
using MITEVEX.LANNERO.Domain.User;

using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public abstract class RecordMixOnScaleDataAccessBase
    {
        /// <summary>
        /// Set by the derived class constructor; in this class it is used only to build
        /// VehiclePartsDataAccess.
        /// </summary>
        protected string _culture;

        protected RecordMixOnScaleDataAccessBase(string culture)
        {
            _culture = culture;
        }
 

        #region GetVehiclePartList

        /// <summary>
        /// A new VehiclePartsDataAccess is created on every call, using the stored culture.
        /// </summary>
        public List<VehiclePart> GetVehiclePartList()
        {
            return new VehiclePartsDataAccess(_culture).GetVehicleParts();
        }
        #endregion

        /// <summary>
        /// The first row returned becomes the header, built from its brand, product, product_name
        /// and category_code columns. If the procedure returns no rows, the method ends in the
        /// exception below.
        /// </summary>
        public FormulaHeader GetUndercoatClearcoatHeader(int ratioId, int applicationId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Formula.GetUndercoatClearcoatHeader);

            database.AddInParameter(dbCommand, "p_ratio_id", DbType.Int32, ratioId);

            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    var header = new FormulaHeader(reader["brand"].ToString(), reader["product"].ToString(), reader["product_name"].ToString(), reader["category_code"].ToString());

                    return header;
                }

            }

            // Thrown only when the reader yields no row, so callers must catch it; the method
            // never returns null.
            throw new NullReferenceException("Could not locate Undercoat/Clearcoat Header");
        }

        #region Painter Methods
        /// <summary>
        /// Returns every painter row for the account, or an empty list when there are none. user_id
        /// arrives as a byte array and must be exactly 16 bytes for the Guid constructor.
        /// customer_account_employee_id must not be null, or Convert.ToInt32 throws.
        /// </summary>
        public List<Painter> GetPainters(int mixAccountID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Employee.GetPainterAccounts);

            database.AddInParameter(dbCommand, "p_mix_account_id", DbType.Int32, mixAccountID);

            var painterList = new List<Painter>();

            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    var painter = new Painter(
                            reader["mix_account_id"].ToString(),
                            new Guid((byte[])reader["user_id"]),
                            Convert.ToInt32(reader["customer_account_employee_id"]),
                            reader["name"].ToString(),
                           reader["login"].ToString());
                    painterList.Add(painter);
                }
            }

            return painterList;
        }

        public string GetUserName(Guid userId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Employee.GetUserName);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            // The name comes back through this output parameter, not a result set, so
            // ExecuteNonQuery must run before GetParameterValue reads it.
            database.AddOutParameter(dbCommand, "p_user_name", DbType.String, 62);
            
            database.ExecuteNonQuery(dbCommand);

            return database.GetParameterValue(dbCommand, "p_user_name").ToString();
        }
        #endregion

        #region Refinish Hours Settings

        public bool IsRefinishHoursSettingEnabledForCategory(Guid userId, string categoryCode)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Settings.GetRefinishHoursCategoryEnabledFlag);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_category_code", DbType.String, categoryCode);
            database.AddOutParameter(dbCommand, "enabledFlag", DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);

            // Convert.ToBoolean turns any nonzero output into true and 0 into false.
            return Convert.ToBoolean(database.GetParameterValue(dbCommand, "enabledFlag"));
        }

        public decimal GetRefinishHoursCategoryDefaultConversionFactor(string categoryCode)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Settings.GetRefinishHoursCategoryConversionFactor);

            database.AddInParameter(dbCommand, "p_category_code", DbType.String, categoryCode);
            database.AddOutParameter(dbCommand, "conversionFactor", DbType.Decimal, 0);

            database.ExecuteNonQuery(dbCommand);

            return Convert.ToDecimal(database.GetParameterValue(dbCommand, "conversionFactor"));
        }

        /// <summary>
        /// Calls the same stored procedure as GetRefinishHoursCategoryDefaultConversionFactor, but
        /// also sends p_user_id along with the category code.
        /// </summary>
        public decimal GetRefinishHoursCategoryUserAdjustmentFactor(Guid userId, string categoryCode)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Settings.GetRefinishHoursCategoryConversionFactor);

            database.AddInParameter(dbCommand, "p_category_code", DbType.String, categoryCode);
            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            database.AddOutParameter(dbCommand, "conversionFactor", DbType.Decimal, 0);

            database.ExecuteNonQuery(dbCommand);

            return Convert.ToDecimal(database.GetParameterValue(dbCommand, "conversionFactor"));
        }
        #endregion

        #region VOC

        public bool IsVocManagementEnabled(Guid userId, int applicationID)
        {
           return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocManagementPreference, userId, applicationID);
        }

        public bool IsVocProductCategoryEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocProductCategoryPreference, userId, applicationID);
        }

        public bool IsVocVehicleCategoryEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocVehicleCategoryPreference, userId, applicationID);
        }

        public bool IsVocSprayBoothEnabled(Guid userId, int applicationID)
        {
            return CheckIfSpecifiedVocTypeIsEnabled(StoredProcedures.Settings.GetVocSprayBoothPreference, userId, applicationID);
        }

        /// <summary>
        /// Shared by the four Is...Enabled methods, which differ only in the procedure name they
        /// pass. The result is true only when the output's string form is exactly "1"; 0 or any
        /// other value gives false.
        /// </summary>
        private static bool CheckIfSpecifiedVocTypeIsEnabled(string vocTypeStoredProcedureName, Guid userId, int applicationID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(vocTypeStoredProcedureName);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", DbType.Int32, applicationID);
            database.AddOutParameter(dbCommand, "enabled", DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);

            return database.GetParameterValue(dbCommand, "enabled").ToString() == "1";
        }

        public List<VocManagementCategory> GetVocSprayBoothList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetSprayBooth, userId, applicationID);
        }

        public List<VocManagementCategory> GetVocProductCategoryList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetProductCategory, userId, applicationID);
        }

        public List<VocManagementCategory> GetVocVehicleCategoryList(Guid userId, int applicationID)
        {
            return GetVocCategoryList(StoredProcedures.Report.GetVehicleType, userId, applicationID);
        }

        /// <summary>
        /// Shared by the three VOC list methods. Each row becomes a category built from Id, NAME,
        /// is_default and DELETED. Rows are not filtered on DELETED, so deleted entries are
        /// returned as well.
        /// </summary>
        private List<VocManagementCategory> GetVocCategoryList(string vocCategoryStoredProcedureName, Guid userId,int applicationID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(vocCategoryStoredProcedureName);

            database.AddInParameter(dbCommand, "p_user_id", DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_app_id", DbType.Int32, applicationID);

            var vocList = new List<VocManagementCategory>();

            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    vocList.Add(new VocManagementCategory(reader["Id"].ToString(), reader["NAME"].ToString(), Convert.ToBoolean(reader["is_default"]), Convert.ToBoolean(reader["DELETED"])));
                }
            }

            return vocList;
        }
        #endregion 

        #region Refinish Hours

        /// <summary>
        /// Each column is converted from its ToString form. lastusedate must therefore parse as a
        /// date in the current culture, and ismixque and usecount must hold integers. An empty list
        /// means no matching rows.
        /// </summary>
        public List<RefinishHoursForRoNumber> GetRefinishHoursSettingsForRoNumber(string roNumber, int mixQueueId, Guid userId)
        {
            var refinishRoNumberList = new List<RefinishHoursForRoNumber>();

            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Report.GetRefinishHoursForRoNumber);

            database.AddInParameter(dbCommand, "P_RO_NUMBER", DbType.String, roNumber);
            database.AddInParameter(dbCommand, "P_MIX_QUE_ID", DbType.Int32, mixQueueId);
            database.AddInParameter(dbCommand, "P_USER_ID", DbType.Guid, userId);

            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    refinishRoNumberList.Add(new RefinishHoursForRoNumber(reader["ro_number"].ToString(), reader["rh_refinish_hours"].ToString(), Convert.ToDateTime(reader["lastusedate"].ToString()), Convert.ToInt32(reader["ismixque"].ToString()), Convert.ToInt32(reader["usecount"].ToString()), reader["queowner"].ToString()));
                }
            }

            return refinishRoNumberList;
        }
        #endregion

        #region Methods

        /// <summary>
        /// If several rows come back, the last row's pds_file is returned. With no rows, the result
        /// is an empty string.
        /// </summary>
        protected static string GetPdsFileName(string brandId, string qualityId)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Formula.GetPdsFileName);
            database.AddInParameter(dbCommand, "p_brandid", DbType.String, brandId);
            database.AddInParameter(dbCommand, "p_qualityid", DbType.String, qualityId);

            var pdsFileName = "";
            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    pdsFileName = reader["pds_file"].ToString();
                }

                return pdsFileName;
            }
        }

        /// <summary>
        /// Works the same way as GetPdsFileName but reads msds_file: the last row wins, and an
        /// empty string is returned when no row matches.
        /// </summary>
        protected static string GetMsdsFileName(string brandID, string qualityID)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            IDbCommand dbCommand = database.GetStoredProcCommand(StoredProcedures.Formula.GetMsdsFileName);
            database.AddInParameter(dbCommand, "p_brandid", DbType.String, brandID);
            database.AddInParameter(dbCommand, "p_qualityid", DbType.String, qualityID);

            string msdsFileName = "";
            using (IDataReader reader = database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    msdsFileName = reader["msds_file"].ToString();
                }

                return msdsFileName;
            }
        }

        #endregion
    }
}
