/*
 * PasswordResetRequest carries a reset request's user name, email, key, the time the request was
 * made and a current time, so callers can compare the two times; the class itself does no checks.
 */
using System;


namespace MITEVEX.LANNERO.Domain.User
{
    public class PasswordResetRequest
    {
        public string UserName { get; set; }
        public string EmailAddress { get; set; }
        public string RequestKey { get; set; }
        public DateTime RequestTimeStamp { get; set; }
        public DateTime CurrentTimeStamp { get; set; }

        public PasswordResetRequest(string userName, string emailAddress, string requestKey, DateTime requestTimeStamp, DateTime currentTimeStamp)
        {
            UserName = userName;
            EmailAddress = emailAddress;
            RequestKey = requestKey;
            RequestTimeStamp = requestTimeStamp;
            CurrentTimeStamp = currentTimeStamp;
        }

        /// <summary>
        /// Leaves the strings null and both times at DateTime.MinValue.
        /// </summary>
        public PasswordResetRequest()
        {
        }
    }
}
