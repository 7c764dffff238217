/*
 * A WinForms control where the user picks the ObSp settings (warehouse, operator, payment, price
 * list and four document kinds) and saves them. As the IConfiguration view of a
 * ConfigurationPresenter, it has the presenter fill the lists through the list setters, each of
 * which rebuilds its combo box with names only. The presenter reads the choices back through the
 * Active* getters, which map the selected name to an object or key. CheckCorrectCofing loads the
 * stored settings, runs the presenter's init, and waits for any warehouse load started meanwhile
 * before checking the eight required names. The save button is enabled by a change in any
 * non-warehouse box once all eight boxes have a selection, and disabled again by a warehouse
 * change or a successful save.
 */
using Konektor.Common;
using Konektor.Model;
using Konektor.Presenter;
using Konektor.View;
using MaterialSkin;
using MaterialSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    public partial class Konfiguracja : UserControl, IConfiguration
    {
        /// <summary>
        /// Stored settings, null until CheckCorrectCofing first runs; CheckIfParamExist searches
        /// them by Name.
        /// </summary>
        private List<VConfig> _configParams;
        private IObspProvider _obspProvider;
        private List<VWarehouse> _warehouses;
        private List<VOperator> _operators;
        private List<VPayment> _paymentDocs;
        private List<VPriceList> _priceLists;
        private VDocumentType _documentType;
        private bool _connectSet = false;
        private readonly ConfigurationPresenter _presenter;
        /// <summary>
        /// The loading started by the last warehouse choice.
        /// </summary>
        private Task _warehouseConfig = Task.CompletedTask;

        /// <summary>
        /// The designer leaves the save button disabled; System style marks that state, and the
        /// handlers switch to Flat when they enable it.
        /// </summary>
        public Konfiguracja(IObspProvider obspProvider)
        {
            InitializeComponent();
            btZapiszZmiany.FlatStyle = FlatStyle.System;
            _obspProvider = obspProvider;
            _presenter = new ConfigurationPresenter(this, obspProvider);
        }

        #region IConfiguration

        /// <summary>
        /// Each setter stores the list and rebuilds its box at once, so the value must not be null,
        /// since the rebuild enumerates it.
        /// </summary>
        public List<VOperator> Operators { get { return _operators; } set { _operators = value; SetOperators(); } }
        public List<VWarehouse> Warehouses { get { return _warehouses; } set { _warehouses = value; SetWarehouses(); } }
        public List<VPayment> Payments { get { return _paymentDocs; } set { _paymentDocs = value; SetPaymentDocs(); } }
        public List<VPriceList> PriceLists { get { return _priceLists; } set { _priceLists = value; SetPriceLists(); } }
        public VDocumentType DocumentTypes { get { return _documentType; } set { _documentType = value; SetDocumentType(); } }

        // Combo boxes hold names only, so each choice is found by matching the name; with
        // duplicate names the first match wins. If nothing is selected, First throws
        // InvalidOperationException, which the save handler reports.
        public VWarehouse ActiveWarehouse
        {
            // The id comes from the first warehouse whose name is selected, so with two warehouses
            // named A (ids 3 and 7), choosing A yields the one with id 3.
            get { return _warehouses.Find(w => w.Id == GetSelectedWarehouseId()); }
            // Null clears the selection. A non-null selection raises
            // cb_Magazyn_SelectedIndexChanged, which starts the warehouse load.
            set { cb_Magazyn.SelectedItem = value?.Name; }
        }
        public VOperator ActiveOperator
        {
            get { return _operators.Where(w => w.Name == (string)cb_Operator.SelectedItem).First(); }
            set { cb_Operator.SelectedItem = value?.Name; }
        }
        public VPayment ActivePayment
        {
            get { return _paymentDocs.Where(w => w.Name == (string)cb_Platnosc.SelectedItem).First(); }
            set { cb_Platnosc.SelectedItem = value?.Name; }
        }
        public VPriceList ActivePriceList
        {
            get { return _priceLists.Where(w => w.Name == (string)cb_Cennik.SelectedItem).First(); }
            set { cb_Cennik.SelectedItem = value?.Name; }
        }
        // The document kinds belong to the warehouse chosen when the boxes were last filled.
        public int ActiveDokProformaBrutto
        {
            // The getter maps the shown name back to its key: with an entry 5 → "FV" and "FV"
            // selected it returns 5. In the setter, a key that is absent makes FirstOrDefault
            // return the default entry, whose Value is assigned instead.
            get { return _documentType.ProformaBrutto.Where(w => w.Value == (string)cb_DokProformaBrutto.SelectedItem).First().Key; }
            set { cb_DokProformaBrutto.SelectedItem = _documentType.ProformaBrutto.FirstOrDefault(d => d.Key == value).Value; }
        }
        public int ActiveDokProformaNetto
        {
            get { return _documentType.ProformaNetto.Where(w => w.Value == (string)cb_DokProformaNetto.SelectedItem).First().Key; }
            set { cb_DokProformaNetto.SelectedItem = _documentType.ProformaNetto.FirstOrDefault(d => d.Key == value).Value; }
        }
        public int ActiveDokZamBrutto
        {
            get { return _documentType.ZamBrutto.Where(w => w.Value == (string)cb_DokZamowienBrutto.SelectedItem).First().Key; }
            set { cb_DokZamowienBrutto.SelectedItem = _documentType.ZamBrutto.FirstOrDefault(d => d.Key == value).Value; }
        }
        public int ActiveDokZamNetto
        {
            get { return _documentType.ZamNetto.Where(w => w.Value == (string)cb_DokZamowienNetto.SelectedItem).First().Key; }
            set { cb_DokZamowienNetto.SelectedItem = _documentType.ZamNetto.FirstOrDefault(d => d.Key == value).Value; }
        }

        #endregion IConfiguration

        /// <summary>
        /// Returns true once every required parameter is stored. The settings and the warehouse,
        /// operator and payment lists are loaded only while _connectSet is false, so a complete
        /// configuration is read once and later calls do no work. An incomplete one is reloaded on
        /// every call.
        /// </summary>
        public async Task<bool> CheckCorrectCofing()
        {
            if (!_connectSet)
            {
                // Read again on each call while incomplete, so settings saved since the previous
                // call are seen.
                _configParams = await _obspProvider.SelectAsync<VConfig>();
                // Price lists and document types are not loaded here because both depend on the
                // selected warehouse. MagazynIsSet loads them once the presenter selects it.
                await _presenter.OnInitAsync();
                // The presenter may select a warehouse during init, starting MagazynIsSet.
                // Awaiting here returns only after that load ends and rethrows its exception if it
                // failed. With no warehouse selected, the field holds the completed task or an
                // earlier load.
                await _warehouseConfig;
                // Only the stored parameters decide the result; the combo box selections are not
                // consulted.
                if (CheckIfAllParamExist())
                {
                    _connectSet = true;
                    obspConfigStatusPanel.BackColor = Color.Green;
                    lbStatus_obspConfig.Text = "Skonfigurowano";
                    return true;
                }
                else return false;
            }
            else return true;
        }

        /// <summary>
        /// Async void handler: nothing awaits it, so every exception must be caught here, including
        /// the InvalidOperationException from an Active* getter with an empty box.
        /// </summary>
        private async void btZapiszZmiany_Click(object sender, EventArgs e)
        {
            try
            {
                // The presenter reads every choice through the IConfiguration properties and
                // replaces each stored setting.
                await _presenter.SaveAsync();
                btZapiszZmiany.Enabled = false;
                btZapiszZmiany.FlatStyle = FlatStyle.System;
                // After a save every box is locked; only a later warehouse load re-enables the
                // five warehouse-dependent boxes.
                SetAllDisable();
                obspConfigStatusPanel.BackColor = Color.Green;
                lbStatus_obspConfig.Text = "Skonfigurowano";
            }
            catch (Exception ex)
            {
                // The log file name returned here is shown to the user in the message.
                var filename = Log.WriteException(ex);
                MessageBox.Show($"{ex.Message}, szczegóły błędu ostały zapisane w pliku {filename}", "Wyłapano wyjątek", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetWarehouses()
        {
            // Clearing first keeps repeated assignment from duplicating names. Clearing also drops
            // the selection, and the handler ignores the resulting index of -1.
            cb_Magazyn.Items.Clear();
            foreach (var warehouse in _warehouses)
            {
                cb_Magazyn.Items.Add(warehouse.Name);
            }
        }

        private void SetOperators()
        {
            cb_Operator.Items.Clear();
            foreach (var item in _operators)
            {
                cb_Operator.Items.Add(item.Name);
            }
        }

        private void SetPaymentDocs()
        {
            cb_Platnosc.Items.Clear();
            foreach (var item in _paymentDocs)
            {
                cb_Platnosc.Items.Add(item.Name);
            }
        }

        private void SetPriceLists()
        {
            cb_Cennik.Items.Clear();
            foreach (var item in _priceLists)
            {
                cb_Cennik.Items.Add(item.Name);
            }
        }

        /// <summary>
        /// Only the display values go into the boxes; the keys stay in _documentType and are found
        /// again by value in the Active* getters.
        /// </summary>
        private void SetDocumentType()
        {
            cb_DokProformaBrutto.Items.Clear();
            cb_DokProformaNetto.Items.Clear();
            cb_DokZamowienBrutto.Items.Clear();
            cb_DokZamowienNetto.Items.Clear();
            foreach (var item in _documentType.ProformaBrutto)
            {
                cb_DokProformaBrutto.Items.Add(item.Value);
            }
            foreach (var item in _documentType.ProformaNetto)
            {
                cb_DokProformaNetto.Items.Add(item.Value);
            }
            foreach (var item in _documentType.ZamBrutto)
            {
                cb_DokZamowienBrutto.Items.Add(item.Value);
            }
            foreach (var item in _documentType.ZamNetto)
            {
                cb_DokZamowienNetto.Items.Add(item.Value);
            }
        }

        private int GetSelectedWarehouseId()
        {
            // Throws InvalidOperationException when no warehouse is selected, because a null
            // SelectedItem matches no name.
            return _warehouses.Where(w => w.Name == (string)cb_Magazyn.SelectedItem).First().Id;
        }

        /// <summary>
        /// Returns the first setting with the given name, or null when none matches.
        /// </summary>
        private VConfig CheckIfParamExist(string name)
        {
            List<VConfig> param = _configParams.Where(c => c.Name == name).ToList();
            if (param.Count > 0) return param.First();
            else return null;

        }

        /// <summary>
        /// All eight names must be present; a single missing one, for example "dok_zamow_n", makes
        /// the result false.
        /// </summary>
        private bool CheckIfAllParamExist()
        {
            if (CheckIfParamExist("operator") != null &&
                CheckIfParamExist("magazyn") != null &&
                CheckIfParamExist("cennik") != null &&
                CheckIfParamExist("dok_platnosc") != null &&
                CheckIfParamExist("dok_proforma") != null &&
                CheckIfParamExist("dok_proforma_n") != null &&
                CheckIfParamExist("dok_zamow") != null &&
                CheckIfParamExist("dok_zamow_n") != null)
                return true;
            else return false;
        }

        /// <summary>
        /// Called after a successful save so that the saved choices cannot be edited.
        /// </summary>
        private void SetAllDisable()
        {
            cb_Magazyn.Enabled = false;
            cb_Operator.Enabled = false;
            cb_Platnosc.Enabled = false;
            cb_Cennik.Enabled = false;
            cb_DokProformaBrutto.Enabled = false;
            cb_DokProformaNetto.Enabled = false;
            cb_DokZamowienBrutto.Enabled = false;
            cb_DokZamowienNetto.Enabled = false;
        }

        #region OnValueChanged

        private void cb_Magazyn_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The boxes that depend on the warehouse are refilled, so saving waits until they are
            // chosen again.
            btZapiszZmiany.Enabled = false;
            btZapiszZmiany.FlatStyle = FlatStyle.System;
            // Refilling the box clears its selection first; there is nothing to load for that.
            if (cb_Magazyn.SelectedIndex != -1)
                _warehouseConfig = MagazynIsSet();
        }

        private void cb_Operator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enables the button. A new warehouse choice disables it again.
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        /// <summary>
        /// Same rule as the operator box: it enables saving only when all eight boxes have a
        /// selection.
        /// </summary>
        private void cb_Platnosc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        private void cb_Cennik_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        private void cb_DokZamowienBrutto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        /// <summary>
        /// Fires when the presenter restores a saved choice after a warehouse load, so restoring
        /// all of them can enable saving without user input.
        /// </summary>
        private void cb_DokProformaBrutto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        private void cb_DokZamowienNetto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        /// <summary>
        /// Last of the eight checks; a change in any box re-runs the full CheckIfAllFilled test.
        /// </summary>
        private void cb_DokProformaNetto_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

        #endregion OnValueChanged

        #region CheckSelected

        /// <summary>
        /// The caller stores this task in _warehouseConfig without awaiting it, so an exception
        /// from the presenter stays in the task until CheckCorrectCofing awaits it.
        /// </summary>
        private async Task MagazynIsSet()
        {
            cb_DokZamowienBrutto.Enabled = true;
            cb_DokZamowienNetto.Enabled = true;
            cb_DokProformaNetto.Enabled = true;
            cb_DokProformaBrutto.Enabled = true;
            cb_Cennik.Enabled = true;

            // The presenter fills the price lists and document types and restores saved choices.
            await _presenter.OnInitWarehouseConfig();
        }

        /// <summary>
        /// The designer placeholder text, such as "Wybierz magazyn", is not an item, so a box
        /// showing it still has SelectedIndex -1 and counts as unfilled.
        /// </summary>
        private bool CheckIfAllFilled()
        {
            if (cb_Magazyn.SelectedIndex != -1
                && cb_Operator.SelectedIndex != -1
                && cb_Platnosc.SelectedIndex != -1
                && cb_Cennik.SelectedIndex != -1
                && cb_DokZamowienBrutto.SelectedIndex != -1
                && cb_DokProformaBrutto.SelectedIndex != -1
                && cb_DokZamowienNetto.SelectedIndex != -1
                && cb_DokProformaNetto.SelectedIndex != -1)
                return true;
            else return false;
        }

        #endregion CheckSelected
    }
}
