/*
 * Copies orders from PrestaShop into OBSP; the reverse migration here does nothing. Each
 * PrestaShop order whose Reference is not among the OBSP order strings gets its customer and
 * products fetched through the API. Both are then ensured in OBSP through the shared compare
 * methods, and each product is mapped to an OBSP Guid by name. The order is added with the
 * customer's Guid. The OBSP customer, product and unit lists are passed by ref, so each order sees
 * entries added for earlier ones.
 */
using Konektor.ObSp.DatabaseProvider;
using Konektor.WebAPI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Konektor.PrestaShop
{
    public class Zamowienia : BasePage
    {
        #region Data

        private List<Order> _orderPrestaShop;
        private List<string> _orderObsp;
        private List<Unit> _unitObsp;
        private List<ObSp.DatabaseProvider.Product> _productObsp;
        private List<ObSp.DatabaseProvider.Customer> _customer;

        private List<Address> _addressPrestaShop;

        #endregion Data

        #region Constructor

        public Zamowienia()
        {
            // Hides the export-to-PrestaShop button; this class's MigrateToPrestashop is empty.
            UI.SetBtExportujDoPrestaInvisible();
        }

        #endregion Constructor

        #region Migrate
        /// <summary>Porównuje zamówienia PrestaShop i OBSP i dodaje brakujące do OBSP
        /// </summary>
        protected override void MigrateToObsp()
        {
            _orderPrestaShop = DownloadOrdersPrestaShop();
            _orderObsp = DownloadOrdersObsp();
            _unitObsp = DownloadUnitsObsp();
            _productObsp = DownloadProductsObsp();
            _addressPrestaShop = DownloadAddressPrestaShop();
            _customer = DownloadCustomersObsp();

            UI.lb_log.AddItemUI("Rozpoczęto proces znajdowania nowych zamówień");

            foreach (var i in _orderPrestaShop)
            {
                // An order is new when no OBSP order string equals its PrestaShop Reference.
                // _orderObsp is not updated inside the loop.
                if (!_orderObsp.Exists(o =>o == i.Reference))
                {
                    // dane klienta
                    i.Customer = _rest.GetCustomer(int.Parse(i.IdCustomer)); // id klienta z bazy
                    // The single customer is wrapped in a list so the list-based comparison can
                    // add it to _customer. The email lookup below then searches that list.
                    CompareCustomerToObsp(ref _customer, new List<WebAPI.Customer> { i.Customer }, _addressPrestaShop);

                    // lista produktów w zamówieniu
                    i.Product = i.Associations.ConvertToProducts(_rest);
                    //jw
                    CompareProductToObsp(ref _productObsp, ref _unitObsp, i.Product);

                    List<ObSp.DatabaseProvider.Product> prods = new List<ObSp.DatabaseProvider.Product>();

                    // Matching is by Name, and First takes the first OBSP product with that name.
                    // With no match, First throws InvalidOperationException outside the try, which
                    // ends the loop.
                    foreach (var j in i.Product)
                    {
                        // z nazwy wyszukaj guida z OBSP
                        var obspProduct = _productObsp.Where(p => p.Name == j.Name).First();
                        UI.lb_log.AddItemUI($"Dodano produkt do zamówienia [{j.Name}]");
                        prods.Add(new ObSp.DatabaseProvider.Product
                        {
                            Quantity = j.Quantity,
                            Price = j.Price,
                            Guid = obspProduct.Guid
                        });
                    }

                    //guid klienta
                    var g = _customer.Where(c => c.Email == i.Customer.Email).First().Guid;

                    // Only the AddOrder call is guarded: a failure is logged and the loop moves on
                    // to the next order.
                    try
                    {
                        _obspProvider.AddOrder(i.Reference, g, prods);
                        UI.lb_log.AddItemUI($"Dodano nowe zamówienie [{i.Reference}, {i.DateAdd}, {i.Customer.Firstname} {i.Customer.Lastname}]");
                    }
                    catch (Exception e)
                    {
                        UI.lb_log.AddItemUI($"Błąd podczas dodawania zamówienie {e.Message}");
                    }
                    UI.lb_log.AddItemUI($"---------------------");
                }
            }
        }

        protected override void MigrateToPrestashop()
        {
        }
        #endregion Migrate
    }
}
