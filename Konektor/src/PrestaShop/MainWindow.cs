using Konektor.Model;
using Konektor.View;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    /// <summary>
    /// The start window. It creates one provider of each kind and hands the same instances to every
    /// screen's presenter. Logowanie is always open; the other tabs once a connection test has
    /// passed, and the export tabs once Konfiguracja reports a complete configuration.
    /// </summary>
    public class MainWindow : Form
    {
        private readonly TabControl _tabs;
        private readonly Konfiguracja _konfiguracja;
        private bool _configOk;

        internal IObspProvider ObspProvider { get; } = new ObspProvider();
        internal IPrestaProvider PrestaProvider { get; } = new PrestaProvider();
        internal IWooProvider WooProvider { get; } = new WooProvider();
        internal Logowanie Logowanie { get; }

        public bool FirstLogin { get; set; }

        public MainWindow()
        {
            Text = "Konektor";
            ClientSize = new Size(1000, 680);
            _tabs = new TabControl { Dock = DockStyle.Fill };
            Logowanie = new Logowanie(this);
            _konfiguracja = new Konfiguracja(ObspProvider);
            var zamowienia = new Exporter(this, OperationType.Order);
            zamowienia.SetBtExportujDoPrestaInvisible();
            AddTab("Logowanie", Logowanie);
            AddTab("Konfiguracja", _konfiguracja);
            AddTab("Kontrahenci", new Exporter(this, OperationType.Customer));
            AddTab("Towary", new Exporter(this, OperationType.Product));
            AddTab("Zamówienia", zamowienia);
            _tabs.Selecting += Tabs_Selecting;
            Controls.Add(_tabs);
        }

        private void AddTab(string text, Control control)
        {
            var page = new TabPage(text) { AutoScroll = true };
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            _tabs.TabPages.Add(page);
        }

        private async void Tabs_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPageIndex <= 0)
                return;
            if (!FirstLogin)
            {
                e.Cancel = true;
                return;
            }
            var export = e.TabPageIndex > 1;
            if (export && _configOk)
                return;

            // An export tab waits for the configuration check and is opened when it passes;
            // otherwise Konfiguracja is shown.
            e.Cancel = export;
            var page = e.TabPage;
            try
            {
                _configOk = await _konfiguracja.CheckCorrectCofing();
                // Changed once this Selecting has been cancelled.
                if (export)
                    BeginInvoke((Action)(() => _tabs.SelectedIndex = _configOk ? _tabs.TabPages.IndexOf(page) : 1));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd podczas odczytu konfiguracji", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
