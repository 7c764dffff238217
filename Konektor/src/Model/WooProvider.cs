/*
 * Wraps the WooCommerce REST API v3 client behind IWooProvider and maps shop data to and from the
 * V* models. Init builds the single WCObject held in _connection, which every other method uses,
 * so Init must be called first. Reads pull all products, customers and orders through
 * WCItemExtension.GetAll and reshape them. Products also read the PL tax rates to set each
 * product's tax as a fraction, and orders make one extra customer request per registered buyer.
 * Writes send new products and customers and return the caller's object as passed in.
 */
using Konektor.Config.Model;
using Konektor.Common;
using Konektor.Extension;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;

namespace Konektor.Model
{
    internal class WooProvider : IWooProvider
    {
        /// <summary>
        /// Created in Init and null until then, so any other method called first fails with a
        /// NullReferenceException.
        /// </summary>
        private WCObject _connection;

        public void Init(WooConnection connection)
        {
            // The base URL is the server address with the wc/v3 REST path appended, so Server is
            // expected without a trailing slash; one would give a double slash before wp-json.
            // Token and Secret become the consumer key and secret.
            _connection = new WooCommerceNET.WooCommerce.v3.WCObject(new RestAPI(
                URL: $"{connection.Server}/wp-json/wc/v3/",
                consumerKey: connection.Token,
                consumerSecret: connection.Secret,
                enableSsl: true
            ));
        }

        public void TryConnect()
        {
            // Blocks the caller until the check finishes. Task.Run moves the call onto the thread
            // pool, so the blocking Wait does not depend on the caller's synchronization context.
            // A failure surfaces from Wait as an AggregateException.
            Task.Run(() => TryConnectAsync()).Wait();
        }

        public Task TryConnectAsync()
        {
            // Connectivity is probed by listing categories. The list itself is discarded, and a
            // faulted task signals that the request failed.
            return _connection.Category.GetAll();
        }

        public async Task<List<VProduct>> GetProductsAsync()
        {
            // Tax rates are loaded once per call and only the PL entries are kept, so the
            // per-product lookups below search this short list instead of querying again.
            var taxClasses = await _connection.TaxRate.GetAll();

            var tax = taxClasses.Where(t => t.country == "PL")
                     .ToList();

            var products = await WCItemExtension.GetAll<Product>(_connection.Product, null);

            var r = products.Select(w =>
            {
                // Codes put a wc_ prefix on the shop id. GetOrdersAsync builds line-item codes the
                // same way from product_id, so order lines match these products. A missing stock
                // or price becomes 0.
                VProduct product = new VProduct
                {
                    Name = w.name,
                    Code = $"wc_{w.id}",
                    Quantity = w.stock_quantity ?? 0,
                    Price = w.price ?? 0,
                    Unit = "szt"
                };

                // A product with no tax class uses the PL rate whose class is standard. Rates are
                // percent strings parsed with the invariant culture and divided by 100, e.g.
                // "23.0000" gives 0.23.
                if (string.IsNullOrEmpty(w.tax_class))
                {
                    TaxRate rate = tax.Find(t => t._class == "standard");

                    if (rate != null)
                    {
                        product.Tax = (double.Parse(rate.rate, CultureInfo.InvariantCulture) / 100);
                    }
                    else
                    {
                        product.Tax = 0;
                    }
                }
                else
                {
                    // A class with no PL rate gives 0, as for "standard" above.
                    product.Tax = double.Parse(tax.Find(t => t._class == w.tax_class)?.rate ?? "0", CultureInfo.InvariantCulture) / 100;
                }

                return product;
            });

            // Select is lazy, so the mapping above runs here, after both awaits have completed.
            return r.ToList();
        }

        public async Task<VProduct> AddProductAsync(VProduct value)
        {
            // Only the name and price are sent, with the price also used as regular_price. The
            // product the shop creates is not read back, so value keeps its own Code.
            var p = new WooCommerceNET.WooCommerce.v3.Product
            {
                name = value.Name,
                price = value.Price,
                regular_price = value.Price
            };

            await _connection.Product.Add(p);

            return value;
        }

        public Task<VOrder> AddOrderAsync(VOrder order)
        {
            throw new NotImplementedException();
        }

        public async Task<VCustomer> AddCustomerAsync(VCustomer value)
        {
            #region Customer-WooCommerce

            /** 
             * Some systems like website or POS which allow to sell products to unregistered users. 
             * In this case order is placed without email and WooCommerce tries to register this user, which is impossible, so whole API call crashes.
             * To prevent this scenario, customers without email are not sent.
             */

            if (!string.IsNullOrEmpty(value.Email))
            {

                var customer = new WooCommerceNET.WooCommerce.v3.Customer
                {
                    first_name = value.Firstname,
                    last_name = value.LastName,
                    email = value.Email,
                    shipping = new CustomerShipping
                    {
                        address_1 = value.Street,
                        postcode = value.ZipCode,
                        company = value.CompanyName,
                        city = value.City,
                        first_name = value.Firstname,
                        last_name = value.LastName
                    }
                };

                await _connection.Customer.Add(customer);
            }
            #endregion

            // value is returned unchanged whether or not the customer was sent.
            return value;
        }

        public async Task<List<VCustomer>> GetCustomersAsync()
        {
            var c = await WCItemExtension.GetAll<Customer>(_connection.Customer, null);

            // A customer without shipping data takes the company name from first and last name and
            // gets empty address fields. A null email becomes empty and is filtered out below, so
            // only customers with an email are returned.
            return c.Select(w =>
            {
                return new VCustomer
                {
                    Firstname = w.first_name,
                    LastName = w.last_name,
                    Email = w.email ?? "",
                    CompanyName = w.shipping != null ? w.shipping.company : $"{w.first_name} {w.last_name}",
                    TaxId = "",
                    PhoneNumber = "",
                    Country = w.shipping != null ? w.shipping.country : "",
                    City = w.shipping != null ? w.shipping.city : "",
                    ZipCode = w.shipping != null ? w.shipping.postcode : "",
                    Street = w.shipping != null ? $"{w.shipping.address_1} {w.shipping.address_2}" : ""
                };
            })
            .Where(r => !string.IsNullOrEmpty(r.Email))
            .ToList();
        }

        public async Task<List<VOrder>> GetOrdersAsync()
        {
            var orders = await WCItemExtension.GetAll<Order>(_connection.Order, null);
            return new List<VOrder>(await orders.SelectAsync(async o =>
            {
                var r = new VOrder
                {
                    Products = o.line_items.Select(p =>
                    {
                        // The unit price includes tax, because total_tax is spread over the
                        // quantity and added to price. For example, price 10, total_tax 4.6 and
                        // quantity 2 give 10 + 2.3 = 12.3. A missing quantity counts as 1.
                        return new VProduct
                        {
                            Price = (p.price ?? 0) + (p.total_tax ?? 0) / (p.quantity ?? 1),
                            Quantity = p.quantity ?? 1,
                            Name = p.name,
                            Unit = "szt",
                            Code = $"wc_{p.product_id}"
                        };
                    }).ToList(),
                    Reference = o.order_key,
                    Customer = new VCustomer
                    {
                        City = o.shipping.city,
                        CompanyName = !String.IsNullOrWhiteSpace(o.shipping.company) 
                            ? o.shipping.company 
                            : $"{o.shipping.first_name} {o.shipping.last_name}",
                        LastName = o.shipping.last_name,
                        Firstname = o.shipping.first_name,
                        Street = $"{o.shipping.address_1} {o.shipping.address_2}",
                        ZipCode = o.shipping.postcode ?? "",
                        Country = "PL",
                        PhoneNumber = "",
                        TaxId = "",
                        Email = $"{o.shipping.first_name.ToLower()}.{o.shipping.last_name.ToLower()}@woocommerce.pl"
                    }
                };

                // Guest orders keep the email built above from the shipping names at a fixed
                // domain, and the country is always PL. For a registered buyer (customer_id > 0),
                // one more request fetches the account, and its email replaces the built one.
                if (o.customer_id.HasValue && o.customer_id > 0)
                {
                    var customer = await _connection.Customer.Get(o.customer_id.Value);
                    r.Customer.Email = customer.email;
                }

                return r;
            }));
        }
    }
}
