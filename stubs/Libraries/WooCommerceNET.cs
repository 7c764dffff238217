// Stand-in for the WooCommerceNET client library: the v3 objects and fields Konektor reads and
// writes, and their calls to the shop's REST API (consumer key and secret sent with each request).
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using WooCommerceNET.Base;

namespace WooCommerceNET
{
    public class RestAPI
    {
        private static readonly HttpClient _http = new HttpClient();
        private readonly string _url;
        private readonly string _key;
        private readonly string _secret;

        /// <summary>
        /// enableSsl is ignored: the key and secret always go in the query string, also over http,
        /// where WooCommerceNET signs each request with OAuth 1.0a instead.
        /// </summary>
        public RestAPI(string URL, string consumerKey, string consumerSecret, bool enableSsl = true)
        {
            _url = URL.TrimEnd('/') + "/";
            _key = consumerKey;
            _secret = consumerSecret;
        }

        internal async Task<string> SendAsync(HttpMethod method, string endpoint, Dictionary<string, string> parms = null, string json = null)
        {
            var query = new Dictionary<string, string>(parms ?? new Dictionary<string, string>())
            {
                ["consumer_key"] = _key,
                ["consumer_secret"] = _secret
            };
            var uri = _url + endpoint + "?" + string.Join("&", query.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? "")));
            var request = new HttpRequestMessage(method, uri);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            using (var response = await _http.SendAsync(request))
            {
                var body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    throw new Exception($"{(int)response.StatusCode} {response.ReasonPhrase}: {body}");
                return body;
            }
        }
    }
}

namespace WooCommerceNET.Base
{
    public class WCItem<T>
    {
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
        private readonly RestAPI _api;
        private readonly string _endpoint;

        public WCItem(RestAPI api, string endpoint)
        {
            _api = api;
            _endpoint = endpoint;
        }

        public async Task<List<T>> GetAll(Dictionary<string, string> parms = null)
        {
            return JsonConvert.DeserializeObject<List<T>>(await _api.SendAsync(HttpMethod.Get, _endpoint, parms));
        }

        public async Task<T> Get(int id)
        {
            return JsonConvert.DeserializeObject<T>(await _api.SendAsync(HttpMethod.Get, $"{_endpoint}/{id}"));
        }

        public async Task<T> Add(T item)
        {
            return JsonConvert.DeserializeObject<T>(await _api.SendAsync(HttpMethod.Post, _endpoint, null, JsonConvert.SerializeObject(item, _settings)));
        }
    }
}

namespace WooCommerceNET.WooCommerce.v3
{
    /// <summary>
    /// Only five endpoints here; WooCommerceNET's WCObject also offers others, such as coupons and
    /// reports.
    /// </summary>
    public class WCObject
    {
        public WCObject(RestAPI api)
        {
            Category = new WCItem<ProductCategory>(api, "products/categories");
            TaxRate = new WCItem<TaxRate>(api, "taxes");
            Product = new WCItem<Product>(api, "products");
            Customer = new WCItem<Customer>(api, "customers");
            Order = new WCItem<Order>(api, "orders");
        }

        public WCItem<ProductCategory> Category { get; }
        public WCItem<TaxRate> TaxRate { get; }
        public WCItem<Product> Product { get; }
        public WCItem<Customer> Customer { get; }
        public WCItem<Order> Order { get; }
    }

    public class ProductCategory
    {
        public int? id { get; set; }
    }

    public class TaxRate
    {
        public string country { get; set; }
        public string rate { get; set; }
        [JsonProperty("class")]
        public string _class { get; set; }
    }

    /// <summary>
    /// These models hold only a few of the v3 fields, so any other field the shop returns is
    /// dropped on reading, while the library's classes carry it.
    /// </summary>
    public class Product
    {
        public int? id { get; set; }
        public string name { get; set; }
        public decimal? price { get; set; }
        public decimal? regular_price { get; set; }
        public int? stock_quantity { get; set; }
        public string tax_class { get; set; }
    }

    public class Customer
    {
        public int? id { get; set; }
        public string email { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public CustomerShipping shipping { get; set; }
    }

    public class CustomerShipping
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string company { get; set; }
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string city { get; set; }
        public string postcode { get; set; }
        public string country { get; set; }
    }

    public class Order
    {
        public string order_key { get; set; }
        public int? customer_id { get; set; }
        public OrderShipping shipping { get; set; }
        public List<OrderLineItem> line_items { get; set; }
    }

    public class OrderShipping : CustomerShipping
    {
    }

    public class OrderLineItem
    {
        public int? product_id { get; set; }
        public string name { get; set; }
        public decimal? quantity { get; set; }
        public decimal? price { get; set; }
        public decimal? total_tax { get; set; }
    }
}
