/*
 * Base type for scale errors. Its ToString returns only the message, with no type name, inner
 * exception or stack trace.
 */
using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleControllers
{
    public class ScaleException : Exception
    {
        /// <summary>
        /// After the parameterless constructor this stays empty, so ToString returns an empty
        /// string.
        /// </summary>
        private string _message = "";

        public ScaleException()
        {
        }

        public ScaleException(string message)
            : base(message)
        {
            _message = message;
        }

        public ScaleException(string message, Exception innerException)
            : base(message, innerException)
        {
            _message = message;
        }

        public override string ToString()
        {
            return _message;
        }
    }
}
