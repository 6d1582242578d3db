/*
 * Contract for a user's mix additive preferences per application: reads them as a list, and adds
 * or deletes preferences sent together in one string.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IMixAdditivePreferencesDataAccess
    {
        System.Collections.Generic.List<Domain.Preferences.BrandMixAdditivePreferences> GetMixAdditivePreferences(System.Guid userId, int applicationID);
        void DeleteMixAdditivePreferences(string preferenceList, System.Guid userId, int applicationID);
        void AddMixAdditivePreferences(string preferenceList, System.Guid userId, int applicationID);
    }
}
