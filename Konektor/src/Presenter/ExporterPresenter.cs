/*
 * Copies customers, products or orders that exist on one side but not the other, between a
 * configured e-shop (PrestaShop or WooCommerce) and the local ObSp system, and logs each step
 * through the exporter. Import picks the record kind from the exporter's OperationType. Each
 * Compare method first loads both sides, and then an overload works out which records are missing
 * and adds them one by one. The ImportType passed along names the destination: ImportShop reads
 * from and writes to the e-shop chosen by the exporter's ShopType, and ImportObsp to the local
 * system. Orders can only be brought into the local system, where missing customers, products,
 * units and tax rates are created first.
 */
using Konektor.Model;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Konektor.View;
using Konektor.Common;
using Konektor.Extension;

namespace Konektor.Presenter
{
    public class ExporterPresenter : IPresenter
    {
        private readonly IObspProvider _obspProvider;
        private readonly IWooProvider _wooProvider;
        private readonly IPrestaProvider _prestaProvider;
        /// <summary>
        /// Supplies the ShopType and OperationType and receives every log line. Its ShopType is
        /// read on each helper call, so changing it between imports switches the shop used.
        /// </summary>
        private readonly IExporter _exporter;

        public ExporterPresenter(IObspProvider obspProvider, IWooProvider wooProvider, IPrestaProvider prestaProvider, IExporter exporter)
        {
            _obspProvider = obspProvider;
            _wooProvider = wooProvider;
            _prestaProvider = prestaProvider;
            _exporter = exporter;
        }

        #region Normal

        public void OnInit()
        {
            
        }

        /// <summary>
        /// Returns the products of the side named by type: ImportShop goes to the e-shop chosen by
        /// ShopType, and any other value goes to the local system. When no shop type matches, the
        /// call throws before any request is made. The other Get and Add helpers below follow the
        /// same pattern, except that GetOrders always reads the shop.
        /// </summary>
        private Task<List<VProduct>> GetProducts(ImportType type = ImportType.ImportShop)
        {
            if (type == ImportType.ImportShop)
            {
                switch (_exporter.ShopType)
                {
                    case ShopType.PrestaShop: return _prestaProvider.GetProductsAsync();
                    case ShopType.WooCommerce: return _wooProvider.GetProductsAsync();
                    default: throw new Exception("Nie wybrano typu e-sklepu.");
                }
            }
            else
            {
                return _obspProvider.GetProductsAsync();
            }
        }
        private Task<List<VCustomer>> GetCustomers(ImportType type = ImportType.ImportShop)
        {
            if (type == ImportType.ImportShop)
            {
                switch (_exporter.ShopType)
                {
                    case ShopType.PrestaShop: return _prestaProvider.GetCustomersAsync();
                    case ShopType.WooCommerce: return _wooProvider.GetCustomersAsync();
                    default: throw new Exception("Nie wybrano typu e-sklepu.");
                }
            }
            else
            {
                return _obspProvider.GetCustomersAsync();
            }
        }
        private Task<List<VOrder>> GetOrders()
        {
            switch (_exporter.ShopType)
            {
                case ShopType.PrestaShop: return _prestaProvider.GetOrdersAsync();
                case ShopType.WooCommerce: return _wooProvider.GetOrdersAsync();
                default: throw new Exception("Nie wybrano typu e-sklepu.");
            }
        }

        private Task<VProduct> AddProduct(VProduct product, ImportType type = ImportType.ImportShop)
        {
            if (type == ImportType.ImportShop)
            {
                switch (_exporter.ShopType)
                {
                    case ShopType.PrestaShop: return _prestaProvider.AddProductAsync(product);
                    case ShopType.WooCommerce: return _wooProvider.AddProductAsync(product);
                    default: throw new Exception("Nie wybrano typu e-sklepu.");
                }
            }
            else
            {
                return _obspProvider.AddProductAsync(product);
            }
        }
        private Task<VCustomer> AddCustomer(VCustomer customer, ImportType type = ImportType.ImportShop)
        {
            if (type == ImportType.ImportShop)
            {
                switch (_exporter.ShopType)
                {
                    case ShopType.PrestaShop: return _prestaProvider.AddCustomerAsync(customer);
                    case ShopType.WooCommerce: return _wooProvider.AddCustomerAsync(customer);
                    default: throw new Exception("Nie wybrano typu e-sklepu.");
                }
            }
            else
            {
                return _obspProvider.AddCustomerAsync(customer);
            }
        }
        private Task<VOrder> AddOrder(VOrder order, ImportType type = ImportType.ImportShop)
        {
            if (type == ImportType.ImportShop)
            {
                switch (_exporter.ShopType)
                {
                    case ShopType.PrestaShop: return _prestaProvider.AddOrderAsync(order);
                    case ShopType.WooCommerce: return _wooProvider.AddOrderAsync(order);
                    default: throw new Exception("Nie wybrano typu e-sklepu.");
                }
            }
            else
            {
                return _obspProvider.AddOrderAsync(order);
            }
        }

        /// <summary>
        /// Reads the shop list first, then the local list. Only local customers that have an email,
        /// a first name and a last name are kept, so incomplete local records take no part in the
        /// matching in either direction.
        /// </summary>
        private async Task<List<VCustomer>> CompareCustomersAsync(ImportType type)
        {
            List<VCustomer> customersShop = await GetCustomers(ImportType.ImportShop);
            _exporter.Log($"[{_exporter.ShopType.ToString()}] Pobrano listę kontrahentów ({customersShop.Count})");

            List<VCustomer> customersObsp = await _obspProvider.GetCustomersAsync();
            customersObsp = customersObsp.Where(c => !string.IsNullOrEmpty(c.Email) && !string.IsNullOrEmpty(c.Firstname) && !string.IsNullOrEmpty(c.LastName)).ToList();
            _exporter.Log($"[ObSp] Pobrano listę kontrahentów ({customersObsp.Count})");

            return await CompareCustomersAsync(type, customersShop, customersObsp);
        }
        /// <summary>
        /// Returns every customer found missing, including those whose add failed. A failure is
        /// logged and the loop moves on to the next customer.
        /// </summary>
        private async Task<List<VCustomer>> CompareCustomersAsync(ImportType type, List<VCustomer> shop, List<VCustomer> obsp)
        {
            List<VCustomer> compare;
            if (type == ImportType.ImportObsp)
            {
                // Shop to local: a shop customer counts as existing when its email or its non-empty
                // company name matches a local one, ignoring case.
                compare = shop
                    .Where(c => !obsp.Any(o => o.Email.ToUpper() == c.Email.ToUpper() || (!string.IsNullOrEmpty(c.CompanyName) && o.CompanyName.ToUpper() == c.CompanyName.ToUpper())))
                    .ToList();
            }
            else
            {
                // Local to shop: matching is by email only. DistinctBy keeps the first local
                // record per email, ignoring case, so one address is not sent twice.
                compare = obsp
                    .Where(c => !shop.Any(o => o.Email.ToUpper() == c.Email.ToUpper()))
                    .DistinctBy(c => c.Email.ToUpper()).ToList();
            }
            _exporter.Log($"[Porównanie] Znaleziono nowych kontrahentów ({compare.Count})");

            foreach (VCustomer customer in compare)
            {
                try
                {
                    await AddCustomer(customer, type);
                    _exporter.Log($"Dodano klienta [{customer.Firstname}, {customer.LastName}]");
                }
                catch (Exception e)
                {
                    _exporter.Log($"[Błąd] {e.Message}");
                }
            }

            return compare;
        }

        /// <summary>
        /// Taxes and units are loaded from the local system here and handed to the overload, which
        /// appends to these lists whenever it creates new entries.
        /// </summary>
        private async Task<List<VProduct>> CompareProductsAsync(ImportType type)
        {
            List<VProduct> productsShop = await GetProducts(ImportType.ImportShop);
            _exporter.Log($"[{_exporter.ShopType.ToString()}] Pobrano listę produktów ({productsShop.Count})");

            List<VProduct> productObsp = await _obspProvider.GetProductsAsync();
            _exporter.Log($"[ObSp] Pobrano listę produktów ({productObsp.Count})");

            return await CompareProductsAsync(type, productsShop, productObsp, await _obspProvider.SelectAsync<VTax>(), await _obspProvider.GetUnitsAsync());
        }
        /// <summary>
        /// Products match by name, ignoring case, in both directions; for example, "Mug" in the
        /// shop and "MUG" locally count as the same product. The returned list holds every product
        /// found missing, whether its add succeeded or not.
        /// </summary>
        private async Task<List<VProduct>> CompareProductsAsync(ImportType type, List<VProduct> shop, List<VProduct> obsp, List<VTax> taxes, List<VUnit> units)
        {
            List<VProduct> compare;
            if (type == ImportType.ImportObsp)
            {
                compare = shop.Where(c => !obsp.Any(o => o.Name.ToUpper() == c.Name.ToUpper())).ToList();
            }
            else
            {
                compare = obsp.Where(c => !shop.Any(o => o.Name.ToUpper() == c.Name.ToUpper())).ToList();
            }
            _exporter.Log($"[Porównanie] Znaleziono nowych produktów ({compare.Count})");

            // Products are resolved one at a time: the local system's single connection runs one
            // command at a time, and a unit or rate added for one product is found by the next.
            Func<VProduct, Task<VProduct>> resolve = async p =>
            {
                // Only the shop-to-local direction needs unit and tax ids, which are looked up or
                // created in the local system. In the other direction products pass through
                // unchanged.
                if (type == ImportType.ImportObsp)
                {
                    // Units match by name, ignoring case. A missing unit is created in the local
                    // system and appended to the list.
                    VUnit unit = units.Find(u => u.Name.ToUpper() == p.Unit.ToUpper());
                    if (unit != null)
                    {
                        p.UnitId = unit.Id;
                    }
                    else
                    {
                        unit = await _obspProvider.AddUnitAsync(new VUnit { Name = p.Unit });
                        p.UnitId = unit.Id;
                        units.Add(unit);
                    }

                    // Rates match by exact equality of the product's tax value, with no rounding
                    // before the comparison.
                    VTax tax = taxes.Find(t => t.Tax == p.Tax);
                    if (tax != null)
                    {
                        p.TaxId = tax.Id;
                    }
                    else
                    {
                        // The new rate gets a percent name and a string value that uses a dot as
                        // decimal separator whatever the culture. For example, a rate of 0.25
                        // gives the name "25%" and the value "0.25", where a comma-decimal culture
                        // would first format it as "0,25".
                        VTaxInsert taxInsert = await _obspProvider.InsertAsync(new VTaxInsert { Name = $"{(p.Tax * 100)}%", Tax = String.Format("{0:0.##}", p.Tax).Replace(',', '.') });
                        p.TaxId = taxInsert.Id;
                        taxes.Add(new VTax { Tax = p.Tax, Id = taxInsert.Id, Name = taxInsert.Name });
                    }
                }

                return p;
            };
            // Every product is resolved before any is added, so a failed unit or rate insert
            // throws out of this method before any product is sent.
            foreach (VProduct product in compare)
                await resolve(product);
            // Each add is attempted separately: a failure is logged and the remaining products are
            // still sent.
            foreach (VProduct product in compare)
            {
                try
                {
                    await AddProduct(product, type);
                    _exporter.Log($"Dodano produkt [{product.Name}, {product.Price}]");
                }
                catch (Exception e)
                {
                    _exporter.Log($"[Błąd] {e.Message}");
                }
            }

            return compare;
        }

        /// <summary>
        /// Loads the shop orders, then the local orders, customers, products, taxes and units, each
        /// call awaited before the next starts.
        /// </summary>
        private async Task<List<VOrder>> CompareOrderAsync(ImportType type)
        {
            List<VOrder> ordersShop = await GetOrders();
            _exporter.Log($"[{_exporter.ShopType.ToString()}] Pobrano listę zamówień ({ordersShop.Count})");

            List<VOrder> ordersObsp = await _obspProvider.GetOrdersAsync();
            _exporter.Log($"[ObSp] Pobrano listę zamówień ({ordersObsp.Count})");
            List<VCustomer> customerObsp = await _obspProvider.GetCustomersAsync();
            List<VProduct> productObsp = await _obspProvider.GetProductsAsync();
            List<VTax> taxesObsp = await _obspProvider.SelectAsync<VTax>();
            List<VUnit> unitObsp = await _obspProvider.GetUnitsAsync();

            return await CompareOrderAsync(type, ordersShop, ordersObsp, customerObsp, productObsp, taxesObsp, unitObsp);
        }
        /// <summary>
        /// Only the shop-to-local direction is supported. With any other type, the method loads the
        /// target lists and compares the orders, then throws NotSupportedException. The target
        /// customers and products come from the side that type names.
        /// </summary>
        private async Task<List<VOrder>> CompareOrderAsync(ImportType type, List<VOrder> shop, List<VOrder> obsp, List<VCustomer> cObsp, List<VProduct> pObsp, List<VTax> taxesObsp, List<VUnit> unitsObsp)
        {
            List<VCustomer> customers = await GetCustomers(type);

            List<VProduct> products = await GetProducts(type);

            List<VOrder> compare;
            if (type == ImportType.ImportObsp)
            {
                // Orders match by Reference with an exact, case-sensitive comparison, unlike
                // customers and products.
                compare = shop.Where(c => !obsp.Any(o => o.Reference == c.Reference)).ToList();
            }
            else
            {
                compare = obsp.Where(c => !shop.Any(o => o.Reference == c.Reference)).ToList();
            }
            _exporter.Log($"[Porównanie] Znaleziono nowych zamówień ({compare.Count})");

            if (type == ImportType.ImportObsp)
            {
                foreach (VOrder o in compare)
                {
                    // The order's customer is looked up among the local customers by email,
                    // ignoring case.
                    VCustomer c = customers.Find(ct => ct.Email.ToUpper() == o.Customer.Email.ToUpper());
                    if (c == null)
                    {
                        c = await AddCustomer(o.Customer, type);
                        // Later orders of the same customer find the one just added.
                        customers.Add(c);
                    }
                    // The order is then pointed at the local record, either the one found or the
                    // one returned by the add, in place of the shop's copy.
                    o.Customer = c;

                    // The order's own products are run through the product comparison against the
                    // local list. This creates any missing products, units and rates and returns
                    // the products it found new.
                    List<VProduct> newProducts = await CompareProductsAsync(type, o.Products, products, taxesObsp, unitsObsp);
                    // Later orders holding the same product find the one just added.
                    products.AddRange(newProducts);
                    // Each order line is replaced by the matching local product, found by name
                    // while ignoring case, falling back to the products just found new.
                    o.Products = new List<VProduct>(o.Products.Select(p =>
                    {
                        VProduct match = products.Find(a => a.Name.ToUpper() == p.Name.ToUpper());
                        if (match == null)
                        {
                            match = newProducts.Find(np => np.Name.ToUpper() == p.Name.ToUpper());
                        }

                        if (type == ImportType.ImportObsp)
                        {
                            // The order's price and quantity are written onto a copy of that
                            // product, so each order sent to the local system carries what was
                            // ordered in it, even where orders share a product.
                            match = new VProduct { Id = match.Id, Guid = match.Guid, Code = match.Code, Name = match.Name, Unit = match.Unit, UnitId = match.UnitId, Tax = match.Tax, TaxId = match.TaxId, State = match.State };
                            match.Price = p.Price;
                            match.Quantity = p.Quantity;
                        }

                        return match;
                    }));
                }

                // Orders are sent only after every order's customer and products are settled. Each
                // failure is logged and the loop moves on to the next order.
                foreach (VOrder order in compare)
                {
                    try
                    {
                        await AddOrder(order, type);
                    }
                    catch (Exception e)
                    {
                        _exporter.Log($"[Błąd] {e.Message}");
                    }
                }
            }
            else
            {
                throw new NotSupportedException();
            }

            return compare;
        }

        /// <summary>
        /// Runs one synchronization of the kind set in the exporter's OperationType and returns,
        /// typed as object, the list of records found missing on the destination.
        /// </summary>
        public async Task<object> Import(ImportType type)
        {
            switch (_exporter.OperationType)
            {
                case OperationType.Customer: return await CompareCustomersAsync(type);
                case OperationType.Product: return await CompareProductsAsync(type);
                case OperationType.Order: return await CompareOrderAsync(type);
                default: throw new Exception("Nieobsługiwany typ operacji");
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// Asynchronous initialization is not supported and always throws, while the synchronous
        /// OnInit does nothing.
        /// </summary>
        public Task OnInitAsync()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
