/*
 * Exception type for scale timeouts, with the three usual constructors forwarding message and
 * inner exception to Exception.
 */
using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class ScaleTimeoutException : Exception
    {
        public ScaleTimeoutException()
        {
        }

        public ScaleTimeoutException(string message)
            : base(message)
        {
        }

        public ScaleTimeoutException(string message, Exception innerException)
           : base(message, innerException)
        {
        }
    }
}
