/*
 * Declares NavigationDestination, which implements INavigationDestination without adding any
 * members of its own.
 */
namespace MITEVEX.LANNERO.Navigation
{
    public class NavigationDestination : INavigationDestination
    {
    }
}
