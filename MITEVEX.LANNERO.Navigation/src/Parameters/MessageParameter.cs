/*
 * Wraps one text message as a navigation parameter, given at construction or set later.
 */
using System;

namespace MITEVEX.LANNERO.Navigation.Parameters
{
    [Serializable]
    public class MessageParameter : NavigationParametersBase
    {
        public string Message { get; set; }

        /// <summary>
        /// Leaves Message null until it is assigned.
        /// </summary>
        public MessageParameter()
        {
        }

        public MessageParameter(string message)
        {
            Message = message;
        }
    }
}
