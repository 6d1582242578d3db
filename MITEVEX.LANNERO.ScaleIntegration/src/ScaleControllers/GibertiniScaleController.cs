using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    /// <summary>
    /// Controller for the scale GibertiniScaleDetector recognises. The only non-Mettler-Toledo
    /// protocol in this assembly is the generic text protocol, and its controller already takes
    /// the (connection, logging) pair the detector passes, so the Gibertini scale is driven with it.
    /// </summary>
    public class GibertiniScaleController : GenericScaleController
    {
        public GibertiniScaleController(IScaleConnection scaleConnection, bool loggingEnabled)
            : base(scaleConnection, loggingEnabled)
        {
        }
    }
}
