/*
 * Declares VOC management settings per user and application. There is a general on/off preference
 * and three category kinds: product category, spray booth and vehicle category. Each kind has its
 * own enable flag, list, insert, update, delete and make-default operation. Flags are read as bool
 * and written through the Update...Preference methods, which return an int.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Domain.Formula.EnvironmentalInfo;

namespace MITEVEX.LANNERO.DataAccess
{
    public interface IVocManagementDataAccess
    {
        bool GetVocManagementPreference(Guid userId, int applicationID);
        bool GetVocProductCategoryPreference(Guid userId, int applicationID);
        bool GetVocSprayBoothPreference(Guid userId, int applicationID);
        bool GetVocVehicleCategoryPreference(Guid userId, int applicationID);      
        List<VocManagementCategory> GetVocProductCategoryList(Guid userId, int applicationID);
        List<VocManagementCategory> GetVocSprayBoothList(Guid userId, int applicationID);
        List<VocManagementCategory> GetVocVehicleCategoryList(Guid userId, int applicationID);
        /// <summary>
        /// Inserts take only a name and return an int.
        /// </summary>
        int InsertVocProductCategory(Guid userId, int applicationID, string name);
        int InsertVocSprayBooth(Guid userId, int applicationID, string name);
        int InsertVocVehicleCategory(Guid userId, int applicationID, string name);
        /// <summary>
        /// Deletes identify an item by a string itemID, while updates use an int id.
        /// </summary>
        int DeleteVocProductCategory(Guid userId, int applicationID, string itemID);
        int DeleteVocSprayBooth(Guid userId, int applicationID, string itemID);
        int DeleteVocVehicleCategory(Guid userId, int applicationID, string itemID);
        int UpdateVocManagementPreference(Guid userId, int applicationID, bool enabled);
        int UpdateVocProductCategoryPreference(Guid userId, int applicationID, bool enabled);
        int UpdateVocSprayBoothPreference(Guid userId, int applicationID, bool enabled);
        int UpdateVocVehicleCategoryPreference(Guid userId, int applicationID, bool enabled);
        int UpdateVocProductCategory(Guid userId, int applicationID, int id, string name);
        int UpdateVocSprayBooth(Guid userId, int applicationID, int id, string name);
        int UpdateVocVehicleCategory(Guid userId, int applicationID, int id, string name);

        /// <summary>
        /// Make-default methods return nothing, unlike the insert, update and delete methods, and
        /// they take the same string itemID as deletes.
        /// </summary>
        void MakeDefaultVocProductCategory(Guid userId, int applicationID, string itemID);
        void MakeDefaultVocSprayBooth(Guid userId, int applicationID, string itemID);
        void MakeDefaultVocVehicleCategory(Guid userId, int applicationID, string itemID);
    }
}
