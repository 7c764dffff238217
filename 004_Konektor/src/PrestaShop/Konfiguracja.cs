using Konektor.ObSp.DatabaseProvider;
using Konektor.ObSp.DatabaseProvider.ExceptionHelpers;
using Konektor.PrestaShop.Repository;
using MaterialSkin;
using MaterialSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    public partial class Konfiguracja : UserControl
    {
        private List<ConfigParam> _configParams;
        private ObspProvider _obspProvider;
        private List<Warehouse> _warehouses;
        private List<Operator> _operators;
        private List<PaymentDoc> _paymentDocs;
        private List<PriceList> _priceLists;
        private DocumentType _documentType;
        private bool _connectSet = false;

        public Konfiguracja()
        {
            InitializeComponent();
            btZapiszZmiany.FlatStyle = FlatStyle.System;
        }

        /// <summary>
        /// Returns true once every required parameter is stored. The provider and the warehouse,
        /// operator and payment lists are loaded only while _connectSet is false, so a complete
        /// configuration is read once and later calls do no work. An incomplete one is reloaded on
        /// every call.
        /// </summary>
        public bool CheckCorrectCofing()
        {
            if (!_connectSet)
            {
                _obspProvider = new ObSpRepository().GetObspProvider();
                _configParams = _obspProvider.GetConfigParam();
                // Price lists and document types are not loaded here because both depend on the
                // selected warehouse. MagazynIsSet loads them.
                SetWarehouses();
                SetOperators();
                SetPaymentDocs();
                if (CheckIfAllParamExist())
                {
                    // Set only on success, so a missing parameter keeps the next call checking
                    // again.
                    _connectSet = true;
                    obspConfigStatusPanel.BackColor = Color.Green;
                    lbStatus_obspConfig.Text = "Skonfigurowano";
                    return true;
                }
                else return false;
            }
            else return true;
        }

        private void btZapiszZmiany_Click(object sender, EventArgs e)
        {
            try
            {
                // Combo boxes hold names only, so the Id is found by matching the name; with
                // duplicate names the first match wins. If nothing is selected, First throws
                // InvalidOperationException and the catch below reports it.
                int selectedValue = _warehouses.Where(w => w.Name == (string)cb_Magazyn.SelectedItem).First().Id;
                // Each parameter is written as soon as it is resolved. If a later lookup throws,
                // the parameters already written stay stored.
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "magazyn",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _operators.Where(w => w.Name == (string)cb_Operator.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "operator",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _priceLists.Where(w => w.Name == (string)cb_Cennik.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "cennik",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _paymentDocs.Where(w => w.Name == (string)cb_Platnosc.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "dok_platnosc",
                        Value = selectedValue.ToString()
                    });
                // _documentType belongs to the warehouse chosen when the combo boxes were last
                // filled.
                selectedValue = _documentType.ProformaBrutto.Where(w => w.Name == (string)cb_DokProformaBrutto.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "dok_proforma",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _documentType.ProformaNetto.Where(w => w.Name == (string)cb_DokProformaNetto.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "dok_proforma_n",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _documentType.ZamBrutto.Where(w => w.Name == (string)cb_DokZamowienBrutto.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "dok_zamow",
                        Value = selectedValue.ToString()
                    });
                selectedValue = _documentType.ZamNetto.Where(w => w.Name == (string)cb_DokZamowienNetto.SelectedItem).First().Id;
                _obspProvider.AddConfigParam(
                    new ConfigParam
                    {
                        Name = "dok_zamow_n",
                        Value = selectedValue.ToString()
                    });
                btZapiszZmiany.Enabled = false;
                // FlatStyle.System draws the button with the system style and ignores its blue
                // BackColor. Flat, set when every box is filled, shows it.
                btZapiszZmiany.FlatStyle = FlatStyle.System;
                // After a successful save the choices are locked, matching the green status.
                SetAllDisable();
                obspConfigStatusPanel.BackColor = Color.Green;
                lbStatus_obspConfig.Text = "Skonfigurowano";
            }
            catch (Exception ex)
            {
                // Every failure in the save, including an unmatched name, ends here. It is logged
                // and shown, not rethrown.
                var filename = Log.WriteException(ex);
                MessageBox.Show($"{ex.Message}, szczegóły błędu ostały zapisane w pliku {filename}", "Wyłapano wyjątek", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetWarehouses()
        {
            _warehouses = _obspProvider.GetWarehouses();
            // Cleared before refilling, so repeated calls do not duplicate entries.
            cb_Magazyn.Items.Clear();
            foreach (var warehouse in _warehouses)
            {
                cb_Magazyn.Items.Add(warehouse.Name);
            }
        }

        private void SetOperators()
        {
            _operators = _obspProvider.GetOperators();
            cb_Operator.Items.Clear();
            foreach (var item in _operators)
            {
                cb_Operator.Items.Add(item.Name);
            }
        }

        private void SetPaymentDocs()
        {
            _paymentDocs = _obspProvider.GetPaymentDocs();
            cb_Platnosc.Items.Clear();
            foreach (var item in _paymentDocs)
            {
                cb_Platnosc.Items.Add(item.Name);
            }
        }

        private void SetPriceLists()
        {
            // Depends on cb_Magazyn having a selection. GetSelectedWarehouseId throws otherwise.
            _priceLists = _obspProvider.GetPriceLists(GetSelectedWarehouseId());
            cb_Cennik.Items.Clear();
            foreach (var item in _priceLists)
            {
                cb_Cennik.Items.Add(item.Name);
            }
        }

        private void SetDocumentType()
        {
            // Replaces all four document lists at once; previous selections in those boxes are
            // lost.
            _documentType = _obspProvider.GetDocumentType(GetSelectedWarehouseId());
            cb_DokProformaBrutto.Items.Clear();
            cb_DokProformaNetto.Items.Clear();
            cb_DokZamowienBrutto.Items.Clear();
            cb_DokZamowienNetto.Items.Clear();
            foreach (var item in _documentType.ProformaBrutto)
            {
                cb_DokProformaBrutto.Items.Add(item.Name);
            }
            foreach (var item in _documentType.ProformaNetto)
            {
                cb_DokProformaNetto.Items.Add(item.Name);
            }
            foreach (var item in _documentType.ZamBrutto)
            {
                cb_DokZamowienBrutto.Items.Add(item.Name);
            }
            foreach (var item in _documentType.ZamNetto)
            {
                cb_DokZamowienNetto.Items.Add(item.Name);
            }
        }

        /// <summary>
        /// Resolves the Id by display name, like the save handler. Throws if no warehouse is
        /// selected or the name is not in _warehouses.
        /// </summary>
        private int GetSelectedWarehouseId()
        {
            return _warehouses.Where(w => w.Name == (string)cb_Magazyn.SelectedItem).First().Id;
        }

        /// <summary>
        /// Returns the first stored parameter with this name, or null when none exists.
        /// </summary>
        private ConfigParam CheckIfParamExist(string name)
        {
            List<ConfigParam> param = _configParams.Where(c => c.Name == name).ToList();
            if (param.Count > 0) return param.First();
            else return null;

        }

        private bool CheckIfAllParamExist()
        {
            // The same eight names the save handler writes; adding a setting means updating both
            // places.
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

        /// <summary>
        /// Changing the warehouse reloads the lists that depend on it.
        /// </summary>
        private void cb_Magazyn_SelectedIndexChanged(object sender, EventArgs e)
        {
            MagazynIsSet();
        }

        private void cb_Operator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enables the button. None of these handlers disable it again.
            if (CheckIfAllFilled())
            {
                btZapiszZmiany.Enabled = true;
                btZapiszZmiany.FlatStyle = FlatStyle.Flat;
            }
        }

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

        private void MagazynIsSet()
        {
            // The dependent boxes start disabled in the designer and are enabled only once a
            // warehouse exists to load them for.
            cb_DokZamowienBrutto.Enabled = true;
            cb_DokZamowienNetto.Enabled = true;
            cb_DokProformaNetto.Enabled = true;
            cb_DokProformaBrutto.Enabled = true;
            cb_Cennik.Enabled = true;

            SetPriceLists();
            SetDocumentType();
        }

        /// <summary>
        /// SelectedIndex is -1 while a box shows only its placeholder text, so typed or default
        /// text does not count as a choice.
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
