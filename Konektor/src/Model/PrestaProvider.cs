/*
 * Adapts a shop reached through VPrestashop to the connector's VCustomer, VProduct and VOrder
 * types. Customers, products and orders are read and mapped, and customers and products can be
 * added. Init must run first, because it creates the _prestashop field that every other member
 * uses. GetCustomersAsync and GetProductsAsync run their blocking calls on Task.Factory.StartNew,
 * while GetCustomerAsync runs on the caller's thread and returns a completed task. GetOrdersAsync
 * calls GetCustomerAsync to fill each order's customer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Konektor.Config.Model;
using Konektor.Common;
using System.Globalization;
using Bukimedia.PrestaSharp.Entities;
using Konektor.Prestashop;
using Konektor.Extension;

namespace Konektor.Model
{
    class PrestaProvider : IPrestaProvider, IProvider<PrestaConnection>
    {

        /// <summary>
        /// Null until Init runs, so calling any other member first throws a NullReferenceException.
        /// </summary>
        Prestashop.VPrestashop _prestashop;
        public async Task<VCustomer> AddCustomerAsync(VCustomer value)
        {
            // Only these eight fields reach the shop. The same object comes back unchanged, so
            // nothing the shop assigns is copied back into it.
            await _prestashop.AddCustomer(value.Firstname, value.LastName, value.Email, value.Street, value.HouseNumber, value.City, value.PhoneNumber,value.ZipCode);
            return value;
        }

        public Task<VOrder> AddOrderAsync(VOrder order)
        {
            throw new NotImplementedException();
        }

        public async Task<VProduct> AddProductAsync(VProduct value)
        {
            // State is sent as its ToString text. The input object is returned unchanged.
            await _prestashop.AddProduct(value.Code, value.Name, value.Unit, value.Tax, value.State.ToString(), value.Price);
            return value;
        }

        public Task<VCustomer> GetCustomerAsync(int id)
        {
            // This is a blocking call; the method finishes all its work before returning
            // Task.FromResult.
            Customer v_customer = _prestashop.GetCustomer(id);

            VCustomer customer = new VCustomer()
            {
                Firstname = v_customer.Firstname ?? "",
                LastName = v_customer.Lastname ?? "",
                Email = v_customer.Email ?? "",
                CompanyName = v_customer.Company ?? "",
            };
            // Without an address, the tax id, phone, city, zip code and street all become empty
            // strings.
            customer.TaxId = v_customer.Address?.VatNumber ?? "";
            // Phone is preferred, and PhoneMobile is used only when Phone is null or empty.
            // Example: Phone "" and PhoneMobile "600" give "600".
            customer.PhoneNumber = v_customer.Address != null ? !string.IsNullOrEmpty(v_customer.Address.Phone) ? v_customer.Address.Phone : v_customer.Address.PhoneMobile : "";
            // Country is set to "PL" whatever the address says.
            customer.Country = "PL";
            // The check covers only Address itself, so a null City, Postcode or Ulica inside an
            // existing address stays null.
            customer.City = v_customer.Address != null ? v_customer.Address.City : "";
            customer.ZipCode = v_customer.Address != null ? v_customer.Address.Postcode : "";
            customer.Street = v_customer.Address != null ? v_customer.Address.Ulica : "";
  


            return Task.FromResult(customer);
        }

        public Task<List<VCustomer>> GetCustomersAsync()
        {
            return Task.Factory.StartNew(() =>
            {
                var presta_customers = _prestashop.GetCustomer();
                var customers = presta_customers.Select(presta_customer =>
                    {
                        var customer = new VCustomer()
                        {
                            Firstname = presta_customer.Firstname ?? "",
                            LastName = presta_customer.Lastname ?? "",
                            Email = presta_customer.Email ?? "",
                            CompanyName = presta_customer.Company ?? "",
                        };
                        // Mirrors the mapping in GetCustomerAsync field for field.
                        customer.TaxId = presta_customer.Address?.VatNumber ?? "";
                        customer.PhoneNumber = presta_customer.Address != null ? !string.IsNullOrEmpty(presta_customer.Address.Phone) ? presta_customer.Address.Phone : presta_customer.Address.PhoneMobile : "";
                        customer.Country = "PL";
                        customer.City = presta_customer.Address != null ? presta_customer.Address.City : "";
                        customer.ZipCode = presta_customer.Address != null ? presta_customer.Address.Postcode : "";
                        customer.Street = presta_customer.Address != null ? presta_customer.Address.Ulica : "";
                        return customer;
                    }).ToList();
                return customers;
            });
        }
        public async Task<List<VOrder>> GetOrdersAsync()
        {
            // Each order is mapped by an async lambda through SelectAsync, and the results are
            // copied into a new list.
            return new List<VOrder>(await (await _prestashop.GetOrder()).SelectAsync(async o =>
            {
                var products = o.Associations.ConvertToProducts(_prestashop);
                // GetCombination is fetched again for every order, before same-named products are
                // separated.
                products = Product.SeparateProductsWithTheSameName(products, _prestashop, _prestashop.GetCombination());

                // Price and Quantity are parsed with the invariant culture, so "12.50" reads as
                // 12.50 on any locale, and a non-numeric string throws FormatException. Unlike
                // GetProductsAsync, no 1.23 factor is applied. The customer comes from IdCustomer,
                // which must parse as an int.
                return new VOrder()
                {
                    Products = products.Select(p => new VProduct()
                    {
                        Price = decimal.Parse(p.Price, CultureInfo.InvariantCulture),
                        Quantity = decimal.Parse(p.Quantity, CultureInfo.InvariantCulture),
                        Name = p.Name,
                        Unit = "szt",
                        Code = "ps_" + p.Reference

                    }).ToList(),
                    Reference = o.Reference,
                    Customer = await GetCustomerAsync(int.Parse(o.IdCustomer))
                };
            }));
         
        }

        public Task<List<VProduct>> GetProductsAsync()
        {
            return Task.Factory.StartNew(() =>
            {
                List<Prestashop.Product> products = _prestashop.GetProduct();
                // Combinations are loaded once here and shared by the whole separation step.
                List<combination> combinations = _prestashop.GetCombination();
                products = Product.SeparateProductsWithTheSameName(products, _prestashop, combinations);

                // Net shop price times 1.23, rounded to 2 places with the default to-even
                // rounding. Example: "10.00" gives 12.30; "9.99" gives 12.2877, which becomes 12.29.
                return products.Select(p => new VProduct()
                {
                    Name = p.Name,
                    Code = "ps_" + p.Reference,
                    Price = Math.Round(decimal.Parse(p.Price, CultureInfo.InvariantCulture) * 1.23m, 2),
                    Tax = 0.23,
                    Unit = "szt"
                }).ToList();
            });

        }

        #region Connection Method

        public void Init(PrestaConnection connection)
        {
            // Replaces any earlier instance, so calling Init again points later calls at the new
            // server and token.
            _prestashop = new VPrestashop(connection.Server, connection.Token,60000);
        }

        public void TryConnect()
        {
            // Exceptions from the call reach the caller, and returning normally is what counts as
            // a successful connection.
            _prestashop.GetAvailableMethod();
        }
        public Task TryConnectAsync()
        {
            return _prestashop.GetAvailableMethodAsync();
        }

        #endregion
    }
}
