using System.Collections.Generic;
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Preferences;
using System;
using System.Transactions;
using DbType = System.Data.DbType;

namespace MITEVEX.LANNERO.DataAccess
{
    public class RefinishHoursSettingsDataAccess: IRefinishHoursSettingsDataAccess
    {
        private string _culture;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="currentCulture">The current culture for the data access</param>
        public RefinishHoursSettingsDataAccess(string currentCulture)
        {
            _culture = currentCulture;
        }

        /// <summary>
        /// gets the settings for refinish hours
        /// </summary>
        /// <param name="userId">The userId for the employee who is logged in</param>
        /// <returns>A list of refinish hours objects</returns>
        List<RefinishHoursSettings> IRefinishHoursSettingsDataAccess.GetRefinishHourSettings(Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetRefinishHoursSettings);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_culture", DbType.String, _culture);

            var settings = new List<RefinishHoursSettings>();

            using (IDataReader dataReader = db.ExecuteReader(cmd))
            {
                while (dataReader.Read())
                {
                    settings.Add(new RefinishHoursSettings(dataReader["product_category_code"].ToString(),
                        dataReader["product_category_name"].ToString(), Convert.ToBoolean(dataReader["refinish_hours_required"]),
                        Convert.ToDouble(dataReader["ouncesperrefinishhour"])));
                }
            }
            return settings;
        }

        /// <summary>
        /// Deletes the existing settings and replaces them with new settings
        /// </summary>
        /// <param name="settings">The settings to save</param>
        /// <param name="userId">The userId for the employee that is logged in</param>
        /// <returns>The number of records that were saved</returns>
        int IRefinishHoursSettingsDataAccess.SaveSettings(List<RefinishHoursSettings> settings, Guid userId)
        {
            int count = 0;
            using (TransactionScope objScope = new TransactionScope())
            {
                try
                {
                    using (TransactionScope objScopeCompleted = new TransactionScope(TransactionScopeOption.Required))
                    {
                        DeleteExistingSettings(userId);

                        foreach (var setting in settings)
                        {
                            SaveRefinishHourSetting(userId, setting);
                            ++count;
                        }

                        objScopeCompleted.Complete();
                    }
                    objScope.Complete();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return count;
        }

        /// <summary>
        /// Saves a single record
        /// </summary>
        /// <param name="userId">The employees user id</param>
        /// <param name="setting">The refinish hours setting</param>
        static void SaveRefinishHourSetting(Guid userId, RefinishHoursSettings setting)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.InsertRefinishHourSetting);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_category_code", DbType.String, setting.CategoryCode);
            db.AddInParameter(cmd, "p_required", DbType.Boolean, setting.Required);
            db.AddInParameter(cmd, "p_adjustment", DbType.Decimal, setting.OuncesPerRefinishHour);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Deletes all settings for a customer
        /// </summary>
        /// <param name="userId">The userId for the employee logged in</param>
        static void DeleteExistingSettings(Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.DeleteExistingRefinishHourPreferences);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Checks to see if a setting has been enabled or is disabled
        /// </summary>
        /// <param name="userId">This is the userId for the employee that is logged in</param>
        /// <returns>A boolean indicating if the refinish hour settings have been enabled.</returns>
        bool IRefinishHoursSettingsDataAccess.IsSettingEnabled(Guid userId)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.GetRefinishHoursSettingsEnabledFlag);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddOutParameter(cmd, "enabledFlag", DbType.Int32, 0);
            db.ExecuteNonQuery(cmd);
            return Convert.ToBoolean(db.GetParameterValue(cmd, "enabledFlag"));
        }

        /// <summary>
        /// Updates the enabled setting for the refinish hours settings
        /// </summary>
        /// <param name="userId">The userId for the employee that is logged in</param>
        /// <param name="enabled">A boolean flag to indicate if the settings have been enabled or not</param>
        void IRefinishHoursSettingsDataAccess.UpdateEnabledSetting(Guid userId, bool enabled)
        {
            IDatabase db = DatabaseFactory.CreateDatabase();
            IDbCommand cmd = db.GetStoredProcCommand(StoredProcedures.Settings.UpdateRefinishHoursEnabledFlag);
            db.AddInParameter(cmd, "p_user_id", DbType.Guid, userId);
            db.AddInParameter(cmd, "p_enabledFlag", DbType.Boolean, enabled);
            db.ExecuteNonQuery(cmd);
        }
    }
}
