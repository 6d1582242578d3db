/*
 * Contract that returns color chip search results for an alternate-parameters key, an application
 * and a user.
 */
namespace MITEVEX.LANNERO.DataAccess
{
    public interface IColorChipSearchDataAccess
    {
        Domain.Search.ColorChipSearchResults GetColorChipSearchResults(MITEVEX.LANNERO.Navigation.Parameters.AlternateParameters colorChipKey, int applicationId, System.Guid userId);
    }
}
