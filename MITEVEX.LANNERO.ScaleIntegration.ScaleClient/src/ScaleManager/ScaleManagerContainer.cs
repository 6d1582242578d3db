/*
 * Hosts a ScaleManagerView in a fixed-size, always-on-top form and forwards calls and events to
 * it. The constructor copies the account, application and environmental-info values from the
 * parameter. The view only receives those values when InitializeView is called, so callers must
 * call it after constructing the form. Closing the form is cancelled while the view's CanClose is
 * false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager
{ 
    public partial class ScaleManagerContainer : Form
    {
        private readonly int _applicationId;
        private readonly int _mixAccountId;
        private readonly bool _showEnvironmentalInfo;
        private ScaleManagerView scaleManagerView;

        public ScaleManagerContainer(ScaleManagerParameter parameter)
        {
            _mixAccountId = parameter.MixAccountId;
            _applicationId = parameter.ApplicationId;
            _showEnvironmentalInfo = parameter.ShowEnvironmentalInformation;
            scaleManagerView = new ScaleManagerView();

            InitializeComponent();
            this.Controls.Add(scaleManagerView);
            this.Closing += new CancelEventHandler(ScaleManagerContainer_Closing);
        }

        public bool CanClose
        {
            get { return scaleManagerView.CanClose;  }
        }

        /// <summary>
        /// Subscriptions are forwarded to the view, so handlers are attached to the view's own
        /// event and are not stored on this form.
        /// </summary>
        public event EventHandler RefreshScaleQueue
        {
            add
            {
                scaleManagerView.RefreshScaleQueue += value;
            }

            remove
            {
                scaleManagerView.RefreshScaleQueue -= value;
            }
        }

        void ScaleManagerContainer_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !scaleManagerView.CanClose;
        }

        public void InitializeView()
        {
            scaleManagerView.InitializeView(_mixAccountId, _applicationId, _showEnvironmentalInfo);
        }

        public void ShowMessage(string message)
        {
            ((IScaleManagerView)scaleManagerView).Message = message;
        }

        public void ClearMessageText()
        {
            ((IScaleManagerView)scaleManagerView).ClearMessageText();
        }
    }
}
