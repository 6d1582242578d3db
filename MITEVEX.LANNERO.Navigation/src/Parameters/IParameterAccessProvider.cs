/*
 * Declares generic retrieval of NavigationParametersBase-derived parameters; an overload adds a
 * boolean removeFromSession flag.
 */
namespace MITEVEX.LANNERO.Navigation.Parameters
{
    public interface IParameterAccessProvider
    {
        T GetNavigationParameters<T>() where T : NavigationParametersBase;

        T GetNavigationParameters<T>(bool removeFromSession) where T : NavigationParametersBase;
    }
}
