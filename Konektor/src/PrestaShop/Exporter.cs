/*
 * Builds one sync tab in code and wires it to an ExporterPresenter made from the main window's
 * three providers, with this control as its view. A click runs one import in the chosen direction;
 * through IExporter the presenter can read the tab's OperationType and the ShopType chosen at
 * login, and it writes progress with Log.
 */
using Konektor.Presenter;
using Konektor.PrestaShop.UI.Shared;
using Konektor.View;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    /// <summary>
    /// One sync tab: a button for each direction and the log of every step. The import runs on a
    /// worker thread and logs through OnUIThread.
    /// </summary>
    public class Exporter : UserControl, IExporter
    {
        private readonly MainWindow _mainWindow;
        private readonly ExporterPresenter _presenter;
        private readonly Button btExportujDoObsp;
        private readonly Button btExportujDoPresta;
        public ListBoxUI lb_log;

        public Exporter(MainWindow mainWindow, OperationType operationType)
        {
            _mainWindow = mainWindow;
            OperationType = operationType;
            BackColor = Color.White;
            // Labels and field names differ: btExportujDoObsp starts ImportObsp, into the
            // database, and btExportujDoPresta starts ImportShop, toward whichever shop is chosen.
            btExportujDoObsp = CreateButton("Importuj do ObSp", ImportType.ImportObsp);
            btExportujDoPresta = CreateButton("Eksportuj do e-sklepu", ImportType.ImportShop);
            lb_log = new ListBoxUI { Dock = DockStyle.Fill, HorizontalScrollbar = true };
            lb_log.OnUIThread = new OnUIThread(this);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            buttons.Controls.Add(btExportujDoObsp);
            buttons.Controls.Add(btExportujDoPresta);
            // Adding the Fill list before the Top panel matters: WinForms docks the last-added
            // control first, so the panel takes the top edge and the list fills the rest.
            Controls.Add(lb_log);
            Controls.Add(buttons);
            _presenter = new ExporterPresenter(mainWindow.ObspProvider, mainWindow.WooProvider, mainWindow.PrestaProvider, this);
        }

        public OperationType OperationType { get; }

        public ShopType ShopType
        {
            // Read from the login screen on every call, so a shop changed there is seen by the
            // next import.
            get { return _mainWindow.Logowanie.ShopType; }
        }

        public void Log(string message)
        {
            lb_log.AddItemUI(message);
        }

        public void SetBtExportujDoPrestaInvisible()
        {
            btExportujDoPresta.Visible = false;
        }

        private Button CreateButton(string text, ImportType type)
        {
            var button = new Button
            {
                Text = text,
                Size = new Size(251, 57),
                BackColor = Color.FromArgb(38, 94, 138),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat
            };
            // Import catches every exception itself, so none escapes this async event handler.
            button.Click += async (sender, e) => await Import(type);
            return button;
        }

        /// <summary>
        /// Both buttons are off while an import runs; an error that ends it is logged.
        /// </summary>
        internal async Task Import(ImportType type)
        {
            btExportujDoObsp.Enabled = btExportujDoPresta.Enabled = false;
            try
            {
                // Runs the presenter on a pool thread; the await resumes on the UI thread, where
                // the buttons are switched back on.
                await Task.Run(() => _presenter.Import(type));
            }
            catch (Exception ex)
            {
                Log($"[Błąd] {ex.Message}");
            }
            btExportujDoObsp.Enabled = btExportujDoPresta.Enabled = true;
        }
    }
}
