/*
 * Writes log entries through the Enterprise Library Logger and manages where its file listeners
 * write. An instance holds an on/off flag and a default category. The WriteLog overloads fill in
 * defaults and funnel into the overload that takes a category collection, which builds one
 * LogEntry. The exception methods build their entries directly and attach the stack trace as an
 * extended property. The static SetLogFilePathAndPurgeFiles rewrites listener paths in the
 * executable's configuration and, only during its first call, starts a background purge of surplus
 * files.
 */
using System;
using System.Collections.Generic;
using MITEVEX.LANNERO.Common;
namespace MITEVEX.LANNERO.Logging
{
    /// <summary>
    /// Categories are sent by name, since category.ToString() turns Category.Scales into "Scales";
    /// renaming a member changes the string the logging configuration must match.
    /// </summary>
    public enum Category
    {
        General = 0,
        ScaleController = 1,
        Trace = 2,
        ApplicationError = 3,
        LanneroLog = 4,
        Exception = 5,
        Scales = 6
    }
    public enum Priority
    {
        Lowest = 0,
        Low = 1,
        Normal = 2,
        High = 3,
        Highest = 4
    }
    public enum SeverityLevel
    {
        Information = 0,
        Warning = 1,
        Error = 2,
    }

    public class LogHelper
    {
        /// <summary>
        /// When false, WriteLog and LogException return without writing; LogExceptionToEventLog
        /// still writes.
        /// </summary>
        private readonly bool _loggingEnabled;
        private readonly Category _category;
        /// <summary>
        /// This flag is shared by all instances. After the first SetLogFilePathAndPurgeFiles call
        /// finishes its loop, later calls only rewrite paths.
        /// </summary>
        private static bool _logFilesPurged;
        private delegate void PurgeLogFilesDelegate(string actualFileName, int numberOfLogFilesToKeep);

        public bool LoggingEnabled
        {
            get { return _loggingEnabled; }
        }

        public LogHelper(bool loggingEnabled, Category defaultCategory)
        {
            _loggingEnabled = loggingEnabled;
            _category = defaultCategory;
        }
        public LogHelper(bool loggingEnabled)
            : this(loggingEnabled, Category.General)
        {
        }
        /// <summary>
        /// Every other WriteLog overload ends here, so this enabled check covers them all. Priority
        /// is cast to int, so Normal is sent as 2.
        /// </summary>
        public void WriteLog(string message, ICollection<string> categories, Priority priority, SeverityLevel severityLevel)
        {
            if (!_loggingEnabled)
                return;

            var logEntry = new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry
                               {
                                   Message = message,
                                   Categories = categories,
                                   Priority = (int) priority,
                                   Severity = SeverityLevelAdapter(severityLevel)
                               };

            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(logEntry);
        }
        public void WriteLog(string message, Category category, Priority priority, SeverityLevel severityLevel)
        {
            WriteLog(message, new List<string> {category.ToString()}, priority, severityLevel);
        }
        public void WriteLog(string message)
        {
            WriteLog(message, _category, Priority.Normal, SeverityLevel.Information);
        }
        public void WriteLog(string message, Category category)
        {
            WriteLog(message, category, Priority.Normal, SeverityLevel.Information);
        }
        public void WriteLog(string message, ICollection<string> categories)
        {
            WriteLog(message, categories, Priority.Normal, SeverityLevel.Information);
        }
        public void WriteLog(string message, Priority priority)
        {
            WriteLog(message, _category, priority, SeverityLevel.Information);
        }
        public void WriteLog(string message, SeverityLevel severityLevel)
        {
            WriteLog(message, _category, Priority.Normal, severityLevel);
        }
        public void LogException(Exception exception)
        {
            LogException(exception, string.Empty);
        }
        /// <summary>
        /// The message joins up to three parts with CRLF: the caller's text, the direct inner
        /// exception's message and the exception's own message. For example, "Save failed", inner
        /// "Timeout" and outer "Wrap" give "Save failed\r\nTimeout\r\nWrap". Deeper inner
        /// exceptions are left out.
        /// </summary>
        public void LogException(Exception exception, string message)
        {
            if (!_loggingEnabled)
                return;
            var logEntry = new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry();
            if (!string.IsNullOrEmpty(message))
            {
                logEntry.Message = message + "\r\n";
            }

            if (exception.InnerException != null)
            {
                logEntry.Message += exception.InnerException.Message + "\r\n";
            }
            logEntry.Message += exception.Message;
            logEntry.Categories.Add(_category.ToString());
            logEntry.Severity = System.Diagnostics.TraceEventType.Error;
            logEntry.Priority = (int)Priority.Normal;
            logEntry.ExtendedProperties.Add("\r\n", "");
            logEntry.ExtendedProperties.Add("StackTrace", exception.StackTrace);
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(logEntry);
        }
        /// <summary>
        /// The ApplicationError category is always added, and the default category is added only
        /// when logging is enabled. As a result, a disabled helper still writes under
        /// ApplicationError.
        /// </summary>
        public void LogExceptionToEventLog(Exception exception)
        {
            var logEntry = new Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry
                               {
                                   Message = exception.Message
                               };
            if (_loggingEnabled)
                logEntry.Categories.Add(_category.ToString());
            logEntry.Categories.Add(Category.ApplicationError.ToString());
            logEntry.Severity = System.Diagnostics.TraceEventType.Error;
            logEntry.Priority = (int)Priority.Normal;
            logEntry.ExtendedProperties.Add("\r\n", "");
            logEntry.ExtendedProperties.Add("StackTrace", exception.StackTrace);
            Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(logEntry);
        }
        /// <summary>
        /// The folder is created first. Paths change only on the loaded configuration object until
        /// the Save at the end, and the purge started in the loop already receives the rewritten
        /// file name.
        /// </summary>
        public static void SetLogFilePathAndPurgeFiles(string logFilesFolderPath)
        {
            if (!System.IO.Directory.Exists(logFilesFolderPath))
                System.IO.Directory.CreateDirectory(logFilesFolderPath);

            var configuration = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
            var loggingSettings = (Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings)configuration.GetSection("loggingConfiguration");

            //default value for logfiles to keep, effectively making it keep "all" logfiles.
            var numberOfLogFilesToKeep = Int32.MaxValue;
            if (configuration.AppSettings.Settings["NumberOfLogFilesToKeep"] != null)
            {
                // A non-numeric value makes Convert.ToInt32 throw before any path is changed.
                numberOfLogFilesToKeep = Convert.ToInt32(configuration.AppSettings.Settings["NumberOfLogFilesToKeep"].Value);
            }

            foreach (Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.TraceListenerData traceListenerData in loggingSettings.TraceListeners)
            {
                var flatFileTraceListener = traceListenerData as Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.FlatFileTraceListenerData;
                var xmlTraceListenerData = traceListenerData as Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.XmlTraceListenerData;
                var rollingFlatFileTraceListenerData = traceListenerData as Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.RollingFlatFileTraceListenerData;
                
                if (flatFileTraceListener != null)
                {
                    // Only the file name of the configured path is kept and placed in the new
                    // folder. For example, "old/trace.log" with folder "/data/logs" becomes
                    // "/data/logs/trace.log".
                    flatFileTraceListener.FileName = System.IO.Path.Combine(logFilesFolderPath, System.IO.Path.GetFileName(flatFileTraceListener.FileName));
                }
                if (rollingFlatFileTraceListenerData != null)
                {
                    rollingFlatFileTraceListenerData.FileName = System.IO.Path.Combine(logFilesFolderPath, System.IO.Path.GetFileName(rollingFlatFileTraceListenerData.FileName));
                    if (!_logFilesPurged)
                    {
                        //kick of a asynchronous call to purge (delete) extra files, if any
                        var purgeLogFilesDelegate = new PurgeLogFilesDelegate(PurgeExcessFiles);
                        // BeginInvoke runs the purge on a thread-pool thread with no callback and
                        // no EndInvoke, so this method neither waits for nor observes the result.
                        purgeLogFilesDelegate.BeginInvoke(rollingFlatFileTraceListenerData.FileName, numberOfLogFilesToKeep, null, null);
                    }
                }
                if (xmlTraceListenerData != null)
                {
                    xmlTraceListenerData.FileName = System.IO.Path.Combine(logFilesFolderPath, System.IO.Path.GetFileName(xmlTraceListenerData.FileName));
                }
            }
            // The flag is set whether or not a rolling listener was found, so a first call without
            // one prevents any later purge.
            _logFilesPurged = true;

            // Saving rewrites the executable's configuration file, so the new file paths persist
            // and take effect where the logging block reads that file. Saved in full: Mono's default
            // (Modified) save drops every section that was read but not changed, such as appSettings.
            configuration.Save(System.Configuration.ConfigurationSaveMode.Full);
        }
        public static void PurgeExcessFiles(string actualFileName, int numberOfLogFilesToKeep)
        {
            string directoryName = System.IO.Path.GetDirectoryName(actualFileName);
            var fileNameWithoutExtension =
                System.IO.Path.GetFileNameWithoutExtension(actualFileName);
            var extension = System.IO.Path.GetExtension(actualFileName);
            // A wildcard goes between name and extension, so "trace.log" gives "trace.*.log".
            var searchPattern = fileNameWithoutExtension + ".*" + extension;
            var logDirectory = new System.IO.DirectoryInfo(directoryName);
            if (!logDirectory.Exists) return;
            var files = logDirectory.GetFiles(searchPattern);
            // With the default Int32.MaxValue, or any limit at least the number of matches,
            // nothing is deleted.
            if (files.Length <= numberOfLogFilesToKeep) return;
            //sort them
            Array.Sort(files, new FileInfoComparer(FileCompareByOptions.CreationTime));
            try
            {
                // The first numberOfLogFilesToKeep entries of the sorted array are kept and the
                // rest deleted. For example, with 8 matches and a limit of 5, indexes 5 to 7 go.
                // Which files those are follows the comparer's creation-time order. A failed
                // delete ends the loop and leaves the remaining files in place.
                for (var i = numberOfLogFilesToKeep; i < files.Length; i++)
                {
                    files[i].Delete();
                }
            }
            catch
            {
                //Fails silently. Simple enough.
            }
        }
        /// <summary>
        /// Maps the three levels onto TraceEventType by name. Any value outside the enum, such as
        /// (SeverityLevel)7, falls to the default and is logged as Information.
        /// </summary>
        private static System.Diagnostics.TraceEventType SeverityLevelAdapter(SeverityLevel severityLevel)
        {
            switch (severityLevel)
            {
                case SeverityLevel.Error:
                    return System.Diagnostics.TraceEventType.Error;
                case SeverityLevel.Warning:
                    return System.Diagnostics.TraceEventType.Warning;
                default:
                    return System.Diagnostics.TraceEventType.Information;
            }
        }
    }
}
