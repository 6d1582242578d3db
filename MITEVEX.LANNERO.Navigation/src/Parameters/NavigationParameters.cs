namespace MITEVEX.LANNERO.Navigation.Parameters
{
    /// <summary>
    /// Empty implementation simply for the sake of initialization of NavigationParameters property in all Views.
    /// </summary>
    public sealed class NavigationParameters : NavigationParametersBase
    {
        /// <summary>
        /// Gets a new empty instance of the class.
        /// </summary>
        public static NavigationParameters Empty => new NavigationParameters();
    }
}
