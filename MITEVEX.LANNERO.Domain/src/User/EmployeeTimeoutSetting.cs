/*
 * Holds whether an employee timeout is switched on and how long it lasts.
 */
using System;

namespace MITEVEX.LANNERO.Domain.User
{
    public class EmployeeTimeoutSetting
    {
        #region Constructors

        public EmployeeTimeoutSetting(bool enabled, TimeSpan timeoutLength)
        {
            IsEnabled = enabled;
            TimeoutLength = timeoutLength;
        }
        /// <summary>
        /// Defaults to disabled with a zero-length TimeSpan.
        /// </summary>
        public EmployeeTimeoutSetting() : this(false, new TimeSpan()){}

        #endregion

        #region Auto-Properties

        public bool IsEnabled { get; set; }

        public TimeSpan TimeoutLength { get; set; }

        #endregion

    }
}
