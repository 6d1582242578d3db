/*
 * Probes a connection for a Gibertini scale by sending two "T" commands through the base detector,
 * then closing the connection. If the inherited response flag is set, it resets the connection's
 * timeouts and builds a GibertiniScaleController on that same connection. IsProperResponse
 * supplies the reply test.
 */
using System;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    public class GibertiniScaleDetector : ScaleDectectorBase
    {
        public GibertiniScaleDetector(IScaleConnection scaleConnection, bool loggingEnabled)
            : base(scaleConnection, loggingEnabled)
        {
        }

        public override IScaleController GetScaleController()
        {
            IScaleController controller = null;

            _logHelper.WriteLog("Detecting Gibertini Scales...");
            _logHelper.WriteLog("Connection: " + _scaleConnection.ConnectionString);

            try
            {
                SendCommandAsync("T");
                SendCommandAsync("T");
            }
            catch (Exception ex)
            {
                _logHelper.LogException(ex);
                // On an exception the finally block still closes the connection, and null is
                // returned without calling DisableDetectionMode.
                return null;
            }
            finally
            {
                CloseConnection();
            }

            // This flag is inherited and never assigned in this class.
            if (_isProperResponseFromDevice)
            {
                _scaleConnection.ResetReadWriteTimeouts();
                controller = new GibertiniScaleController(_scaleConnection, _logHelper.LoggingEnabled);
            }

            _logHelper.WriteLog(controller == null ? "No scale detected" : "Gibertini Scale found");
            DisableDetectionMode();

            return controller;
        }

        protected override bool IsProperResponse(string scaleResponse)
        {
            const string DS = "DS";

            // A reply passes only if it is exactly 17 characters long and contains "DS" anywhere.
            // A 16-character reply containing "DS" fails.
            if (scaleResponse.Length == 17
                && scaleResponse.LastIndexOf(DS) >= 0)
                return true;

            return false;
        }
    }
}
