/*
 * Starts an updater from a copy in the temp folder, passing it the installation directory. Main
 * lets one instance through a named mutex, takes the text after the last colon of the first
 * argument as the command, copies the updater and DotNetZip.dll to the temp folder, then launches
 * the copy. Without arguments nothing is done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MITEVEX.LANNERO.ScaleIntegration.Starter
{
    class Program
    {
        private static string command = "";

        [STAThread]
        static void Main(string[] args)
        {


            // A second starter launched while the named mutex is held returns at once.
            Mutex mutex = new Mutex(true, "ScaleStarter", out var isFirstInstance);
            if (!isFirstInstance)
            {
                return;
            }

            if (args.Any())
            {
                var action = args[0];
                // For example "update:install" gives "install", and an argument without a colon is
                // used whole.
                command = action.Split(':').Last();
                var currentInstallationDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                CopyUpdaterToTempFolder(currentInstallationDirectory);
                var updaterPath = Path.Combine(Path.GetTempPath(), "MITEVEX.LANNERO.ScaleIntegration.Updater.exe");
                // The updater gets one string of the escaped command and the quoted directory,
                // separated by a pipe.
                Process.Start(updaterPath, QuoteArgumentPart(command) + "|" + "\"" + currentInstallationDirectory + "\"");
            }
        }

        /// <summary>
        /// Quotes the value by Windows command-line rules. For example a\"b becomes "a\\\"b", and
        /// x\ becomes "x\\".
        /// </summary>
        private static string QuoteArgumentPart(string value)
        {
            var builder = new StringBuilder("\"");
            // Backslashes are counted until the next character shows whether they precede a quote
            // and must be doubled.
            var backslashes = 0;
            foreach (var c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }
                backslashes = 0;
                builder.Append(c);
            }
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
        private static void CopyUpdaterToTempFolder(string currentInstallationDirectory)
        {
            var filesToCopy = new List<string>();
            filesToCopy.Add("DotNetZip.dll");
            filesToCopy.Add("MITEVEX.LANNERO.ScaleIntegration.Updater.exe");

            foreach (var filename in filesToCopy)
            {
                var existingPath = Path.Combine(currentInstallationDirectory, filename);
                var desiredPath = Path.Combine(Path.GetTempPath(), filename);
                // File.Copy without overwrite throws if the target exists, so any old copy is
                // deleted first.
                if (File.Exists(desiredPath))
                {
                    File.Delete(desiredPath);
                }
                File.Copy(existingPath, desiredPath);
            }
        }

    }
}
