/*
 * Contract for a user's brand quality preferences per application: reads them as a list, and adds
 * or deletes preferences sent together in one string.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IBrandQualityPreferencesDataAccess
    {
        System.Collections.Generic.List<Domain.Preferences.BrandQualityPreferences> GetBrandQualityPreferences(System.Guid userId, int applicationID);
        void DeleteQualityPreferences(string preferenceList, System.Guid userId, int applicationID);
        void AddQualityPreferences(string preferenceList, System.Guid userId, int applicationID);
    }
}
