using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
    /// <summary>
    /// Signals that no configured scale could be reached.
    /// </summary>
    public class NoScaleFoundException : Exception
    {
        public NoScaleFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
