/*
 * Contract for checking user credentials, loading per-user settings, saving application settings,
 * and reading painter names and admin details.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IAuthenticationDataAccess
    {
        /// <summary>
        /// Returns whether the credentials are valid, and passes the matched user's id and login
        /// type back through out parameters.
        /// </summary>
        bool ValidateUser(Domain.User.UserCredentials credentials, out System.Guid userId, out string loginType);
        Domain.User.UserSettings GetUserSettings(System.Guid userId, int appId, string defaultUnitForGeneralPreferences, string defaultContainerForGeneralPreferences);
        void UpdateApplicationSettings(Domain.Application.ApplicationSettings applicationSettings);
        System.Collections.Generic.List<string> GetPainters(int accountID);
        string GetAdminLogin();
        Domain.User.AdminInfo GetAdminInfo(System.Guid userId);

    }
}
