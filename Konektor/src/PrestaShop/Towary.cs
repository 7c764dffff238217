/*
 * Keeps products in step between a PrestaShop shop and the OBSP database, in either direction.
 * Each migration first reloads OBSP products, PrestaShop products and OBSP units into the fields,
 * so the fields hold only the latest snapshot. The comparison and add calls then work on that
 * snapshot.
 */
using Konektor.ObSp.DatabaseProvider;
using Konektor.WebAPI;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Konektor.PrestaShop
{
    public class Towary : BasePage
    {
        #region Data

        private List<WebAPI.Product> _productPrestaShop;
        private List<ObSp.DatabaseProvider.Product> _productObsp;
        private List<Unit> _unitObsp;

        #endregion Data

        #region Constructor

        public Towary()
        {
        }

        #endregion Constructor

        #region Migrate
        /// <summary>Porównuje towary PrestaShop i OBSP i dodaje brakujące do OBSP
        /// </summary>
        protected override void MigrateToObsp()
        {
            _productObsp = DownloadProductsObsp();
            _productPrestaShop = DownloadProductsPrestaShop();
            _unitObsp = DownloadUnitsObsp();

            UI.lb_log.AddItemUI("Rozpoczęto proces znajdowania nowych produktów");
            List<WebAPI.Product> tmp = new List<WebAPI.Product>();

            //znajduje duplikaty nazw, separuje je za pomocą numeru i dodaje do listy produktow prestashop
            Parallel.ForEach(_productPrestaShop, (i) =>
            {
                // Null entries in the downloaded list are skipped, so they never reach the rebuilt
                // list.
                if (i != null)
                {
                    // One product may come back as several entries here, and the rebuilt list then
                    // replaces the downloaded one, so the OBSP comparison sees the separated
                    // entries.
                    var separated = i.SeparateProductsWithTheSameName(_rest);
                    // The body runs on several threads and List is not thread-safe, so AddRange
                    // must run under the lock. The order of tmp follows thread completion, not the
                    // downloaded order.
                    lock (tmp)
                        tmp.AddRange(separated);
                }
            });
            _productPrestaShop = tmp;
            // The OBSP products and units are passed by ref, so the comparison can replace these
            // fields.
            CompareProductToObsp(ref _productObsp, ref _unitObsp, _productPrestaShop);
        }
        /// <summary>Porównuje towary OBSP i PrestaShop i dodaje brakujące do PrestaShop
        /// </summary>
        protected override void MigrateToPrestashop()
        {
            _productObsp = DownloadProductsObsp();
            _productPrestaShop = DownloadProductsPrestaShop();
            _unitObsp = DownloadUnitsObsp();

            UI.lb_log.AddItemUI("Rozpoczęto proces znajdowania nowych produktów");

            Parallel.ForEach(_productObsp, (prod) =>
            {
                // An OBSP product counts as present in PrestaShop when some PrestaShop Reference
                // equals its Guid. The whole PrestaShop list is scanned once for each OBSP
                // product.
                if (!_productPrestaShop.Exists(p => p.Reference == prod.Guid))
                {
                    try
                    {
                        // decimal.Parse uses the current culture, so a price such as "12,50"
                        // parses only under a matching culture. A parse failure is caught below
                        // like an API error and logged, so one bad product does not stop the
                        // others.
                        _rest.AddProduct(prod.Code, prod.Name, prod.Unit, "", prod.State, "", decimal.Parse(prod.Price));
                        UI.lb_log.AddItemUI($"Dodano nowy produkt [{prod.Name}]");
                    }
                    catch (Exception e)
                    {
                        UI.lb_log.AddItemUI($"Wystąpił wyjątek [{e.Message}]");
                    }
                }
            });
        }
        #endregion Migrate
    }
}
