/*
 * Runs the logging helper inside throwaway AppDomains against a generated config, then checks on
 * disk which category files received entries. RunInDomain creates the domain with the temp config,
 * passes the folder through domain data, runs the job and always unloads the domain. The tests
 * cover writing and exception logging, the switch that disables logging, and moving the listener
 * files while purging older rolled files.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MITEVEX.LANNERO.Logging;
using Xunit;

namespace Backend.Tests.Logging
{
    // Each test runs LogHelper in its own AppDomain whose config file (a flat-file listener for General, an
    // XML one for ApplicationError, a rolling one for Trace) lives in a temp folder, since
    // SetLogFilePathAndPurgeFiles rewrites the config file it runs under.
    public class LogHelperTests : IDisposable
    {
        /// <summary>
        /// A folder unique to this test instance, so tests running side by side never share log
        /// files or config.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "logging-" + Guid.NewGuid().ToString("N"));

        public LogHelperTests()
        {
            Directory.CreateDirectory(_dir);
            const string data = "Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.";
            // NumberOfLogFilesToKeep of 2 is what the purge test relies on when it expects two of
            // four rolled files to remain.
            File.WriteAllText(Path.Combine(_dir, "app.config"), $@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <section name=""loggingConfiguration"" type=""{typeof(Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings).AssemblyQualifiedName}"" />
  </configSections>
  <appSettings><add key=""NumberOfLogFilesToKeep"" value=""2"" /></appSettings>
  <loggingConfiguration>
    <listeners>
      <add name=""Flat"" listenerDataType=""{data}FlatFileTraceListenerData"" fileName=""{_dir}/trace.log"" />
      <add name=""Xml"" listenerDataType=""{data}XmlTraceListenerData"" fileName=""{_dir}/errors.xml"" />
      <add name=""Rolling"" listenerDataType=""{data}RollingFlatFileTraceListenerData"" fileName=""{_dir}/rolling.log"" />
    </listeners>
    <categorySources>
      <add name=""General""><listeners><add name=""Flat"" /></listeners></add>
      <add name=""ApplicationError""><listeners><add name=""Xml"" /></listeners></add>
      <add name=""Trace""><listeners><add name=""Rolling"" /></listeners></add>
    </categorySources>
  </loggingConfiguration>
</configuration>");
        }

        public void Dispose()
        {
            // Recursive delete removes the config, the logs and the Log subfolder made by the
            // purge test.
            Directory.Delete(_dir, true);
        }

        private void RunInDomain(CrossAppDomainDelegate job)
        {
            // The new domain reads its configuration from the temp app.config but loads assemblies
            // from the test's own base directory.
            var domain = AppDomain.CreateDomain("logging", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = Path.Combine(_dir, "app.config")
            });
            try
            {
                // The folder travels as domain data because the job delegate captures nothing from
                // the test instance and must read it from inside the other domain.
                domain.SetData("dir", _dir);
                domain.DoCallBack(job);
            }
            finally
            {
                // Unloading in finally releases the logging listeners' file handles even when the
                // job throws, so the files can be read and deleted afterwards.
                AppDomain.Unload(domain);
            }
        }

        private string Read(string name)
        {
            var path = Path.Combine(_dir, name);
            // A missing file reads as empty, which lets the assertions check that nothing was
            // written.
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        [Fact]
        public void WriteLogAndLogException_WriteToTheListenerFileOfTheCategory()
        {
            RunInDomain(() =>
            {
                // The true argument enables logging; both calls go to the General category's flat
                // file.
                var logHelper = new LogHelper(true);
                logHelper.WriteLog("scale connected");
                logHelper.LogException(new InvalidOperationException("outer", new TimeoutException("inner")), "while taring");
            });

            var log = Read("trace.log");
            Assert.Contains("Message: scale connected", log);
            // The expected message is the given text, then the inner and outer exception messages,
            // joined by CRLF.
            Assert.Contains("Message: while taring\r\ninner\r\nouter", log);
            Assert.Contains("Severity: Error", log);
            Assert.Contains("StackTrace - ", log);
        }

        [Fact]
        public void DisabledLogging_WritesOnlyTheApplicationErrorEntry()
        {
            RunInDomain(() =>
            {
                // With logging disabled, WriteLog and LogException write nothing, while
                // LogExceptionToEventLog still writes to the ApplicationError XML file.
                var logHelper = new LogHelper(false);
                logHelper.WriteLog("not written");
                logHelper.LogException(new Exception("not written either"));
                logHelper.LogExceptionToEventLog(new Exception("always written"));
            });

            Assert.Equal("", Read("trace.log"));
            Assert.Contains("<Message>always written</Message><Category>ApplicationError</Category>", Read("errors.xml"));
        }

        [Fact]
        public void SetLogFilePathAndPurgeFiles_MovesListenerFilesAndKeepsTheNewestRolledFiles()
        {
            var folder = Path.Combine(_dir, "Log");
            Directory.CreateDirectory(folder);
            // Four rolled files a day apart, with creation and write times set to match, so
            // "newest" is unambiguous for the purge.
            for (var day = 1; day <= 4; day++)
            {
                var rolled = Path.Combine(folder, "rolling.2024010" + day + ".log");
                File.WriteAllText(rolled, "");
                File.SetCreationTime(rolled, new DateTime(2024, 1, day));
                File.SetLastWriteTime(rolled, new DateTime(2024, 1, day));
            }

            RunInDomain(() =>
            {
                // The path is rebuilt inside the domain from domain data, for the same reason as
                // in RunInDomain.
                var logFolder = Path.Combine((string)AppDomain.CurrentDomain.GetData("dir"), "Log");
                LogHelper.SetLogFilePathAndPurgeFiles(logFolder);
                // The purge runs asynchronously.
                for (var i = 0; i < 100 && Directory.GetFiles(logFolder, "rolling.*.log").Length > 2; i++)
                    Thread.Sleep(50);
                // Written after the move, this entry shows where the General listener now writes.
                new LogHelper(true).WriteLog("after the move");
            });

            // The two files from the last two days survive; the older two were purged.
            Assert.Equal(new[] { "rolling.20240103.log", "rolling.20240104.log" },
                         Directory.GetFiles(folder, "rolling.*.log").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Contains("Message: after the move", Read("Log/trace.log"));
            // The old trace.log staying empty shows the listener was moved rather than duplicated.
            Assert.Equal("", Read("trace.log"));
            var config = Read("app.config");
            // The config file itself was rewritten to point the XML listener into the new folder,
            // and still keeps its appSettings.
            Assert.Contains(Path.Combine(folder, "errors.xml"), config);
            Assert.Contains("NumberOfLogFilesToKeep", config);
        }
    }
}
