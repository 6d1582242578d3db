// Stand-in for the Quarovel shop-management OData services (RepairOrder/JobService.svc,
// RepairOrder/CustomerService.svc, Shop/ShopService.svc) that QuarovelServices queries.
// An HttpListener answering OData v2 Atom: eq/and filters, $top, $expand, $select, /$count,
// server paging with next links, and POST of new entities, which it keeps. Every request must
// carry the apiKey header with the configured key and a shop_id header; only that shop's rows
// are visible.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Quarovel
{
    public class QuarovelDataService
    {
        static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        static readonly XNamespace D = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        static readonly XNamespace M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        static readonly string[] Services = { "RepairOrder/JobService.svc/", "RepairOrder/CustomerService.svc/", "Shop/ShopService.svc/" };

        readonly HttpListener _listener = new HttpListener();
        readonly string _apiKey;
        readonly int _pageSize;

        /// <summary>Entity sets by "service/set", each row a property bag; nested bags with an Id are entities.</summary>
        public Dictionary<string, List<Dictionary<string, object>>> Sets { get; } = new Dictionary<string, List<Dictionary<string, object>>>();

        /// <param name="serviceUrl">Base address to listen on, e.g. http://127.0.0.1:8085/</param>
        /// <param name="data">Parsed seed: ApiKey, PageSize and one object per service path holding its sets.</param>
        public QuarovelDataService(string serviceUrl, IDictionary<string, object> data)
        {
            _apiKey = (string)data["ApiKey"];
            _pageSize = (int)data["PageSize"];
            foreach (var service in Services)
                foreach (var set in (IDictionary<string, object>)data[service.TrimEnd('/')])
                    Sets[service + set.Key] = ((IEnumerable)set.Value).Cast<Dictionary<string, object>>().ToList();
            _listener.Prefixes.Add(serviceUrl);
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            _listener.Close();
        }

        void OnRequest(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
                _listener.BeginGetContext(OnRequest, null);
            }
            catch (ObjectDisposedException) { return; }
            catch (HttpListenerException) { return; }

            var response = context.Response;
            try
            {
                lock (Sets) Answer(context.Request, response);
            }
            catch (Exception e)
            {
                Write(response, 400, "text/plain", e.Message);
            }
        }

        void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.Headers["apiKey"] != _apiKey)
            {
                Write(response, 401, "text/plain", "Unknown apiKey");
                return;
            }
            var shopId = request.Headers["shop_id"];
            if (string.IsNullOrEmpty(shopId))
            {
                Write(response, 400, "text/plain", "shop_id header missing");
                return;
            }

            var path = request.Url.AbsolutePath.TrimStart('/');
            var service = Services.FirstOrDefault(s => path.StartsWith(s));
            var match = service == null ? null : Regex.Match(path.Substring(service.Length), @"^(\w+)(?:\(\))?(/\$count)?$");
            if (match == null || !match.Success || !Sets.ContainsKey(service + match.Groups[1].Value))
            {
                Write(response, 404, "text/plain", "Resource not found");
                return;
            }
            var setName = match.Groups[1].Value;
            var rows = Sets[service + setName];
            var serviceRoot = request.Url.GetLeftPart(UriPartial.Authority) + "/" + service;

            if (request.HttpMethod == "POST")
            {
                var entry = XElement.Load(request.InputStream);
                var row = entry.Descendants(M + "properties").Elements().ToDictionary(p => p.Name.LocalName, ReadValue);
                if (!Equals(row["ShopId"], shopId))
                {
                    Write(response, 403, "text/plain", "Entity belongs to another shop");
                    return;
                }
                row["Id"] = rows.Select(r => (int)r["Id"]).DefaultIfEmpty(0).Max() + 1;
                rows.Add(row);
                Console.WriteLine("kept {0}({1}): {2}", setName, row["Id"], string.Join(", ", row.Where(p => p.Value != null).Select(p => p.Key + "=" + Literal(p.Value))));
                response.AddHeader("Location", serviceRoot + setName + "(" + row["Id"] + ")");
                Write(response, 201, "application/atom+xml;type=entry;charset=utf-8", Document(serviceRoot, EntryXml(serviceRoot, setName, row, new string[0], null)));
                return;
            }

            // Not System.Web's HttpUtility: under Mono it swaps the host's configuration system.
            var query = request.Url.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p.Length > 1 ? p[1] : ""));
            var found = rows.Where(r => Equals(r["ShopId"], shopId) && Matches(r, query.TryGetValue("$filter", out var filter) ? filter : null)).OrderBy(r => (int)r["Id"]).ToList();

            if (match.Groups[2].Success)
            {
                Write(response, 200, "text/plain;charset=utf-8", found.Count.ToString(CultureInfo.InvariantCulture));
                return;
            }

            string value;
            if (query.TryGetValue("$skiptoken", out value))
                found = found.Where(r => (int)r["Id"] > int.Parse(value, CultureInfo.InvariantCulture)).ToList();
            if (query.TryGetValue("$top", out value))
                found = found.Take(int.Parse(value, CultureInfo.InvariantCulture)).ToList();

            var expand = (query.TryGetValue("$expand", out value) ? value : "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var select = query.TryGetValue("$select", out value) ? value.Split(',') : null;
            var feed = new XElement(Atom + "feed",
                new XElement(Atom + "title", new XAttribute("type", "text"), setName),
                new XElement(Atom + "id", serviceRoot + setName),
                new XElement(Atom + "updated", XmlNow()),
                found.Take(_pageSize).Select(r => EntryXml(serviceRoot, setName, r, expand, select)));

            if (found.Count > _pageSize)
            {
                query["$skiptoken"] = found[_pageSize - 1]["Id"].ToString();
                var next = new UriBuilder(request.Url) { Query = string.Join("&", query.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value))) };
                feed.Add(new XElement(Atom + "link", new XAttribute("rel", "next"), new XAttribute("href", next.Uri.AbsoluteUri)));
            }
            Write(response, 200, "application/atom+xml;type=feed;charset=utf-8", Document(serviceRoot, feed));
        }

        /// <summary>
        /// Supports only what the client sends: comparisons "Path eq literal" joined by "and".
        /// </summary>
        static bool Matches(Dictionary<string, object> row, string filter)
        {
            if (string.IsNullOrEmpty(filter))
                return true;
            var terms = Regex.Matches(filter, @"([\w/]+) eq ('(?:[^']|'')*'|[^ )]+)").Cast<Match>().ToList();
            var rest = Regex.Replace(Regex.Replace(filter, @"([\w/]+) eq ('(?:[^']|'')*'|[^ )]+)", ""), @"[()\s]|\band\b", "");
            if (terms.Count == 0 || rest.Length > 0)
                throw new NotSupportedException("Unsupported $filter: " + filter);

            return terms.All(t =>
            {
                object value = row;
                foreach (var part in t.Groups[1].Value.Split('/'))
                    value = value is IDictionary<string, object> bag && bag.TryGetValue(part, out var v) ? v : null;
                var literal = t.Groups[2].Value;
                literal = literal.StartsWith("'") ? literal.Substring(1, literal.Length - 2).Replace("''", "'") : literal;
                return literal == "null" ? value == null : value != null && Literal(value) == literal;
            });
        }

        static string Literal(object value)
        {
            return value is bool b ? (b ? "true" : "false")
                : value is DateTime d ? d.ToString("s", CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        static object ReadValue(XElement property)
        {
            if ((string)property.Attribute(M + "null") == "true")
                return null;
            switch ((string)property.Attribute(M + "type"))
            {
                case "Edm.Int32": return int.Parse(property.Value, CultureInfo.InvariantCulture);
                case "Edm.Double": return double.Parse(property.Value, CultureInfo.InvariantCulture);
                case "Edm.Boolean": return bool.Parse(property.Value);
                case "Edm.DateTime": return DateTime.Parse(property.Value, CultureInfo.InvariantCulture);
                default: return property.Value;
            }
        }

        /// <summary>
        /// Nested bags with an Id are navigation entities, written inline only when expanded
        /// (paths like "Vehicle/Color" expand one level further); lists are navigation feeds.
        /// </summary>
        static XElement EntryXml(string serviceRoot, string setName, Dictionary<string, object> row, string[] expand, string[] select)
        {
            var href = setName + "(" + row["Id"] + ")";
            var entry = new XElement(Atom + "entry",
                new XElement(Atom + "id", serviceRoot + href),
                new XElement(Atom + "title", new XAttribute("type", "text")),
                new XElement(Atom + "updated", XmlNow()),
                new XElement(Atom + "author", new XElement(Atom + "name")),
                new XElement(Atom + "link", new XAttribute("rel", "edit"), new XAttribute("href", href)));

            foreach (var nav in row.Where(p => IsEntity(p.Value) || p.Value is IEnumerable && !(p.Value is string)))
            {
                if (!expand.Any(e => e == nav.Key || e.StartsWith(nav.Key + "/")))
                    continue;
                var inner = expand.Where(e => e.StartsWith(nav.Key + "/")).Select(e => e.Substring(nav.Key.Length + 1)).ToArray();
                var navSet = nav.Key.EndsWith("s") ? nav.Key : nav.Key + "s";
                object inline = IsEntity(nav.Value)
                    ? EntryXml(serviceRoot, navSet, (Dictionary<string, object>)nav.Value, inner, null)
                    : new XElement(Atom + "feed",
                        new XElement(Atom + "title", new XAttribute("type", "text"), nav.Key),
                        new XElement(Atom + "id", serviceRoot + href + "/" + nav.Key),
                        new XElement(Atom + "updated", XmlNow()),
                        ((IEnumerable)nav.Value).Cast<Dictionary<string, object>>().Select(r => EntryXml(serviceRoot, navSet, r, inner, null)));
                entry.Add(new XElement(Atom + "link",
                    new XAttribute("rel", "http://schemas.microsoft.com/ado/2007/08/dataservices/related/" + nav.Key),
                    new XAttribute("type", "application/atom+xml;type=" + (IsEntity(nav.Value) ? "entry" : "feed")),
                    new XAttribute("title", nav.Key),
                    new XAttribute("href", href + "/" + nav.Key),
                    new XElement(M + "inline", inline)));
            }

            var properties = row.Where(p => !IsEntity(p.Value) && !(p.Value is IEnumerable && !(p.Value is string)) && (select == null || select.Contains(p.Key)));
            entry.Add(new XElement(Atom + "content", new XAttribute("type", "application/xml"),
                new XElement(M + "properties", properties.Select(p => PropertyXml(p.Key, p.Value)))));
            return entry;
        }

        static bool IsEntity(object value)
        {
            return value is Dictionary<string, object> bag && bag.ContainsKey("Id");
        }

        static XElement PropertyXml(string name, object value)
        {
            var property = new XElement(D + name);
            if (value == null)
                property.Add(new XAttribute(M + "null", "true"));
            else if (value is Dictionary<string, object> complex)
                property.Add(complex.Select(p => PropertyXml(p.Key, p.Value)));
            else
            {
                var type = value is int ? "Edm.Int32" : value is bool ? "Edm.Boolean" : value is DateTime ? "Edm.DateTime"
                    : value is double || value is decimal ? "Edm.Double" : null;
                if (type != null)
                    property.Add(new XAttribute(M + "type", type));
                property.Add(Literal(value));
            }
            return property;
        }

        static string XmlNow()
        {
            return DateTime.UtcNow.ToString("s", CultureInfo.InvariantCulture) + "Z";
        }

        static string Document(string serviceRoot, XElement root)
        {
            root.Add(new XAttribute(XNamespace.Xml + "base", serviceRoot),
                new XAttribute(XNamespace.Xmlns + "d", D), new XAttribute(XNamespace.Xmlns + "m", M));
            return "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + root.ToString(SaveOptions.DisableFormatting);
        }

        static void Write(HttpListenerResponse response, int status, string contentType, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.AddHeader("DataServiceVersion", "2.0;");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
