using System.Globalization;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    /// <summary>
    /// What the presenter shows and reads. Members may be called from worker threads (saving,
    /// unposted results, scale display events), so an implementation marshals to its UI thread.
    /// </summary>
    public interface IScaleManagerView
    {
        /// <summary>
        /// Each value set is shown as a new line below the text already shown.
        /// </summary>
        string Message { set; }
        void ClearMessageText();
        int MixAccountId { get; }
        int ApplicationId { get; }
        bool ShowEnvironmentalInfo { get; }
        CultureInfo Culture { get; }
        bool ShowLogFiles { set; }
        bool ShowInvalidMixResultsMenuItem { set; }
        bool ShowUnPostedMixResultsMenuItem { set; }
        void SetScaleUiController(GenericScaleUiController scaleUiController);
        void CanCloseFromStateMachine(bool canClose);
        void FireRefreshScaleQueueEvent();
        void Close();
    }
}
