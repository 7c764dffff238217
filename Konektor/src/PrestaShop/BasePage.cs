/*
 * Shared base for the PrestaShop sync pages. It builds an ObSp database provider, an importer over
 * that same provider and a PrestaShop REST client, then routes the two export buttons of its
 * Exporter UI to the virtual MigrateToObsp and MigrateToPrestashop. Both are empty here, and
 * Kontrahenci overrides them. Subclasses pull data through the Download helpers, which log
 * progress to the UI list. The Compare helpers then match PrestaShop records against ObSp ignoring
 * case, create what is missing and append each new record to the caller's ObSp list, so later
 * matches see it.
 */
using Konektor.ObSp.DatabaseProvider;
using Konektor.PrestaShop.Repository;
using Konektor.WebAPI;
using MaterialSkin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace Konektor.PrestaShop
{
  public class BasePage
  {
    protected ObspProvider _obspProvider;
    protected ObspImporter _obspImporter;
    protected RestSharpClient _rest;

    /// <summary>
    /// Created together with the page. The constructor subscribes to this instance's button events,
    /// so assigning a new Exporter afterwards leaves the new one unwired.
    /// </summary>
    public Exporter UI { get; set; } = new Exporter();

    public BasePage()
    {
      _obspProvider = new ObSpRepository().GetObspProvider();
      _obspImporter = new ObspImporter(_obspProvider);
      _rest = new PrestaShopRepository().GetRestConnection();

      // A click calls the matching virtual migration directly inside the event handler.
      this.UI.OnBtExportujDoObspClick += new Exporter.ButtonEvent(UI_OnBtExportujDoObspClick);
      this.UI.OnBtExportujDoPrestaClick += new Exporter.ButtonEvent(UI_OnBtExportujDoPrestaClick);
    }

    private void UI_OnBtExportujDoPrestaClick()
    {
      this.MigrateToPrestashop();
    }

    private void UI_OnBtExportujDoObspClick()
    {
      this.MigrateToObsp();
    }

    /// <summary>
    /// Empty in the base, so a page that does not override it does nothing on click.
    /// </summary>
    protected virtual void MigrateToObsp()
    {
    }

    protected virtual void MigrateToPrestashop()
    {
    }

    /// <summary>
    /// Fetches in two stages. The first GetProduct call supplies only Ids, and each product is then
    /// fetched again by Id in parallel. The lock is needed because List&lt;T&gt;.Add is not
    /// thread-safe. The result comes back in completion order, not in the order of the summary
    /// list. The customer, address and order helpers below follow the same pattern.
    /// </summary>
    protected List<Konektor.WebAPI.Product> DownloadProductsPrestaShop()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania produktów z serwisu PrestaShop...");
      List<Konektor.WebAPI.Product> prestaProducts = new List<Konektor.WebAPI.Product>();
      List<Konektor.WebAPI.Product> rawPrestaProducts = _rest.GetProduct();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} produktów - trwa pobieranie szczegółowych danych", rawPrestaProducts.Count));
      Parallel.ForEach(rawPrestaProducts, i =>
      {
        Konektor.WebAPI.Product product = _rest.GetProduct(i.Id);
        lock (prestaProducts)
        {
          prestaProducts.Add(product);
        }
      });
      return prestaProducts;
    }

    /// <summary>
    /// Reads all products in one provider call, with no per-record detail step.
    /// </summary>
    protected List<Konektor.ObSp.DatabaseProvider.Product> DownloadProductsObsp()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania produktów z bazy ObSp...");
      List<Konektor.ObSp.DatabaseProvider.Product> obspProducts = _obspProvider.GetProducts();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} produktów", obspProducts.Count));
      return obspProducts;
    }

    protected List<Unit> DownloadUnitsObsp()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania jednostek z bazy ObSp...");
      List<Unit> obspUnits = _obspProvider.GetUnits();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} jednostek", obspUnits.Count));
      return obspUnits;
    }

    protected List<Konektor.ObSp.DatabaseProvider.Customer> DownloadCustomersObsp()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania kontrahentów z bazy ObSp...");
      List<Konektor.ObSp.DatabaseProvider.Customer> obspCustomers = _obspProvider.GetCustomers();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} kontrahentów", obspCustomers.Count));
      return obspCustomers;
    }

    protected List<Konektor.WebAPI.Customer> DownloadCustomersPrestaShop()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania kontrahentów z serwisu PrestaShop...");
      List<Konektor.WebAPI.Customer> prestaCustomers = new List<Konektor.WebAPI.Customer>();
      List<Konektor.WebAPI.Customer> rawPrestaCustomers = _rest.GetCustomer();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} kontrahentów - trwa pobieranie szczegółowych danych", rawPrestaCustomers.Count));
      Parallel.ForEach(rawPrestaCustomers, i =>
      {
        Konektor.WebAPI.Customer customer = _rest.GetCustomer(i.Id);
        lock (prestaCustomers)
        {
          prestaCustomers.Add(customer);
        }
      });
      return prestaCustomers;
    }

    protected List<Address> DownloadAddressPrestaShop()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania adresów z serwisu PrestaShop...");
      List<Address> prestaAddress = new List<Address>();
      List<Address> rawPrestaAddress = _rest.GetAddress();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} adresów - trwa pobieranie szczegółowych danych", rawPrestaAddress.Count));
      Parallel.ForEach(rawPrestaAddress, i =>
      {
        Address address = _rest.GetAddress(i.Id);
        lock (prestaAddress)
        {
          prestaAddress.Add(address);
        }
      });
      return prestaAddress;
    }

    protected List<Order> DownloadOrdersPrestaShop()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania zamówień z serwisu PrestaShop...");
      List<Order> prestaOrders = new List<Order>();
      List<Order> rawPrestaOrders = _rest.GetOrder();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} zamówień - trwa pobieranie szczegółowych danych", rawPrestaOrders.Count));
      Parallel.ForEach(rawPrestaOrders, i =>
      {
        Order order = _rest.GetOrder(i.Id);
        lock (prestaOrders)
        {
          prestaOrders.Add(order);
        }
      });
      return prestaOrders;
    }

    protected List<string> DownloadOrdersObsp()
    {
      UI.lb_log.AddItemUI("Trwa proces pobierania zamówień z bazy ObSp...");
      List<string> obspOrders = _obspProvider.GetOrders();
      UI.lb_log.AddItemUI(string.Format("Znaleziono {0} kontrahentów", obspOrders.Count));
      return obspOrders;
    }

    protected void CompareCustomerToObsp(ref List<Konektor.ObSp.DatabaseProvider.Customer> obspCustomers, List<Konektor.WebAPI.Customer> prestaCustomers, List<Address> prestaAddress)
    {
      using (List<Konektor.WebAPI.Customer>.Enumerator enumerator = prestaCustomers.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          Konektor.WebAPI.Customer prestaCustomer = enumerator.Current;
          List<Konektor.ObSp.DatabaseProvider.Customer> list = obspCustomers.Where(p => p.Email.ToUpper() == prestaCustomer.Email.ToUpper()).ToList();
          if (list == null || list.Count == 0)
          {
            List<Address> list2 = prestaAddress.Where(a => a.IdCustomer == prestaCustomer.Id).ToList();
            if (list2.Count > 0)
            {
              // The importer's returned customer is what gets appended and logged. Appending it
              // makes a later PrestaShop customer with the same email count as existing.
              Konektor.ObSp.DatabaseProvider.Customer customer = _obspImporter.AddCustomer(prestaCustomer.AddAddress(list2[0]));
              obspCustomers.Add(customer);
              UI.lb_log.AddItemUI(string.Format("Dodano kontrahenta {0} {1}", customer.Firstname, customer.LastName));
            }
          }
        }
      }
    }

    /// <summary>
    /// Goes through the products in order. For each one it resolves a unit Id, then creates the
    /// product if its name is not yet in ObSp. It returns only the products created in this call,
    /// while obspProducts and obspUnits also grow in place.
    /// </summary>
    protected List<Konektor.ObSp.DatabaseProvider.Product> CompareProductToObsp(ref List<Konektor.ObSp.DatabaseProvider.Product> obspProducts, ref List<Unit> obspUnits, List<Konektor.WebAPI.Product> prestaProducts)
    {
      List<Konektor.ObSp.DatabaseProvider.Product> noweProdukty = new List<Konektor.ObSp.DatabaseProvider.Product>();
      using (List<Konektor.WebAPI.Product>.Enumerator enumerator = prestaProducts.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          Konektor.WebAPI.Product prestaProduct = enumerator.Current;
          int result = -1;
          // A missing unit is created even when the product turns out to exist already. Example:
          // Unity 'szt' with an ObSp unit 'SZT' of Id 3 resolves to 3. With no match, the Id is
          // taken from the Unit that the provider returned and that was just appended.
          if (!obspUnits.Exists(u => u.Name.ToUpper() == prestaProduct.Unity.ToUpper()))
          {
            obspUnits.Add(_obspProvider.AddUnit(new Unit()
            {
              Name = prestaProduct.Unity
            }));
            result = obspUnits.Last().Id;
            this.UI.lb_log.AddItemUI(string.Format("Dodano jednostke {0}", (object) obspUnits.Last().Name));
          }
          else
          {
            result = obspUnits.Where(u => u.Name.ToUpper() == prestaProduct.Unity.ToUpper()).First().Id;
          }
          // Products are matched by name only. Reference is copied into Code but never compared.
          if (!obspProducts.Exists(p => p.Name.ToUpper() == prestaProduct.Name.ToUpper()))
          {
            Konektor.ObSp.DatabaseProvider.Product product = new Konektor.ObSp.DatabaseProvider.Product()
            {
              Name = prestaProduct.Name,
              Code = prestaProduct.Reference,
              Unit = result.ToString(),
              Price = prestaProduct.Price
            };
            // The provider's returned product replaces the local one before it is recorded in both
            // lists.
            product = _obspProvider.AddProduct(product);
            obspProducts.Add(product);
            noweProdukty.Add(product);
            this.UI.lb_log.AddItemUI(string.Format("Dodano produkt {0}", product.Name));
          }
        }
      }
      return noweProdukty;
    }
  }
}
