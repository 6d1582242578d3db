namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Marks a navigation target.
    /// </summary>
    public interface INavigationDestination
    {
    }
}
