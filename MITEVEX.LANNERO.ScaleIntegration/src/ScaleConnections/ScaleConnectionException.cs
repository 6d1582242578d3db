using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleConnections
{
    /// <summary>
    /// Signals a connection that cannot be set up, opened or written to.
    /// </summary>
    public class ScaleConnectionException : Exception
    {
        public ScaleConnectionException(string message)
            : base(message)
        {
        }

        public ScaleConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
