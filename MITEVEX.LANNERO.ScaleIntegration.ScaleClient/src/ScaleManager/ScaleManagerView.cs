using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{
    /// <summary>
    /// The scale control view: the messages of the presenter, a copy of what the scale displays,
    /// the End Job button and menu items that open the log and mix result folders. The presenter
    /// calls it from worker threads too, so every change goes through the UI thread.
    /// </summary>
    public partial class ScaleManagerView : UserControl, IScaleManagerView
    {
        private readonly ScaleManagerPresenter _presenter;
        private readonly CultureInfo _culture;
        private int _mixAccountId;
        private int _applicationId;
        private bool _showEnvironmentalInfo;
        private bool _canClose;

        public ScaleManagerView()
        {
            InitializeComponent();
            _culture = CultureInfo.CurrentUICulture;
            _presenter = new ScaleManagerPresenter(this);
        }

        public event EventHandler RefreshScaleQueue;

        /// <summary>
        /// Asked when the window is closing: closing is allowed once the presenter has closed the
        /// view, or when the state machine allows it.
        /// </summary>
        public bool CanClose
        {
            get
            {
                if (!_canClose)
                {
                    _presenter.CheckWithStateMachineForClose();
                }
                return _canClose;
            }
        }

        public void InitializeView(int mixAccountId, int applicationId, bool showEnvironmentalInfo)
        {
            _mixAccountId = mixAccountId;
            _applicationId = applicationId;
            _showEnvironmentalInfo = showEnvironmentalInfo;
            _presenter.InitializeInitialView();
            // The messages are painted before the presenter loads the queue and looks for the scale.
            Refresh();
            _presenter.InitializeView();
        }

        string IScaleManagerView.Message
        {
            set
            {
                OnUiThread(() =>
                {
                    if (messageTextBox.TextLength > 0)
                    {
                        messageTextBox.AppendText(Environment.NewLine);
                    }
                    messageTextBox.AppendText(value);
                });
            }
        }

        void IScaleManagerView.ClearMessageText()
        {
            OnUiThread(() => messageTextBox.Clear());
        }

        int IScaleManagerView.MixAccountId
        {
            get { return _mixAccountId; }
        }

        int IScaleManagerView.ApplicationId
        {
            get { return _applicationId; }
        }

        bool IScaleManagerView.ShowEnvironmentalInfo
        {
            get { return _showEnvironmentalInfo; }
        }

        CultureInfo IScaleManagerView.Culture
        {
            get { return _culture; }
        }

        bool IScaleManagerView.ShowLogFiles
        {
            set { OnUiThread(() => logFilesMenuItem.Visible = value); }
        }

        bool IScaleManagerView.ShowInvalidMixResultsMenuItem
        {
            set { OnUiThread(() => invalidMixResultsMenuItem.Visible = value); }
        }

        bool IScaleManagerView.ShowUnPostedMixResultsMenuItem
        {
            set { OnUiThread(() => unpostedMixResultsMenuItem.Visible = value); }
        }

        /// <summary>
        /// The controller passes the text shown on the scale as the sender.
        /// </summary>
        void IScaleManagerView.SetScaleUiController(GenericScaleUiController scaleUiController)
        {
            scaleUiController.DisplayPrimaryMessageText += (sender, e) => OnUiThread(() => primaryDisplayLabel.Text = (string)sender);
            scaleUiController.DisplaySecondaryMessageText += (sender, e) => OnUiThread(() => secondaryDisplayLabel.Text = (string)sender);
        }

        void IScaleManagerView.CanCloseFromStateMachine(bool canClose)
        {
            _canClose = canClose;
        }

        void IScaleManagerView.FireRefreshScaleQueueEvent()
        {
            if (RefreshScaleQueue != null)
            {
                RefreshScaleQueue(this, EventArgs.Empty);
            }
        }

        void IScaleManagerView.Close()
        {
            _canClose = true;
            OnUiThread(() =>
            {
                if (ParentForm != null)
                {
                    ParentForm.Close();
                }
            });
        }

        private void endJobButton_Click(object sender, EventArgs e)
        {
            _presenter.EndJob();
        }

        private void logFilesMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(_presenter.GetLogFilePath());
        }

        private void invalidMixResultsMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(_presenter.GetInvalidMixResultsFilePath());
        }

        private void unpostedMixResultsMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(_presenter.GetUnpostedMixResultsFilePath());
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
