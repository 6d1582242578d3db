/*
 * Checks that the database log helper stores an exception that was never thrown as an error_log
 * row under a unique application name.
 */
using System;
using Backend.Tests.DataAccess;
using MITEVEX.LANNERO.Logging;
using Xunit;

namespace Backend.Tests.Logging
{
    public class DbLogHelperTests
    {
        [Fact]
        public void LogException_WritesARowEvenForAnExceptionNeverThrown()
        {
            var application = Db.NewName("logtest");

            new DbLogHelper(application).LogException(new InvalidOperationException("never thrown"));

            // CONCAT_WS skips NULLs, so the trailing separator means stack_trace was stored as an
            // empty string rather than NULL.
            Assert.Equal("System.InvalidOperationException|never thrown|",
                         Db.Scalar("SELECT CONCAT_WS('|', exception_type, message, stack_trace) FROM error_log WHERE application_name = @p0", application));
        }
    }
}
