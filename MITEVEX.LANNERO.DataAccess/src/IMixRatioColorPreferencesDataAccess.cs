/*
 * Contract for a user's color mix ratio preferences: get, add, delete and update.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixRatioColorPreferencesDataAccess
    {
        System.Collections.Generic.List<Domain.Preferences.MixRatioColorPreferences> GetMixRatioColorPreferences(System.Guid userId, int applicationID);
        /// <summary>
        /// Delete and update take no application id, and update passes its default flag as an int.
        /// </summary>
        void DeleteMixRatioPreferences(string preferenceList, System.Guid userId);
        void AddMixRatioPreferences(string preferenceList, System.Guid userId, int applicationID);
        void UpdateMixRatioPreferences(string preferenceList, System.Guid userId, int isDefault);
    }
}
