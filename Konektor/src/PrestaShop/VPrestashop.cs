/*
 * Talks to a PrestaShop webservice for products, orders, taxes, stock, customers and addresses.
 * Reads go through a RestSharp client built in the constructor. Writes send hand-built XML through
 * an HttpWebRequest overload of Execute. Both paths send the Authorize key as the Basic user name
 * with an empty password. Combinations come from a PrestaSharp factory instead. AddProduct and
 * AddCustomer chain their calls: each creates a record, takes the id the server returns, then
 * sends a second request that needs that id, a stock update or an address.
 */
using Bukimedia.PrestaSharp;
using Bukimedia.PrestaSharp.Entities;
using Bukimedia.PrestaSharp.Factories;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace Konektor.Prestashop
{
    public class VPrestashop
    {
        /// <summary>
        /// Serves every RestSharp request; its BaseUrl also prefixes the URLs built by the
        /// string-body Execute.
        /// </summary>
        private RestClient _client;
        private ProductFactory _product;
        private CombinationFactory _combination;
        /// <summary>
        /// Keeps the raw key so the string-body Execute can build its own Basic header.
        /// </summary>
        private readonly string _autorize;

        /// <summary>
        /// Leaves every field null, so any request method then throws NullReferenceException; only
        /// the other constructor prepares the client.
        /// </summary>
        public VPrestashop()
        {

        }

        /// <summary>
        /// Timeout is in milliseconds and applies only to RestSharp calls; the string-body Execute
        /// keeps its own 25-second limit.
        /// </summary>
        public VPrestashop(string host = "http://localhost:80/", string Authorize = null, int Timeout = 60000)
        {
            if (!host.Contains("http"))
            {
                host = "http://" + host;
            }

            _client = new RestClient(host)
            {
                Timeout = Timeout
            };

            // The key goes as the Basic user name with an empty password, which is how the
            // PrestaShop webservice takes it.
            _client.Authenticator = new HttpBasicAuthenticator(Authorize, "");

            _autorize = Authorize;

            // The PrestaSharp factories get host plus /api and the same key, and they send their
            // own requests, separate from _client.
            _product = new ProductFactory(host + "/api", Authorize, "");
           _combination = new CombinationFactory(host + "/api", Authorize, "");

        }

        #region Execute

        /// <summary>
        /// Builds a RestSharp request from optional headers, parameters and a JSON body, sends it
        /// synchronously and deserializes the body into T. Only status 200 counts as success: any
        /// other code, 201 included, throws HttpException. The exception carries the response body,
        /// or RestSharp's ErrorMessage when the body is empty.
        /// </summary>
        private T Execute<T>(Method method, string path, List<Parameter> headers = null, List<Parameter> parameters = null, object Serializable = null)
        {
            var request = new RestRequest(path, method);
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // Header values are cast to string, so a Parameter whose Value is not a string
                    // throws InvalidCastException here.
                    request.AddHeader(header.Name, (string)header.Value);
                }
            }
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    request.AddParameter(parameter);
                }
            }
            if (Serializable != null)
            {
                request.AddJsonBody(Serializable);
            }

            var response = _client.Execute(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            else
            {
                var message = "";
                if (!string.IsNullOrEmpty(response.Content))
                {
                    message += response.Content;
                }
                else
                {
                    message += response.ErrorMessage;
                }

                throw new HttpException(string.Format("RestAPI zwróciło status code {0} [{1}]", response.StatusCode, message));
            }
        }

        /// <summary>
        /// Awaitable twin of the RestSharp Execute, with the same 200-only success rule and error
        /// message; every caller in this class passes Method.GET.
        /// </summary>
        private async Task<T> ExecuteAsync<T>(Method method, string path, List<Parameter> headers = null, List<Parameter> parameters = null, object Serializable = null)
        {
            var request = new RestRequest(path, method);
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    request.AddHeader(header.Name, (string)header.Value);
                }
            }
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    request.AddParameter(parameter);
                }
            }
            if (Serializable != null)
            {
                request.AddJsonBody(Serializable);
            }

            var response = await _client.ExecuteGetTaskAsync(request);

            if (response.StatusCode == HttpStatusCode.OK)
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            else
            {
                var message = "";
                if (!string.IsNullOrEmpty(response.Content))
                {
                    message += response.Content;
                }
                else
                {
                    message += response.ErrorMessage;
                }

                throw new HttpException(string.Format("RestAPI zwróciło status code {0} [{1}]", response.StatusCode, message));
            }
        }

        /// <summary>
        /// Sends a hand-built XML string for writes and returns the JSON reply deserialized into T.
        /// output_format=JSON is appended here, so path must carry no query of its own.
        /// </summary>
        private T Execute<T>(Method method, string path, string data)
        {
            // The URL is the RestSharp base address followed directly by path, with no separator
            // added.
            var request = (HttpWebRequest)WebRequest.Create(_client.BaseUrl + path + "?output_format=JSON");
            var bytes = Encoding.UTF8.GetBytes(data);

            var username = _autorize;
            var password = "";

            // The credentials are the key, a colon and an empty password, e.g. key ABC gives ABC:
            // before Base64 encoding.
            var credentials = String.Format("{0}:{1}", username, password);
            var base64 = Convert.ToBase64String(Encoding.GetEncoding("UTF-8").GetBytes(credentials));

            var authorization = "Basic " + base64;

            request.Headers.Add("Authorization", authorization);
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = 25000;
            // The declared length is the UTF-8 byte count, not the string length, so non-ASCII
            // characters count as several bytes.
            request.ContentLength = bytes.Length;
            // The enum name, e.g. POST or PUT, becomes the HTTP verb.
            request.Method = method.ToString();

            // The body must be fully written and the stream closed before GetResponse sends the
            // request.
            var requestStream = request.GetRequestStream();
            requestStream.Write(bytes, 0, bytes.Length);
            requestStream.Close();
            try
            {
                // A non-success status arrives as a WebException. Its response body becomes the
                // message of a plain Exception; one with no reply, such as a timeout, is rethrown.
                // Closing the reply frees its connection for the next request.
                using (var reader = new System.IO.StreamReader(request.GetResponse().GetResponseStream()))
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
            catch (System.Net.WebException ex)
            {
                if (ex.Response == null) throw;
                using (System.IO.Stream stream = ex.Response.GetResponseStream())
                using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                    throw new Exception(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Runs the synchronous string-body Execute on a separate task; any exception it throws
        /// surfaces when the task is awaited.
        /// </summary>
        private Task<T> ExecuteAsync<T>(Method method, string path, string data)
        {
            return Task.Factory.StartNew(() => Execute<T>(method, path, data));
        }
        #endregion
        #region Product

        /// <summary>
        /// Fetches every product in one request; display=full makes the list carry complete records
        /// rather than ids only.
        /// </summary>
        public List<Product> GetProduct()
        {
            return Execute<ProductCollectionModel>(Method.GET, "api/products?display=full&output_format=JSON").Products;
        }

        public Product GetProduct(int Id)
        {
            return Execute<ProductModel>(Method.GET, string.Format("api/products/{0}?output_format=JSON", Id)).Product;
        }

        /// <summary>
        /// Creates an active product from code, name, unit and price, then sets its stock quantity
        /// to state. The product POST must return before the stock list is read, because the list
        /// is searched for the new product's id.
        /// </summary>
        public async Task AddProduct(string code, string name,string unit, double tax, string state, decimal price)
        {
            // Price gets at most two decimals and a dot, e.g. 12.5m gives 12.5, 10m gives 10 and
            // 12.345m rounds to 12.35. Replace turns the comma of a comma-decimal culture, as in
            // 12,5, into a dot.
            var priceText = price.ToString("0.##").Replace(",", ".");
            var product = "<?xml version =\"1.0\" encoding = \"UTF-8\"?>" +
                    "<root>" +
                    "<product>" +
                    "<active>1</active>" +
                    "<associations>" +
                    "<tags api =\"tags\" nodeType = \"tag\"/>" +
                    "</associations>" +
                    "<ean13/>" +
                    "<id_tax_rules_group>1</id_tax_rules_group>" +
                    "<isbn/>" +
                    "<name>" +
                    "<language href =\"http://shop.example/presta/api/languages/1\" id = \"1\">" + SecurityElement.Escape(name) + "</language>" +
                    " </name>" +
                    "<new></new>" +
                    "<price>" + priceText + "</price>" +
                    "<reference>" + SecurityElement.Escape(code) + "</reference>" +
                    "<unity>" + SecurityElement.Escape(unit) + "</unity>" +
                    "<state >1</state>" +
                    "<upc/>" +
                    "</product>" +
                    "</root>";

            
            // Synchronous call, because the stock lookup below needs the id it returns.
            var created = Execute<ProductModel>(Method.POST, "/api/products/", product);
            // The list supplies the new product's stock record, which is then read in full. Without
            // one, First throws InvalidOperationException.
            var stocks = await GetStockAvailable();
            // IdProduct is a string, so the int id is compared as text, e.g. 57 matches "57".
            var stock = await GetStockAvailable(stocks.First(s => s.IdProduct == created.Product.Id.ToString()).Id);
            // Rebuilds the stock record with its own id and product id, and sends state as given
            // as the quantity text.
            var stockXml = "<?xml version =\"1.0\" encoding = \"UTF-8\"?>" +
                            "<root>" +
                            "<stock_available>" +
                            "<depends_on_stock>0</depends_on_stock>" +
                            "<id>" + stock.Id + "</id>" +
                            "<id_product>" + SecurityElement.Escape(stock.IdProduct) + "</id_product>" +
                            "<id_product_attribute>0</id_product_attribute>" +
                            "<id_shop>1</id_shop>" +
                            "<id_shop_group>0</id_shop_group>" +
                            "<out_of_stock>0</out_of_stock>" +
                            "<quantity>" + SecurityElement.Escape(state) + "</quantity>" +
                            "</stock_available>" + 
                            "</root>";
            // Awaited so the caller's task finishes only after the quantity is written.
            await ExecuteAsync<object>(Method.PUT, string.Format("/api/stock_availables/{0}", stock.Id), stockXml);
        }

        #endregion
        #region Order

        /// <summary>
        /// Loads all orders in full without blocking the caller; the single-order overload below is
        /// synchronous.
        /// </summary>
        public async Task<List<Order>> GetOrder()
        {
            var model = await ExecuteAsync<OrdersModel>(Method.GET, "api/orders?display=full&output_format=JSON");
            return model.Orders;
        }

        public Order GetOrder(int Id)
        {
            return Execute<OrderModel>(Method.GET, string.Format("api/orders/{0}?output_format=JSON", Id)).Order;
        }

        #endregion
        #region Tax

        public Tax GetTaxes(int id)
        {
            return Execute<TaxModel>(Method.GET, string.Format("api/taxes/{0}?output_format=JSON", id)).Tax;
        }

        #endregion
        #region StockAvailable

        /// <summary>
        /// Reads one stock record; AddProduct calls it after picking the id out of the full list.
        /// </summary>
        public async Task<StockAvailable> GetStockAvailable(int id)
        {
            var model = await ExecuteAsync<StockAvailableModel>(Method.GET, string.Format("api/stock_availables/{0}?output_format=JSON", id));
            return model.StockAvailable;
        }

        #endregion
        #region Combination

        /// <summary>
        /// Goes through the PrestaSharp factory rather than _client, so the 200-only rule of
        /// Execute does not apply here.
        /// </summary>
        public List<combination> GetCombination()
        {
            return _combination.GetAll();
        }

        #endregion
        /// <summary>
        /// Loads every stock record in full; AddProduct scans this list for a product id.
        /// </summary>
        public async Task<List<StockAvailable>> GetStockAvailable()
        {
            var model = await ExecuteAsync<StockAvailableCollectionModel>(Method.GET, "api/stock_availables?display=full&output_format=JSON");
            return model.StockAvailables;
        }



        /// <summary>
        /// Reads the webservice root's JSON reply as a list of strings; a reply of any other shape
        /// makes JsonConvert throw.
        /// </summary>
        public List<string> GetAvailableMethod()
        {
            return Execute<List<string>>(Method.GET, "api?output_format=JSON");
        }

        public Task<List<string>> GetAvailableMethodAsync()
        {
            return ExecuteAsync<List<string>>(Method.GET, "api?output_format=JSON");
        }


        public ProductOptionValue GetProductOptionValues(int id)
        {
            return Execute<ProductOptionValueModel>(Method.GET, string.Format("api/product_option_values/{0}?output_format=JSON", id)).ProductOptionValue;
        }

        /// <summary>
        /// Loads all customers and all addresses in two requests, then gives each customer the
        /// first address whose IdCustomer text equals its id. A customer with no address gets null.
        /// </summary>
        public List<Customer> GetCustomer()
        {
            var customers = Execute<CustomersModel>(Method.GET, "api/customers?display=full&output_format=JSON").Customer;
            var addresses = GetAddress();
            customers.ForEach(c => c.Address = addresses.FirstOrDefault(a => a.IdCustomer == c.Id.ToString()));
            return customers;
        }

        /// <summary>
        /// Takes two requests: the customer, then the whole address list, narrowed to the first
        /// address for this id, or null when there is none.
        /// </summary>
        public Customer GetCustomer(int id)
        {
            var customer = Execute<CustomerModel>(Method.GET, string.Format("api/customers/{0}?output_format=JSON",id)).Customer;
            customer.Address = GetAddress().FirstOrDefault(a => a.IdCustomer == id.ToString());
            return customer;
        }

        /// <summary>
        /// Creates a customer, then an address tied to the returned customer id. Returns without
        /// any request when first name, last name or mail is null or empty. A blank street, city or
        /// zip code is filled with a fixed placeholder instead.
        /// </summary>
        public async Task AddCustomer(string firstname, string lastname, string mail, string street,string housenumber, string city, string phone , string zipcode)
        {
            if(string.IsNullOrEmpty(firstname) || string.IsNullOrEmpty(lastname) || string.IsNullOrEmpty(mail))
            {
                return;
            }


            // Null parts join as empty text, so a missing street and house number leave a single
            // space, which the whitespace check below catches.
            var address = street +" "+ housenumber;

            if (string.IsNullOrWhiteSpace(address))
            {
                address = "Brak danych";
            }
            if (string.IsNullOrEmpty(city))
            {
                city = "Brak danych";
            }
            if (string.IsNullOrEmpty(zipcode))
            {
                zipcode = "Brak danych";
            }
            // User text goes through SecurityElement.Escape so that characters such as & and <
            // cannot break the XML.
            var xmlCustomer = "<?xml version =\"1.0\" encoding = \"UTF-8\"?>" + 
                                "<root>" + 
                                    "<customer>" + 
                                    "<active>1</active>" + 
                                    "<company/>" + 
                                    "<email>" + SecurityElement.Escape(mail) + "</email>" +
                                    "<firstname>" + SecurityElement.Escape(firstname) + "</firstname>" + 
                                    "<lastname>" + SecurityElement.Escape(lastname) + "</lastname>" + 
                                    "<passwd>CUSTOMER_PASSWORD_PLACEHOLDER</passwd>" + 
                                    "</customer>" + 
                                "</root>";

            // Posted synchronously because the address below needs the id the server assigns.
            var model = Execute<CustomerModel>(Method.POST, "/api/customers/", xmlCustomer);
            var customerId = model.Customer.Id;
            

            // The street line is cut to its first 32 characters, e.g. a 40-character street keeps
            // 32; shorter text and the placeholder pass unchanged.
            if (address.Length > 32)
                address = address.Substring(0, 32);

            // The mail doubles as the address alias; phone has no placeholder and is sent as
            // given.
            var xmlAddress = "<?xml version =\"1.0\" encoding = \"UTF-8\"?>" + 
                                "<root>" +
                                    "<address>" +
                                        "<address1>"+ SecurityElement.Escape(address)+"</address1>"+ 
                                        "<alias>" + SecurityElement.Escape(mail) + "</alias>" +
                                        "<city>"+ SecurityElement.Escape(city)+"</city>" +
                                        "<company />" +
                                        "<firstname>"+ SecurityElement.Escape(firstname)+"</firstname>" +
                                        "<id_country>14</id_country>" +
                                        "<id_customer>"+customerId+"</id_customer>" +
                                        "<lastname>"+ SecurityElement.Escape(lastname) +"</lastname>" + 
                                        "<phone>"+ SecurityElement.Escape(phone) +"</phone>" +
                                        "<postcode>"+ SecurityElement.Escape(zipcode) +"</postcode>" +
                                    "</address >" + 
                                "</root >";

            // Awaited so the caller's task ends only after the address is stored.
            await ExecuteAsync<object>(Method.POST, "/api/addresses/", xmlAddress);
        }

        /// <summary>
        /// Loads every address in full; both GetCustomer overloads call this to attach addresses.
        /// </summary>
        public List<Address> GetAddress()
        {
            return Execute<AddressCollectionModel>(Method.GET, "api/addresses?display=full&output_format=JSON").Addresses;
        }

        public Address GetAddress(int id)
        {
            return Execute<AddressModel>(Method.GET, string.Format("api/addresses/{0}?output_format=JSON",id)).Address;
        }

    }
}
