// Stand-in for the shop servers: one HttpListener on 127.0.0.1 serving, from data held in memory,
// the PrestaShop web service paths (under /api, Basic auth with the key as user) and the
// WooCommerce v3 REST API (under /wp-json/wc/v3, consumer key and secret as query parameters).
// Usage: ShopServer.exe <port> <data.json>
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ShopServer
{
    static class Program
    {
        private static JObject _data;

        static void Main(string[] args)
        {
            _data = JObject.Parse(File.ReadAllText(args[1]));
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"Shop stand-in on http://127.0.0.1:{args[0]}/");
            while (true)
            {
                var context = listener.GetContext();
                int status;
                string body;
                try
                {
                    lock (_data)
                        (status, body) = Handle(context.Request);
                }
                catch (Exception ex)
                {
                    (status, body) = (500, JsonConvert.SerializeObject(new { error = ex.Message }));
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static (int, string) Handle(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (path.Length > 0 && path[0] == "api")
                return Presta(request, path.Skip(1).ToArray(), body);
            if (path.Length > 3 && string.Join("/", path.Take(3)) == "wp-json/wc/v3")
                return Woo(request, path.Skip(3).ToArray(), body);
            return (404, "{}");
        }

        private static (int, string) Presta(HttpListenerRequest request, string[] path, string body)
        {
            var shop = (JObject)_data["presta"];
            var header = request.Headers["Authorization"] ?? "";
            var user = header.StartsWith("Basic ") ? Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':')[0] : "";
            if (user != (string)_data["presta_key"])
                return (401, "{\"errors\":[{\"code\":17,\"message\":\"401 Unauthorized\"}]}");
            if (path.Length == 0)
                return (200, shop["api"].ToString());

            var resource = path[0];
            var singular = resource == "addresses" ? "address" : resource.TrimEnd('s');
            var records = (JArray)shop[resource];
            if (records == null)
                return (404, "{}");
            if (request.HttpMethod == "POST")
            {
                // Nested elements other than translated fields are dropped by FromXml, so posted
                // associations are not stored, unlike in PrestaShop, which keeps them.
                var record = FromXml(XDocument.Parse(body).Root.Elements().First());
                record["id"] = records.Count == 0 ? 1 : records.Max(r => (int)r["id"]) + 1;
                records.Add(record);
                if (resource == "products")
                {
                    var stock = (JArray)shop["stock_availables"];
                    stock.Add(new JObject { ["id"] = stock.Max(r => (int)r["id"]) + 1, ["id_product"] = record["id"].ToString(), ["id_product_attribute"] = "0", ["quantity"] = "0" });
                }
                return (201, new JObject { [singular] = record }.ToString());
            }
            // As the web service does, a list without display=full holds the records' ids only.
            if (path.Length == 1)
                return (200, new JObject { [resource] = request.QueryString["display"] == "full" ? records : new JArray(records.Select(r => new JObject { ["id"] = r["id"] })) }.ToString());

            var found = records.FirstOrDefault(r => r["id"].ToString() == path[1]);
            if (found == null)
                return (404, "{\"errors\":[{\"code\":87,\"message\":\"Nie znaleziono\"}]}");
            if (request.HttpMethod == "PUT")
                ((JObject)found).Merge(FromXml(XDocument.Parse(body).Root.Elements().First()));
            return (200, new JObject { [singular] = found }.ToString());
        }

        /// <summary>
        /// A record of the XML bodies the client sends: one field per element, a translated field
        /// (name/language) as its text, nested lists (associations) left out.
        /// </summary>
        private static JObject FromXml(XElement element)
        {
            var record = new JObject();
            foreach (var field in element.Elements())
            {
                if (field.Element("language") != null)
                    record[field.Name.LocalName] = field.Element("language").Value;
                else if (!field.HasElements)
                    record[field.Name.LocalName] = field.Value;
            }
            return record;
        }

        private static (int, string) Woo(HttpListenerRequest request, string[] path, string body)
        {
            var shop = (JObject)_data["woo"];
            // Keys are taken from the query string even over plain http, where WooCommerce itself
            // requires OAuth 1.0a signing.
            if (request.QueryString["consumer_key"] != (string)_data["woo_key"] || request.QueryString["consumer_secret"] != (string)_data["woo_secret"])
                return (401, "{\"code\":\"woocommerce_rest_authentication_error\",\"message\":\"Nieprawidłowy klucz\"}");

            var id = path.Length > 1 && int.TryParse(path.Last(), out var n) ? n : (int?)null;
            var resource = string.Join("/", id == null ? path : path.Take(path.Length - 1));
            var records = (JArray)shop[resource];
            if (records == null)
                return (404, "{}");
            if (request.HttpMethod == "POST")
            {
                var record = JObject.Parse(body);
                record["id"] = records.Count == 0 ? 1 : records.Max(r => (int)r["id"]) + 1;
                records.Add(record);
                return (201, record.ToString());
            }
            if (id != null)
            {
                var found = records.FirstOrDefault(r => (int)r["id"] == id);
                return found == null ? (404, "{\"code\":\"woocommerce_rest_invalid_id\"}") : (200, found.ToString());
            }
            // Only page and per_page are honoured, and per_page without WooCommerce's cap of 100;
            // other list parameters are ignored and records come in stored order, not newest first
            // as WooCommerce sorts them by default.
            var perPage = int.Parse(request.QueryString["per_page"] ?? "10");
            var page = int.Parse(request.QueryString["page"] ?? "1");
            return (200, new JArray(records.Skip((page - 1) * perPage).Take(perPage)).ToString());
        }
    }
}
