using Konektor.Common;
using Konektor.Model;
using Konektor.View;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Konektor.Presenter
{
    /// <summary>
    /// Loads, defaults and saves the connector settings kept as name/value rows in the __config
    /// table.
    /// </summary>
    public class ConfigurationPresenter : IPresenter
    {
        private readonly IObspProvider _obspProvider;
        private IConfiguration _view;

        /// <summary>
        /// Keeps the presenter from being built without its view and provider.
        /// </summary>
        private ConfigurationPresenter() { }

        public ConfigurationPresenter(IConfiguration configuration, IObspProvider obspProvider)
        {
            _view = configuration;
            _obspProvider = obspProvider;
        }

        public async Task OnInitAsync()
        {
            var __config = await _obspProvider.SelectAsync<VConfig>();
            var __operators = await _obspProvider.SelectAsync<VOperator>();
            var __warehouses = await _obspProvider.SelectAsync<VWarehouse>();
            var __payments = await _obspProvider.SelectAsync<VPayment>();

            // All three lists must be non-empty, because the defaults below take First() of each.
            if (__operators.Count == 0 || __warehouses.Count == 0 || __payments.Count == 0)
            {
                throw new Exception("Nie znaleziono parametrów konfiguracyjnych bazy danych. Sprawdź poprawność tabeli __config");
            }

            _view.Operators = __operators;
            _view.Warehouses = __warehouses;
            _view.Payments = __payments;

            var __warehouse = __config.Find(c => c.Name == "magazyn");
            var __operator = __config.Find(c => c.Name == "operator");
            var __payment = __config.Find(c => c.Name == "dok_platnosc");

            // A missing setting defaults to the first entry and is stored at once, so later runs
            // and OnInitWarehouseConfig find it.
            if (__warehouse == null)
            {
                var w = __warehouses.First();

                __warehouse = new VConfig
                {
                    Name = "magazyn",
                    Value = w.Id.ToString()
                };

                await _obspProvider.InsertAsync(__warehouse);

                __config.Add(__warehouse);
            }

            if (__operator == null)
            {
                var o = __operators.First();
                __operator = new VConfig
                {
                    Name = "operator",
                    Value = o.Id.ToString()
                };

                await _obspProvider.InsertAsync(__operator);

                __config.Add(__operator);
            }

            if (__payment == null)
            {
                var p = __payments.First();
                __payment = new VConfig
                {
                    Name = "dok_platnosc",
                    Value = p.Id.ToString()
                };

                await _obspProvider.InsertAsync(__payment);

                __config.Add(__payment);
            }

            // Values are stored as text and must parse as int; an id no longer in the list leaves
            // the selection null.
            _view.ActiveWarehouse = __warehouses.Find(w => w.Id == int.Parse(__warehouse.Value));
            _view.ActiveOperator = __operators.Find(o => o.Id == int.Parse(__operator.Value));
            _view.ActivePayment = __payments.Find(p => p.Id == int.Parse(__payment.Value));
        }

        public async Task OnInitWarehouseConfig()
        {
            var __config = await _obspProvider.SelectAsync<VConfig>();
            var document = await _obspProvider.GetDocumentTypeAsync(_view.ActiveWarehouse);
            var pl = await _obspProvider.GetPriceListsAsync(_view.ActiveWarehouse);

            _view.DocumentTypes = document;
            _view.PriceLists = pl;

            // Relies on OnInitAsync having stored "magazyn" first.
            var configWarehouseId = __config.Find(c => c.Name == "magazyn").Value;

            // Price list and document types are restored only while the view shows the saved
            // warehouse, since both lists are loaded per warehouse.
            if (configWarehouseId == _view.ActiveWarehouse.Id.ToString())
            {
                var priceList = __config.Find(c => c.Name == "cennik");

                if (priceList != null)
                {
                    _view.ActivePriceList = new VPriceList
                    {
                        // A saved list no longer in the warehouse's lists leaves the box unselected.
                        Name = pl.Find(p => p.Id == int.Parse(priceList.Value))?.Name,
                        Id = int.Parse(priceList.Value)
                    };
                }

                var d1 = __config.Find(c => c.Name == "dok_proforma");
                var d2 = __config.Find(c => c.Name == "dok_proforma_n");
                var d3 = __config.Find(c => c.Name == "dok_zamow");
                var d4 = __config.Find(c => c.Name == "dok_zamow_n");

                if (d1 != null)
                {
                    _view.ActiveDokProformaBrutto = int.Parse(d1.Value);
                }

                if (d2 != null)
                {
                    _view.ActiveDokProformaNetto = int.Parse(d2.Value);
                }

                if (d3 != null)
                {
                    _view.ActiveDokZamBrutto = int.Parse(d3.Value);
                }

                if (d4 != null)
                {
                    _view.ActiveDokZamNetto = int.Parse(d4.Value);
                }
            }
        }

        /// <summary>
        /// Every active selection in the view must be set; each is read through .Id or ToString.
        /// </summary>
        public async Task SaveAsync()
        {
            var __config = new System.Collections.Generic.List<VConfig>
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

            // Delete followed by insert replaces each setting by name. The pair is not atomic, so
            // a failure between them leaves that setting missing. OnInitAsync re-creates a default
            // only for warehouse, operator and payment.
            foreach (var c in __config)
            {
                await _obspProvider.DeleteAsync(c);
                await _obspProvider.InsertAsync(c);
            }
        }
    }
}
