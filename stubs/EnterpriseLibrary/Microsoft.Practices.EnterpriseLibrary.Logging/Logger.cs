// Stand-in for Enterprise Library's Microsoft.Practices.EnterpriseLibrary.Logging.Logger: Write(LogEntry)
// sends the entry to every listener named by the category sources of its categories, as set in the
// "loggingConfiguration" section of the application's config file. Categories with no source are not
// written. The section is read again whenever that file has been saved since (as SetLogFilePathAndPurgeFiles does).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public static class Logger
    {
        private static readonly object WriteLock = new object();
        private static LoggingSettings _settings;
        private static DateTime? _settingsFileTime;

        public static void Write(LogEntry log)
        {
            lock (WriteLock)
            {
                var settings = ReadSettings();
                if (settings == null)
                    return;

                var timeStamp = DateTime.Now;
                var written = new HashSet<string>();
                foreach (var category in log.Categories)
                {
                    var source = settings.CategorySources.Get(category);
                    if (source == null)
                        continue;
                    foreach (NamedConfigurationElement reference in source.TraceListeners)
                    {
                        var listener = settings.TraceListeners.Get(reference.Name);
                        if (listener != null && written.Add(listener.Name))
                            listener.Write(log, timeStamp);
                    }
                }
            }
        }

        private static LoggingSettings ReadSettings()
        {
            var file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            var fileTime = File.Exists(file) ? File.GetLastWriteTimeUtc(file) : DateTime.MinValue;
            if (_settingsFileTime != fileTime)
            {
                var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                _settings = configuration.GetSection("loggingConfiguration") as LoggingSettings;
                _settingsFileTime = fileTime;
            }
            return _settings;
        }
    }
}
