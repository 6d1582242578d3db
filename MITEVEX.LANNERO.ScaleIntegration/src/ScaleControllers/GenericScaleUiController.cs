/*
 * Wraps another scale controller so a user interface can mirror what the scale displays. Each
 * display call first raises the local DisplayPrimaryMessageText or DisplaySecondaryMessageText
 * event with the text, then forwards to the wrapped controller. Other calls, the Fire methods and
 * the key and weight events pass straight through to it. Lock and unlock requests reach the
 * wrapped controller only if it implements IScaleLockable.
 */
using System;
using System.Collections.Generic;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class GenericScaleUiController : IScaleController, IScaleLockable
    {
        /// <summary>
        /// Set once by the constructor with no null check, and every member forwards to it. A null
        /// controller therefore makes later calls throw.
        /// </summary>
        private IScaleController _scaleController;
        /// <summary>
        /// Backing delegates for the two display events, which stay null until a handler is added.
        /// </summary>
        private EventHandler _displaySecondaryMessageText;
        private EventHandler _displayPrimaryMessageText;

        public GenericScaleUiController(IScaleController scaleController)
        {
            InitializeScaleDisplayController(scaleController);
        }

        private void InitializeScaleDisplayController(IScaleController scaleController)
        {
            _scaleController = scaleController;
        }

        private void FireDisplayPrimaryMessageTextEvent(string primaryMessage)
        {
            if (_displayPrimaryMessageText != null)
            {
                // The message is passed as the sender and the EventArgs is null, so handlers get
                // the text by casting sender to string.
                _displayPrimaryMessageText(primaryMessage, null);
            }
        }

        private void FireDisplaySecondaryMessageTextEvent(string secondaryMessage)
        {
            if (_displaySecondaryMessageText != null)
            {
                _displaySecondaryMessageText(secondaryMessage, null);
            }
        }

        public event EventHandler Abort
        {
            // Handlers are stored on the wrapped controller, not on this wrapper. They therefore
            // receive whatever sender that controller passes when it raises the event.
            add { _scaleController.Abort += value; }
            remove { _scaleController.Abort -= value; }
        }

        public event EventHandler Continue
        {
            add { _scaleController.Continue += value; }
            remove { _scaleController.Continue -= value; }
        }

        public event EventHandler Yes
        {
            add { _scaleController.Yes += value; }
            remove { _scaleController.Yes -= value; }
        }

        public event EventHandler No
        {
            add { _scaleController.No += value; }
            remove { _scaleController.No -= value; }
        }

        public event EventHandler Up
        {
            add { _scaleController.Up += value;  }
            remove { _scaleController.Up -= value;  }
        }

        public event EventHandler Down
        {
            add { _scaleController.Down += value; }
            remove { _scaleController.Down -= value; }
        }

        public event EventHandler StopScale
        {
            add { _scaleController.StopScale += value; }
            remove { _scaleController.StopScale -= value; }
        }

        public event EventHandler DisplayWeightChanged
        {
            add { _scaleController.DisplayWeightChanged += value; }
            remove { _scaleController.DisplayWeightChanged -= value; }
        }

        public event EventHandler DisplayPrimaryMessageText
        {
            // Unlike the forwarded events, these two live on this wrapper and are raised only by
            // its own display methods.
            add { _displayPrimaryMessageText += value; }
            remove { _displayPrimaryMessageText -= value; }
        }

        public event EventHandler DisplaySecondaryMessageText
        {
            add { _displaySecondaryMessageText += value; }
            remove { _displaySecondaryMessageText -= value; }
        }

        public void FireNoEvent()
        {
            // Each Fire method passes straight through, so it reaches handlers added through this
            // wrapper as well as handlers added directly to the wrapped controller.
            _scaleController.FireNoEvent();
        }

        public void FireUpEvent()
        {
            _scaleController.FireUpEvent();
        }

        public void FireDownEvent()
        {
            _scaleController.FireDownEvent();
        }

        public void FireStopScaleEvent()
        {
            _scaleController.FireStopScaleEvent();
        }

        public void FireAbortEvent()
        {
            _scaleController.FireAbortEvent();
        }

        public void FireContinueEvent()
        {
            _scaleController.FireContinueEvent();
        }

        public void FireYesEvent()
        {
            _scaleController.FireYesEvent();
        }

        bool IScaleController.LoggingEnabled
        {
            get { return _scaleController.LoggingEnabled; }
        }

        void IScaleController.InitializeScale()
        {
            _scaleController.InitializeScale();
        }

        void IScaleController.RestoreScale()
        {
            _scaleController.RestoreScale();
        }

        void IScaleController.Zero()
        {
            _scaleController.Zero();
        }

        decimal IScaleController.GetStableWeight()
        {
            return _scaleController.GetStableWeight();
        }

        decimal IScaleController.GetLastValidStableWeight()
        {
            return _scaleController.GetLastValidStableWeight();
        }

        bool IScaleController.IsScaleSetToGrams(bool zeroScaleBeforeCheck)
        {
            return _scaleController.IsScaleSetToGrams(zeroScaleBeforeCheck);
        }

        void IScaleController.DisplayIngredientWeight(decimal ingredientWeight)
        {
            // The UI receives the value unchanged, formatted in the current culture, so 12.5 may
            // appear as "12,5". The wrapped controller receives the same decimal value.
            FireDisplayPrimaryMessageTextEvent(ingredientWeight.ToString());
            _scaleController.DisplayIngredientWeight(ingredientWeight);
        }

        void IScaleController.ClearDisplay()
        {
            // Both UI lines are blanked with empty strings before the scale display itself is
            // cleared.
            FireDisplayPrimaryMessageTextEvent(String.Empty);
            FireDisplaySecondaryMessageTextEvent(String.Empty);
            _scaleController.ClearDisplay();
        }

        void IScaleController.DisplayPrimaryMessage(string message)
        {
            FireDisplayPrimaryMessageTextEvent(message);
            _scaleController.DisplayPrimaryMessage(message);
        }

        void IScaleController.DisplaySecondaryMessage(string message)
        {
            FireDisplaySecondaryMessageTextEvent(message);
            _scaleController.DisplaySecondaryMessage(message);
        }

        void IScaleController.DisplayMessageList(List<string> messageList, int index)
        {
            // An index outside the list throws here, before either the UI or the scale is updated.
            FireDisplaySecondaryMessageTextEvent(messageList[index]);
            _scaleController.DisplayMessageList(messageList, index);
        }

        void IScaleController.CloseConnection()
        {
            _scaleController.CloseConnection();
        }

        ScaleInformation IScaleController.GetScaleInfo()
        {
            return _scaleController.GetScaleInfo();
        }

        public void Dispose()
        {
            // Disposing the wrapper also disposes the wrapped controller, so anything else holding
            // that controller will find it disposed.
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _scaleController.Dispose();
                GC.SuppressFinalize(this);
            }
        }

        bool IScaleLockable.IsScaleLockable(bool scaleLockDownModeEnabled, string scaleSoftwareVersion)
        {
            // A wrapped controller without lock support is reported as not lockable, and Lock and
            // Unlock below do nothing for it.
            if (!(_scaleController is IScaleLockable))
            {
                return false;
            }
            return ((IScaleLockable)_scaleController).IsScaleLockable(scaleLockDownModeEnabled, scaleSoftwareVersion);
        }

        void IScaleLockable.Lock()
        {
            if (!(_scaleController is IScaleLockable))
            {
                return;
            }
            ((IScaleLockable)_scaleController).Lock();
        }

        void IScaleLockable.Unlock()
        {
            if (!(_scaleController is IScaleLockable))
            {
                return;
            }
            ((IScaleLockable)_scaleController).Unlock();
        }
    }
}
