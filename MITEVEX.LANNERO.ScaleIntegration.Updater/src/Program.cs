/*
 * Updates the scale client from an HTTP update server when the server reports a newer version,
 * then starts the client with the same command.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MITEVEX.LANNERO.ScaleIntegration.Updater
{
    class Program
    {
        private const string ScaleClientExe = "MITEVEX.LANNERO.ScaleIntegration.ScaleClient.exe";

        // args: one argument "command"|"directory"; the command carries updatehost and updateport.
        static void Main(string[] args)
        {
            // The arguments are joined back with spaces and split at the first '|' only, so the
            // argument must contain one. The quotes around each half are then trimmed.
            var parts = string.Join(" ", args).Split(new[] { '|' }, 2);
            var command = parts[0].Trim('"');
            var directory = parts[1].Trim('"');
            var commands = CommandParser.RetrieveCommands(command);
            var updateServer = new UriBuilder("http", commands["updatehost"], int.Parse(commands["updateport"])).Uri;

            var scaleClientPath = Path.Combine(directory, ScaleClientExe);
            // A missing client counts as version 0.0.
            var installedVersion = File.Exists(scaleClientPath) ? AssemblyName.GetAssemblyName(scaleClientPath).Version : new Version(0, 0);
            var serverVersion = UpdateManager.CheckForUpdates(new Uri(updateServer, "version.txt"));
            if (VersionHelper.ParseVersionValue(serverVersion) > VersionHelper.ParseVersionValue(installedVersion))
            {
                UpdateManager.UpdateScaleFiles(new Uri(updateServer, "ScaleClient.zip"), directory);
            }

            // The client is started whether or not an update ran. Re-quoting keeps the command as
            // one argument, which the client reads as args[0].
            Process.Start(scaleClientPath, "\"" + command + "\"");
        }
    }
}
