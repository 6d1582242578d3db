// Starts the Quarovel stand-ins: the OData services at the ServiceUrl setting and the sign-in
// service at the AuthenticationUrl setting (Quarovel.exe.config), loaded from a JSON data file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace Quarovel
{
    public static class Program
    {
        /// <summary>
        /// Reads the data file: ApiKey, PageSize, Accounts, and the sets of each service.
        /// Strings in the form yyyy-MM-ddTHH:mm:ss become dates.
        /// </summary>
        public static Dictionary<string, object> Load(string json)
        {
            return (Dictionary<string, object>)Dates(new JavaScriptSerializer().DeserializeObject(json));
        }

        static object Dates(object value)
        {
            DateTime date;
            if (value is Dictionary<string, object> bag)
            {
                foreach (var key in bag.Keys.ToList())
                    bag[key] = Dates(bag[key]);
                return bag;
            }
            if (value is object[] list)
                return list.Select(Dates).ToArray();
            if (value is string text && text.Length == 19 && text[10] == 'T' && DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
                return date;
            return value;
        }

        public static List<Dictionary<string, object>> Accounts(Dictionary<string, object> data)
        {
            return ((IEnumerable)data["Accounts"]).Cast<Dictionary<string, object>>().ToList();
        }

        public static void Main(string[] args)
        {
            var file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quarovel-data.json");
            var data = Load(File.ReadAllText(file));
            var service = new QuarovelDataService(ConfigurationManager.AppSettings["ServiceUrl"], data);
            var host = AuthenticationService.Host(ConfigurationManager.AppSettings["AuthenticationUrl"], Accounts(data));
            service.Start();
            host.Open();
            Console.WriteLine("Quarovel stand-in: data at {0}, sign-in at {1}. Enter ends it.",
                ConfigurationManager.AppSettings["ServiceUrl"], ConfigurationManager.AppSettings["AuthenticationUrl"]);
            if (Console.ReadLine() == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            host.Close();
            service.Stop();
        }
    }
}
