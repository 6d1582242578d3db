using MITEVEX.LANNERO.Navigation.Parameters;

namespace MITEVEX.LANNERO.Navigation
{
    /// <summary>
    /// Provides navigation handle for WinForms.
    /// </summary>
    public class WinNavigationHandle : NavigationHandleBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WinNavigationHandle"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public WinNavigationHandle(INavigationParameters parameters) : base(parameters) { }
    }
}
