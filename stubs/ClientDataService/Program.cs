// Starts the stand-in for ClientDataService.svc on the appSettings Host and Port (or the two
// arguments host port) and serves until the process is stopped.
using System;
using System.Configuration;
using System.Threading;

namespace ClientDataService
{
    static class Program
    {
        static void Main(string[] args)
        {
            var host = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Host"];
            var port = int.Parse(args.Length > 1 ? args[1] : ConfigurationManager.AppSettings["Port"]);
            using (ClientDataService.Open(host, port))
            {
                Console.WriteLine("ClientDataService listening on http://{0}:{1}{2}", host, port, ClientDataService.Path);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
