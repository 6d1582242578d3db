/*
 * Contract for resetting the admin password, storing a license key and reading application
 * settings.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IActivationDataAccess
    {
        void ResetAdminPassword(System.Guid userId, string password);
        void UpdateLicenseKey(string licenseKey);
        Domain.Application.ApplicationSettings GetApplicationSettings();
    }
}
