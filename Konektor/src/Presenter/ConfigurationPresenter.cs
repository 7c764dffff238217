/*
 * Loads and saves the connector's settings, stored as name/value VConfig rows through
 * _obspProvider, and pushes them into the IConfiguration view. OnInitAsync fills the operator,
 * warehouse and payment lists, creates any missing magazyn, operator or dok_platnosc row from the
 * first list entry, and selects the stored entries. OnInitWarehouseConfig then loads document
 * types and price lists for the view's active warehouse and restores the saved choices. It reads
 * the magazyn row without a null check, so it relies on OnInitAsync having created it. SaveAsync
 * writes all eight settings back from the view.
 */
using Konektor.Common;
using Konektor.Model;
using Konektor.View;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Konektor.Presenter
{
    public class ConfigurationPresenter : IPresenter
    {
        private readonly IObspProvider _obspProvider;
        private IConfiguration _view;

        /// <summary>
        /// Keeping the parameterless constructor private leaves only the one taking both
        /// dependencies usable from outside.
        /// </summary>
        private ConfigurationPresenter() { }

        public ConfigurationPresenter(IConfiguration configuration, IObspProvider obspProvider)
        {
            _view = configuration;
            _obspProvider = obspProvider;
        }

        public async Task OnInitAsync()
        {
            var config = await _obspProvider.SelectAsync<VConfig>();
            var operators = await _obspProvider.SelectAsync<VOperator>();
            var warehouses = await _obspProvider.SelectAsync<VWarehouse>();
            var payments = await _obspProvider.SelectAsync<VPayment>();

            // Checked before any default is created, because the First calls below need each list
            // to be non-empty.
            if (operators.Count == 0 || warehouses.Count == 0 || payments.Count == 0)
            {
                throw new Exception("Nie znaleziono parametrów konfiguracyjnych bazy danych. Sprawdź poprawność tabeli __config");
            }

            _view.Operators = operators;
            _view.Warehouses = warehouses;
            _view.Payments = payments;

            var warehouseSetting = config.Find(c => c.Name == "magazyn");
            var operatorSetting = config.Find(c => c.Name == "operator");
            var paymentSetting = config.Find(c => c.Name == "dok_platnosc");

            // A missing setting defaults to the first warehouse and is inserted at once, so the
            // next start finds it. The operator and payment blocks below follow the same pattern.
            if (warehouseSetting == null)
            {
                var w = warehouses.First();

                warehouseSetting = new VConfig
                {
                    Name = "magazyn",
                    Value = w.Id.ToString()
                };

                await _obspProvider.InsertAsync(warehouseSetting);

                config.Add(warehouseSetting);
            }

            if (operatorSetting == null)
            {
                var o = operators.First();
                operatorSetting = new VConfig
                {
                    Name = "operator",
                    Value = o.Id.ToString()
                };

                await _obspProvider.InsertAsync(operatorSetting);

                config.Add(operatorSetting);
            }

            if (paymentSetting == null)
            {
                var p = payments.First();
                paymentSetting = new VConfig
                {
                    Name = "dok_platnosc",
                    Value = p.Id.ToString()
                };

                await _obspProvider.InsertAsync(paymentSetting);

                config.Add(paymentSetting);
            }

            // Stored values are parsed as integer ids and matched against the loaded lists. An id
            // no longer present, e.g. a stored 3 with warehouses 1 and 2, leaves the active item
            // null. A non-numeric value makes int.Parse throw a FormatException.
            _view.ActiveWarehouse = warehouses.Find(w => w.Id == int.Parse(warehouseSetting.Value));
            _view.ActiveOperator = operators.Find(o => o.Id == int.Parse(operatorSetting.Value));
            _view.ActivePayment = payments.Find(p => p.Id == int.Parse(paymentSetting.Value));
        }

        public async Task OnInitWarehouseConfig()
        {
            var config = await _obspProvider.SelectAsync<VConfig>();
            // Both lists depend on ActiveWarehouse, so the view must have one selected before this
            // runs.
            var document = await _obspProvider.GetDocumentTypeAsync(_view.ActiveWarehouse);
            var pl = await _obspProvider.GetPriceListsAsync(_view.ActiveWarehouse);

            _view.DocumentTypes = document;
            _view.PriceLists = pl;

            // This lookup has no null check. When OnInitAsync ran first, the row is guaranteed to
            // exist.
            var configWarehouseId = config.Find(c => c.Name == "magazyn").Value;

            // Saved price list and document choices are restored only when the view's warehouse is
            // the saved one, compared as strings; e.g. a saved "2" matches an active id of 2. For
            // any other warehouse, the Active values are not set here.
            if (configWarehouseId == _view.ActiveWarehouse.Id.ToString())
            {
                var priceList = config.Find(c => c.Name == "cennik");

                if (priceList != null)
                {
                    _view.ActivePriceList = new VPriceList
                    {
                        // A saved list no longer in the warehouse's lists leaves the box unselected.
                        Name = pl.Find(p => p.Id == int.Parse(priceList.Value))?.Name,
                        Id = int.Parse(priceList.Value)
                    };
                }

                var proformaBrutto = config.Find(c => c.Name == "dok_proforma");
                var proformaNetto = config.Find(c => c.Name == "dok_proforma_n");
                var zamBrutto = config.Find(c => c.Name == "dok_zamow");
                var zamNetto = config.Find(c => c.Name == "dok_zamow_n");

                // Each document setting is optional. An absent row leaves the matching view
                // property untouched.
                if (proformaBrutto != null)
                {
                    _view.ActiveDokProformaBrutto = int.Parse(proformaBrutto.Value);
                }

                if (proformaNetto != null)
                {
                    _view.ActiveDokProformaNetto = int.Parse(proformaNetto.Value);
                }

                if (zamBrutto != null)
                {
                    _view.ActiveDokZamBrutto = int.Parse(zamBrutto.Value);
                }

                if (zamNetto != null)
                {
                    _view.ActiveDokZamNetto = int.Parse(zamNetto.Value);
                }
            }
        }

        public async Task SaveAsync()
        {
            // All eight settings are taken from the view, so every active selection, including the
            // price list, must be set or reading its Id throws.
            var config = new System.Collections.Generic.List<VConfig>
            {
                new VConfig
                {
                    Name ="magazyn",
                    Value = _view.ActiveWarehouse.Id.ToString()
                },
                new VConfig
                {
                    Name ="operator",
                    Value = _view.ActiveOperator.Id.ToString()
                },
                new VConfig
                {
                    Name ="dok_platnosc",
                    Value = _view.ActivePayment.Id.ToString()
                },
                new VConfig
                {
                    Name ="cennik",
                    Value = _view.ActivePriceList.Id.ToString()
                },
                new VConfig
                {
                    Name ="dok_proforma",
                    Value = _view.ActiveDokProformaBrutto.ToString()
                },
                new VConfig
                {
                    Name ="dok_proforma_n",
                    Value = _view.ActiveDokProformaNetto.ToString()
                },
                new VConfig
                {
                    Name ="dok_zamow",
                    Value = _view.ActiveDokZamBrutto.ToString()
                },
                new VConfig
                {
                    Name ="dok_zamow_n",
                    Value = _view.ActiveDokZamNetto.ToString()
                }
            };

            // Each setting is rewritten by a delete followed by an insert, one awaited pair at a
            // time in list order. A failure stops the loop, leaving the settings before it already
            // rewritten.
            foreach (var c in config)
            {
                await _obspProvider.DeleteAsync(c);
                await _obspProvider.InsertAsync(c);
            }
        }
    }
}
