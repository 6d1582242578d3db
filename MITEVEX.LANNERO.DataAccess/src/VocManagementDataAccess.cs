/*
 * Stores VOC management settings through stored procedures. It covers an on/off flag for VOC
 * management as a whole and one for each of three category kinds: product category, spray booth
 * and vehicle category. It also handles the named items of each kind, which can be listed,
 * inserted, updated, deleted and made default. Each interface method only picks a procedure name
 * from StoredProcedures.Settings and hands it to one of six worker methods. The workers all create
 * their own database object and command, bind user id and application id, execute, then read an
 * output value or result rows; nothing is kept between calls.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    /// <summary>
    /// Every interface member is implemented explicitly, so callers reach them only through an
    /// IVocManagementDataAccess reference, not through a VocManagementDataAccess variable.
    /// </summary>
    public class VocManagementDataAccess : IVocManagementDataAccess
    {
        #region IVocManagementDataAccess Members

        /// <summary>
        /// The four preference getters differ only in the procedure name they pass to
        /// SelectVocPreferenceEnabled.
        /// </summary>
        bool IVocManagementDataAccess.GetVocManagementPreference(System.Guid userId, int applicationID)
        {
            return SelectVocPreferenceEnabled(StoredProcedures.Settings.GetVocManagementPreference, userId, applicationID);
        }

        bool IVocManagementDataAccess.GetVocProductCategoryPreference(System.Guid userId, int applicationID)
        {
            return SelectVocPreferenceEnabled(StoredProcedures.Settings.GetVocProductCategoryPreference, userId, applicationID);
        }

        bool IVocManagementDataAccess.GetVocSprayBoothPreference(System.Guid userId, int applicationID)
        {
            return SelectVocPreferenceEnabled(StoredProcedures.Settings.GetVocSprayBoothPreference, userId, applicationID);
        }

        bool IVocManagementDataAccess.GetVocVehicleCategoryPreference(System.Guid userId, int applicationID)
        {
            return SelectVocPreferenceEnabled(StoredProcedures.Settings.GetVocVehicleCategoryPreference, userId, applicationID);
        }

        /// <summary>
        /// The three list getters share SelectVocCategoryList, so every list procedure must return
        /// Id, NAME and is_default columns.
        /// </summary>
        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo.VocManagementCategory> IVocManagementDataAccess.GetVocProductCategoryList(System.Guid userId, int applicationID)
        {
            return SelectVocCategoryList(StoredProcedures.Settings.GetVocProductCategoryList, userId, applicationID);
        }

        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo.VocManagementCategory> IVocManagementDataAccess.GetVocSprayBoothList(System.Guid userId, int applicationID)
        {
            return SelectVocCategoryList(StoredProcedures.Settings.GetVocSprayBoothList, userId, applicationID);
        }

        System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo.VocManagementCategory> IVocManagementDataAccess.GetVocVehicleCategoryList(System.Guid userId, int applicationID)
        {
            return SelectVocCategoryList(StoredProcedures.Settings.GetVocVehicleCategoryList, userId, applicationID);
        }

        /// <summary>
        /// Insert, delete and update methods return the count that the procedure writes to its
        /// output parameter, not one measured here.
        /// </summary>
        int IVocManagementDataAccess.InsertVocProductCategory(System.Guid userId, int applicationID, string name)
        {
            return InsertVocCategoryItem(StoredProcedures.Settings.InsertVocProductCategory, userId, applicationID, name);
        }

        int IVocManagementDataAccess.InsertVocSprayBooth(System.Guid userId, int applicationID, string name)
        {
            return InsertVocCategoryItem(StoredProcedures.Settings.InsertVocSprayBooth, userId, applicationID, name);
        }

        int IVocManagementDataAccess.InsertVocVehicleCategory(System.Guid userId, int applicationID, string name)
        {
            return InsertVocCategoryItem(StoredProcedures.Settings.InsertVocVehicleCategory, userId, applicationID, name);
        }

        /// <summary>
        /// Delete and make-default take the item id as a string, matching the string Id the list
        /// getters put into each VocManagementCategory, while the Update methods for items take an
        /// int id.
        /// </summary>
        int IVocManagementDataAccess.DeleteVocProductCategory(System.Guid userId, int applicationID, string itemID)
        {
            return DeleteVocCategoryItem(StoredProcedures.Settings.DeleteVocProductCategory, userId, applicationID, itemID);
        }

        int IVocManagementDataAccess.DeleteVocSprayBooth(System.Guid userId, int applicationID, string itemID)
        {
            return DeleteVocCategoryItem(StoredProcedures.Settings.DeleteVocSprayBooth, userId, applicationID, itemID);
        }

        int IVocManagementDataAccess.DeleteVocVehicleCategory(System.Guid userId, int applicationID, string itemID)
        {
            return DeleteVocCategoryItem(StoredProcedures.Settings.DeleteVocVehicleCategory, userId, applicationID, itemID);
        }

        /// <summary>
        /// The bool flag is sent as 1 or 0, the same encoding SelectVocPreferenceEnabled reads
        /// back.
        /// </summary>
        int IVocManagementDataAccess.UpdateVocManagementPreference(System.Guid userId, int applicationID, bool enabled)
        {
            return UpdateVocPreferenceEnabled(StoredProcedures.Settings.UpdateVocManagementPreference, userId, applicationID, enabled);
        }

        int IVocManagementDataAccess.UpdateVocProductCategoryPreference(System.Guid userId, int applicationID, bool enabled)
        {
            return UpdateVocPreferenceEnabled(StoredProcedures.Settings.UpdateVocProductCategoryPreference, userId, applicationID, enabled);
        }

        int IVocManagementDataAccess.UpdateVocSprayBoothPreference(System.Guid userId, int applicationID, bool enabled)
        {
            return UpdateVocPreferenceEnabled(StoredProcedures.Settings.UpdateVocSprayBoothPreference, userId, applicationID, enabled);
        }

        int IVocManagementDataAccess.UpdateVocVehicleCategoryPreference(System.Guid userId, int applicationID, bool enabled)
        {
            return UpdateVocPreferenceEnabled(StoredProcedures.Settings.UpdateVocVehicleCategoryPreference, userId, applicationID, enabled);
        }

        int IVocManagementDataAccess.UpdateVocProductCategory(System.Guid userId, int applicationID, int id, string name)
        {
            return UpdateVocCategoryItem(StoredProcedures.Settings.UpdateVocProductCategory, userId, applicationID, id, name);
        }

        int IVocManagementDataAccess.UpdateVocSprayBooth(System.Guid userId, int applicationID, int id, string name)
        {
            return UpdateVocCategoryItem(StoredProcedures.Settings.UpdateVocSprayBooth, userId, applicationID, id, name);
        }

        int IVocManagementDataAccess.UpdateVocVehicleCategory(System.Guid userId, int applicationID, int id, string name)
        {
            return UpdateVocCategoryItem(StoredProcedures.Settings.UpdateVocVehicleCategory, userId, applicationID, id, name);
        }

        void IVocManagementDataAccess.MakeDefaultVocProductCategory(System.Guid userId, int applicationID, string itemID)
        {
            UpdateVocCategoryDefault(StoredProcedures.Settings.MakeDefaultVocProductCategory, userId, applicationID, itemID);
        }

        void IVocManagementDataAccess.MakeDefaultVocSprayBooth(System.Guid userId, int applicationID, string itemID)
        {
            UpdateVocCategoryDefault(StoredProcedures.Settings.MakeDefaultVocSprayBooth, userId, applicationID, itemID);
        }

        void IVocManagementDataAccess.MakeDefaultVocVehicleCategory(System.Guid userId, int applicationID, string itemID)
        {
            UpdateVocCategoryDefault(StoredProcedures.Settings.MakeDefaultVocVehicleCategory, userId, applicationID, itemID);
        }

        #endregion

        #region Worker Methods

        /// <summary>
        /// Reads one on/off flag. It binds p_user_id and p_applicationid, declares an Int32 output
        /// named enabled, runs the procedure and compares the output's text to "1". So an output of
        /// 1 gives true, while 0, any other number such as 2, or a value whose text is empty gives
        /// false.
        /// </summary>
        private static bool SelectVocPreferenceEnabled(string dbCall, System.Guid userId, int applicationID)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddOutParameter(dbCommand, "enabled", System.Data.DbType.Int32, 0);

            // The output is read only after ExecuteNonQuery, since an output parameter carries the
            // procedure's value only once the command has run.
            database.ExecuteNonQuery(dbCommand);
            return database.GetParameterValue(dbCommand, "enabled").ToString() == "1";
        }

        /// <summary>
        /// Builds one VocManagementCategory per returned row, in reader order, from the Id and NAME
        /// columns as text and is_default converted to bool. With no rows it returns an empty list,
        /// not null. Unlike the other workers it is an instance method, though it uses no instance
        /// state.
        /// </summary>
        private System.Collections.Generic.List<MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo.VocManagementCategory> SelectVocCategoryList(string dbCall, System.Guid userId, int applicationID)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);

            System.Collections.Generic.List<Domain.Formula.EnvironmentalInfo.VocManagementCategory> resultList = new System.Collections.Generic.List<Domain.Formula.EnvironmentalInfo.VocManagementCategory>();
            // The using block disposes the reader both when the loop ends and when a row
            // conversion throws.
            using (DataProvider.IDataReader dataReader = database.ExecuteReader(dbCommand))
            {
                while (dataReader.Read())
                {
                    // Convert.ToBoolean maps a numeric or bit value to false for 0 and true for
                    // any other number, and accepts the text True or False; a DBNull in is_default
                    // makes it throw InvalidCastException.
                    resultList.Add(new Domain.Formula.EnvironmentalInfo.VocManagementCategory(
                        dataReader["Id"].ToString(),
                        dataReader["NAME"].ToString(),
                        System.Convert.ToBoolean(dataReader["is_default"])));
                }
            }

            return resultList;
        }

        /// <summary>
        /// Binds p_name alongside the user and application ids and returns the procedure's
        /// rows_inserted output converted to int.
        /// </summary>
        private static int InsertVocCategoryItem(string dbCall, System.Guid userId, int applicationID, string name)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddInParameter(dbCommand, "p_name", System.Data.DbType.String, name);
            database.AddOutParameter(dbCommand, "rows_inserted", System.Data.DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);
            return System.Convert.ToInt32(database.GetParameterValue(dbCommand, "rows_inserted"));
        }

        /// <summary>
        /// The string itemID is bound as DbType.Int32, so it should hold an integer's text such as
        /// "42". The procedure's rows_deleted output is returned as an int.
        /// </summary>
        private static int DeleteVocCategoryItem(string dbCall, System.Guid userId, int applicationID, string itemID)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddInParameter(dbCommand, "p_id", System.Data.DbType.Int32, itemID);
            database.AddOutParameter(dbCommand, "rows_deleted", System.Data.DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);
            return System.Convert.ToInt32(database.GetParameterValue(dbCommand, "rows_deleted"));
        }

        /// <summary>
        /// Maps enabled to 1 or 0 before binding, so true is stored as 1 and reads back as true
        /// through SelectVocPreferenceEnabled. Returns the rows_updated output.
        /// </summary>
        private static int UpdateVocPreferenceEnabled(string dbCall, System.Guid userId, int applicationID, bool enabled)
        {
            int isEnabled = enabled ? 1 : 0;

            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddInParameter(dbCommand, "p_enabled", System.Data.DbType.Int32, isEnabled);
            database.AddOutParameter(dbCommand, "rows_updated", System.Data.DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);
            return System.Convert.ToInt32(database.GetParameterValue(dbCommand, "rows_updated"));
        }

        /// <summary>
        /// Sends the int id and the name together with the user and application ids, and returns
        /// the procedure's rows_updated output as an int.
        /// </summary>
        private static int UpdateVocCategoryItem(string dbCall, System.Guid userId, int applicationID, int id, string name)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddInParameter(dbCommand, "p_id", System.Data.DbType.Int32, id);
            database.AddInParameter(dbCommand, "p_name", System.Data.DbType.String, name);
            database.AddOutParameter(dbCommand, "rows_updated", System.Data.DbType.Int32, 0);

            database.ExecuteNonQuery(dbCommand);
            return System.Convert.ToInt32(database.GetParameterValue(dbCommand, "rows_updated"));
        }

        /// <summary>
        /// Binds the same parameters as DeleteVocCategoryItem but declares no output parameter and
        /// returns nothing. Callers therefore get no count of affected rows back from the
        /// make-default methods.
        /// </summary>
        private static void UpdateVocCategoryDefault(string dbCall, System.Guid userId, int applicationID, string itemID)
        {
            DataProvider.IDatabase database = DataProvider.DatabaseFactory.CreateDatabase();
            DataProvider.IDbCommand dbCommand = database.GetStoredProcCommand(dbCall);

            database.AddInParameter(dbCommand, "p_user_id", System.Data.DbType.Guid, userId);
            database.AddInParameter(dbCommand, "p_applicationid", System.Data.DbType.Int32, applicationID);
            database.AddInParameter(dbCommand, "p_id", System.Data.DbType.Int32, itemID);

            database.ExecuteNonQuery(dbCommand);
        }

        #endregion
    }
}
