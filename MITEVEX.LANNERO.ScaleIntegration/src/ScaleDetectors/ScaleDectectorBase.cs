/*
 * Shared base for scale detectors that probe a connection with commands and check the replies. The
 * constructor subscribes a reply handler, opens the connection and sets 2000 ms read and write
 * timeouts. Subclasses send probes with SendCommandAsync and decide in IsProperResponse whether a
 * reply matches. When a reply matches, the handler sets _isProperResponseFromDevice. Subclasses
 * also build the resulting controller in GetScaleController. CloseConnection closes the connection
 * and detaches the handler.
 */
using System;
using System.Threading;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public abstract class ScaleDectectorBase : IScaleDetector
    {
        #region Private Consts

        /// <summary>
        /// read timeout in milliseconds.(2000 ms = 2 seconds)
        /// </summary>
        private const int READ_TIMEOUT = 2000;
        /// <summary>
        /// write timeout in milliseconds.(2000 ms = 2 seconds)
        /// </summary>
        private const int WRITE_TIMEOUT = 2000;

        #endregion Private Consts

        protected LogHelper _logHelper;
        protected readonly IScaleConnection _scaleConnection;
        /// <summary>
        /// Connection event
        /// </summary>
        protected ScaleDataReceivedEventHandler _scaleConnectionOnReceiveResponse;

        /// <summary>
        /// Set to true by the reply handler; nothing in this class ever sets it back to false.
        /// </summary>
        protected bool _isProperResponseFromDevice;

        protected ScaleDectectorBase(IScaleConnection scaleConnection, bool loggingEnabled)
        {
            _scaleConnection = scaleConnection;
            _logHelper = new LogHelper(loggingEnabled, Category.Exception);
            _scaleConnectionOnReceiveResponse = ScaleConnection_OnReceiveResponse();
            _scaleConnection.ReceiveResponse += _scaleConnectionOnReceiveResponse;
            _scaleConnection.Open();
            _scaleConnection.SetReadWriteTimeouts(READ_TIMEOUT, WRITE_TIMEOUT);
        }

        public abstract IScaleController GetScaleController();

        /// <summary>
        /// Starts at the read timeout of 2000 ms. Subclasses can change it to alter how long each
        /// command waits.
        /// </summary>
        protected int _scaleDetectorTimeOut = READ_TIMEOUT;

        protected void SendCommandAsync(string command)
        {
            _logHelper.WriteLog(string.Format("Send command: {0}", command));
            // Nothing ever sets this event, so WaitOne always waits the full
            // _scaleDetectorTimeOut. The device has that long to reply while the send runs on a
            // pool thread.
            var delay = new AutoResetEvent(false);
            var callback = new AsyncCallback(SendCommandCallbackMethod);
            var sendCommandDelegate = new SendCommandAsyncDelegate(SendCommandAsyncMethod);
            sendCommandDelegate.BeginInvoke(command, _scaleConnection, _logHelper, callback, null);
            delay.WaitOne(_scaleDetectorTimeOut);
        }

        private delegate void SendCommandAsyncDelegate(string command, IScaleConnection conn, LogHelper logHelper);

        protected void CloseConnection()
        {
            // The connection is closed before the handler is removed, so the handler stays
            // attached while Close runs.
            if (_scaleConnection != null)
            {
                _scaleConnection.Close();
                _scaleConnection.ReceiveResponse -= _scaleConnectionOnReceiveResponse;
                _logHelper.WriteLog("Connection closed");
            }
        }

        private ScaleDataReceivedEventHandler ScaleConnection_OnReceiveResponse()
        {
            return new ScaleDataReceivedEventHandler(data =>
            {
                _logHelper.WriteLog("Response received: " + data);
                if (IsProperResponse(data))
                {
                    _isProperResponseFromDevice = true;
                    _logHelper.WriteLog("Response identified. " + data);
                }
            });
        }

        protected abstract bool IsProperResponse(string scaleResponse);

        protected void DisableDetectionMode()
        {
            _scaleConnection.DetectionMode = false;
        }

        private static void SendCommandAsyncMethod(string command, IScaleConnection scaleConnection, LogHelper logHelper)
        {
            try
            {
                // A closed connection is skipped without error, and the caller still waits out the
                // full delay.
                if (scaleConnection.IsOpen)
                {
                    scaleConnection.Send(command);
                }
            }
            catch (Exception ex)
            {
                logHelper.LogException(ex, "Error while sending command: " + command);
                // The rethrown exception is captured by the asynchronous call and surfaces only at
                // EndInvoke. The empty callback never calls EndInvoke, so the log entry is the
                // only visible trace.
                throw;
            }
        }

        private static void SendCommandCallbackMethod(IAsyncResult result)
        {
        }
    }
}
