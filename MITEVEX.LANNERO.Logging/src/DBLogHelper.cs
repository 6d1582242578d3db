/*
 * Sends error records to a database stored procedure. A DbLogHelper instance carries request
 * context in settable properties. Each LogException overload passes those current values, with the
 * error details, to DbLogDataAccess.LogError. LogError trims the text fields, binds eleven named
 * string parameters and runs the procedure. Any failure comes back as an ApplicationException
 * wrapping the original error.
 */
using System;
using System.Data;
using MITEVEX.LANNERO.Common;
using MITEVEX.LANNERO.DataAccess.DataProvider;

namespace MITEVEX.LANNERO.Logging
{
    public class DbLogHelper
    {
        private readonly string _applicationName = string.Empty;

        /// <summary>
        /// These context values start empty and are resent on every later LogException call, so set
        /// them before logging; a reused instance keeps the last values assigned.
        /// </summary>
        public string ServerName { get; set; }
        public string BrowserName { get; set; }
        public string ReferringUrl { get; set; }
        public string Url { get; set; }
        public string Ip { get; set; }
        public string UserName { get; set; }
        public string AdditionalInfo { get; set; }

        public DbLogHelper(string applicationName)
        {
            _applicationName = applicationName;
            ServerName = string.Empty;
            BrowserName = string.Empty;
            ReferringUrl = string.Empty;
            Url = string.Empty;
            Ip = string.Empty;
            UserName = string.Empty;
            AdditionalInfo = string.Empty;
        }

        /// <summary>
        /// Sends the exception's message, its runtime type name from GetType().ToString() (for
        /// example "System.InvalidOperationException") and its stack trace. A null exception throws
        /// inside the try and is wrapped like a database failure.
        /// </summary>
        public void LogException(Exception exception)
        {
            try
            {
                DbLogDataAccess.LogError(_applicationName, ServerName, exception.Message,
                                         exception.GetType().ToString(),
                                         exception.StackTrace ?? string.Empty, BrowserName, ReferringUrl, Url, Ip, UserName,
                                         AdditionalInfo);
            }
            catch (Exception e)
            {
                // The original error is kept as InnerException, so callers see one exception type
                // whether the input, the connection or the procedure failed.
                throw new ApplicationException("DBLogHelper - Application_Error - Error with Logging", e);
            }
        }

        /// <summary>
        /// Logs bare text with an empty exception type and stack trace. A null errorMessage fails
        /// the length check in LogError and surfaces as the wrapped ApplicationException.
        /// </summary>
        public void LogException(string errorMessage)
        {
            try
            {
                DbLogDataAccess.LogError(_applicationName, ServerName, errorMessage,
                                         string.Empty,
                                         string.Empty, BrowserName, ReferringUrl, Url, Ip, UserName, AdditionalInfo);
            }
            catch (Exception e)
            {
                throw new ApplicationException("DBLogHelper - Application_Error - Error with Logging", e);
            }
        }
    }

    internal class DbLogDataAccess
    {
        private const string WriteLogStoredProcName = "Error_PKG.Log_Error";

        #region Dataaccess methods
        /// <summary>
        /// A fresh database object and command are built on each call; this class caches nothing
        /// between log writes.
        /// </summary>
        internal static void LogError(string applicationName, string server, string message, string exceptionType, string stackTrace, string browser, string referringUrl, string url, string ip, string userName, string additionalInfo)
        {
            IDatabase database = DatabaseFactory.CreateDatabase();
            MITEVEX.LANNERO.DataAccess.DataProvider.IDbCommand oracleCommand = database.GetStoredProcCommand(WriteLogStoredProcName);

            // Type names longer than 50 characters keep only their first 49, while a name of
            // exactly 50 passes whole. For example, a 60-character name keeps characters 0 through
            // 48.
            if (exceptionType.Length > 50)
                exceptionType = exceptionType.Substring(0, 49);
            // Message and stack trace are cut to 3999 characters when they exceed 4000; a null
            // message throws here instead (an exception never thrown has no stack trace, so
            // LogException(Exception) passes an empty one).
            if (message.Length > 4000)
                message = message.Substring(0, 3999);
            if (stackTrace.Length > 4000)
                stackTrace = stackTrace.Substring(0, 3999);

            database.AddInParameter(oracleCommand, "p_application_name", DbType.String, applicationName);
            database.AddInParameter(oracleCommand, "p_browser", DbType.String, browser);
            database.AddInParameter(oracleCommand, "p_message", DbType.String, message);
            database.AddInParameter(oracleCommand, "p_referrer", DbType.String, referringUrl);
            database.AddInParameter(oracleCommand, "p_stack_trace", DbType.String, stackTrace);
            database.AddInParameter(oracleCommand, "p_exception_type", DbType.String, exceptionType);
            database.AddInParameter(oracleCommand, "p_url", DbType.String, url);
            database.AddInParameter(oracleCommand, "p_ip", DbType.String, ip);
            database.AddInParameter(oracleCommand, "p_username", DbType.String, userName);
            database.AddInParameter(oracleCommand, "p_server", DbType.String, server);
            database.AddInParameter(oracleCommand, "p_additional_info", DbType.String, additionalInfo);
            database.ExecuteNonQuery(oracleCommand);

        }
        #endregion
    }
}
