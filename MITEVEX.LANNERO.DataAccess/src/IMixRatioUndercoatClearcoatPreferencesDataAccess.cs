/*
 * Contract for a user's undercoat and clearcoat mix ratio preferences: get, add, delete and
 * update.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixRatioUndercoatClearcoatPreferencesDataAccess
    {
        System.Collections.Generic.List<Domain.Preferences.MixRatioUndercoatClearcoatPreferences> GetUndercoatClearcoatMixRatioPreferences(System.Guid userId, int applicationID);
        /// <summary>
        /// As in the color variant, delete and update take no application id, and update passes its
        /// default flag as an int.
        /// </summary>
        void DeleteMixRatioPreferences(string preferenceList, System.Guid userId);
        void AddMixRatioPreferences(string preferenceList, System.Guid userId, int applicationID);
        void UpdateMixRatioPreferences(string preferenceList, System.Guid userId, int isDefault);
    }
}
