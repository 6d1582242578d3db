using System;
using System.Windows.Forms;
using MITEVEX.LANNERO.Adapter;
using MITEVEX.LANNERO.ScaleIntegration.Updater;
using MITEVEX.LANNERO.ScaleIntegration.ScaleClient.ScaleManager;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleClient
{
    static class Program
    {
        /// <summary>
        /// Started by the updater with one argument, the command "key=value,key=value": host and
        /// port of the server, mixaccountid, applicationid and showenvironmentalinformation. Other
        /// keys (those of the updater) are ignored.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var command = CommandParser.RetrieveCommands(args[0]);

            HostManager.Host = command["host"];
            HostManager.Port = int.Parse(command["port"]);
            var parameter = new ScaleManagerParameter
            {
                MixAccountId = int.Parse(command["mixaccountid"]),
                ApplicationId = int.Parse(command["applicationid"]),
                ShowEnvironmentalInformation = command.ContainsKey("showenvironmentalinformation") && bool.Parse(command["showenvironmentalinformation"])
            };

            // The mix label converts the pours through this map.
            UnitConversionAdapter.CreateMappingForScale();

            Application.EnableVisualStyles();
            var container = new ScaleManagerContainer(parameter);
            container.Shown += delegate { container.InitializeView(); };
            Application.Run(container);
        }
    }
}
