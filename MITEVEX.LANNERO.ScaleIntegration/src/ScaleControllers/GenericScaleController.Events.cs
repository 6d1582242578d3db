/*
 * Raises the controller's seven key events through explicit IScaleController members, so callers
 * reach them only through that interface. Each one passes the controller as sender and
 * EventArgs.Empty. Dispose closes the connection through the same interface and then disposes the
 * connection object.
 */
using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public partial class GenericScaleController
    {
        // Each key event is raised only when something is subscribed to it.

        void IScaleController.FireAbortEvent()
        {
            if (Abort != null)
            {
                Abort(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireContinueEvent()
        {
            if (Continue != null)
            {
                Continue(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireYesEvent()
        {
            if (Yes != null)
            {
                Yes(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireNoEvent()
        {
            if (No != null)
            {
                No(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireUpEvent()
        {
            if (Up != null)
            {
                Up(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireDownEvent()
        {
            if (Down != null)
            {
                Down(this, EventArgs.Empty);
            }
        }

        void IScaleController.FireStopScaleEvent()
        {
            if (StopScale != null)
            {
                StopScale(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Closing goes through the IScaleController member before _scaleConnection is disposed, so
        /// that member runs against a connection that has not yet been disposed.
        /// </summary>
        public void Dispose()
        {
            ((IScaleController)this).CloseConnection();
            _scaleConnection.Dispose();
        }
    }
}
