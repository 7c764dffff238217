/*
 * A user control with two login groups, one for the database and one for the shop, whose shop
 * fields serve both PrestaShop and WooCommerce as picked in the combo box. Connection objects come
 * in through the three properties, whose setters write them into the fields, and go back out when
 * a login succeeds with its save box checked. Every edit or shop switch passes through
 * CheckIfAllEnable, which enables the group's connect button and drops a shown connected state.
 * The connect handlers pass the typed values to the LoginPresenter and, on success, mark the group
 * green.
 */
using Konektor.Config.Model;
using Konektor.Presenter;
using Konektor.View;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    public partial class Logowanie : UserControl, ILogin
    {


        private MainWindow _mainWindow;
        private readonly LoginPresenter _presenter;
        private PrestaConnection _prestaConnection;
        private WooConnection _wooConnection;
        private ObSpConnection _obSpConnection;
        /// <summary>
        /// Set by a successful database connect and cleared by the next edit in that group, so it
        /// reads as "connected with the values now shown".
        /// </summary>
        public bool StatusObsp { get; set; }
        public bool StatusPresta { get; set; }
        /// <summary>
        /// The setters replace null with an empty object, so these getters never return null once a
        /// setter has run.
        /// </summary>
        public PrestaConnection PrestaConnection { get { return _prestaConnection; } set { _prestaConnection = LoadPresta(value); } }
        public WooConnection WooConnection { get { return _wooConnection; } set { _wooConnection = LoadWoo(value); } }
        public ObSpConnection ObSpConnection { get { return _obSpConnection; } set { _obSpConnection = LoadObSp(value); } }

        /// <summary>
        /// The shop chosen in the shop group; None until one is chosen.
        /// </summary>
        public ShopType ShopType
        {
            // Index 0 gives enum value 1 and index 1 gives 2; an unselected combo (index -1) gives
            // 0.
            get { return (ShopType)(cbShopType.SelectedIndex + 1); }
        }

        public List<string> _availableMethod { get; set; }

        public Logowanie(MainWindow mainWindow)
        {
            // Must come first: the connection setters write into the text boxes, so the controls
            // have to exist before anything assigns those properties.
            InitializeComponent();
            _mainWindow = mainWindow;
            _presenter = new LoginPresenter(mainWindow.ObspProvider, mainWindow.WooProvider, mainWindow.PrestaProvider, this);
            _presenter.OnInit();
            // WooCommerce is shown first only when it alone has a stored connection.
            cbShopType.SelectedIndex = string.IsNullOrEmpty(PrestaConnection.Server) && !string.IsNullOrEmpty(WooConnection.Server) ? 1 : 0;
            _availableMethod = new List<string>();
        }

        private void tbSerwer_obsp_TextChanged(object sender, EventArgs e)
        {
            // Group 1 is the database group; each of its fields reuses the same check.
            CheckIfAllEnable(1);
        }

        private void tbPort_obsp_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(1);
        }

        private void tbBazaDanych_obsp_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(1);
        }

        private void tbUzytkownik_obsp_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(1);
        }

        private void tbHaslo_obsp_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(1);
        }

        private void tbAdres_presta_TextChanged(object sender, EventArgs e)
        {
            // Group 2 is the shop group.
            CheckIfAllEnable(2);
        }

        private void tbLogin_presta_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(2);
        }

        private void tbHaslo_presta_TextChanged(object sender, EventArgs e)
        {
            CheckIfAllEnable(2);
        }

        /// <summary>
        /// Both shops share the shop fields, so they show the stored connection of the chosen one.
        /// </summary>
        private void cbShopType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the loader whose shop is now chosen writes to the fields; the other returns its
            // object untouched.
            LoadWoo(WooConnection);
            LoadPresta(PrestaConnection);
            CheckIfAllEnable(2);
        }

        /// <summary>
        /// sprawdza czy wszystkie pola są uzupełnione i włącza możliwość połączenia
        /// </summary>
        /// <param name="type">1 - obsp 2 - presta</param>
        private void CheckIfAllEnable(int type)
        {
            switch (type)
            {
                case 1:
                    // The password is not required, so an empty password still enables the button.
                    if (!string.IsNullOrEmpty(tbBazaDanych_obsp.Text) && !string.IsNullOrEmpty(tbPort_obsp.Text) && !string.IsNullOrEmpty(tbSerwer_obsp.Text) && !string.IsNullOrEmpty(tbUzytkownik_obsp.Text))
                    {
                        btPolacz_obsp.Enabled = true;
                        btPolacz_obsp.FlatStyle = FlatStyle.Flat;
                    }
                    else
                    {
                        btPolacz_obsp.Enabled = false;
                        btPolacz_obsp.FlatStyle = FlatStyle.System;
                    }

                    // Any edit after a connect shows the group as disconnected again, e.g. typing
                    // in the port after "Połączono" turns the panel red and clears StatusObsp.
                    if (StatusObsp)
                    {
                        lbStatus_obsp.Text = "Niepołączono";
                        PanelStatus_obsp.BackColor = Color.Red;
                        StatusObsp = false;
                    }
                    break;
                case 2:
                    // WooCommerce needs its secret as well.
                    if (!string.IsNullOrEmpty(tbAdres_presta.Text) && !string.IsNullOrEmpty(tbLogin_presta.Text) && (ShopType != ShopType.WooCommerce || !string.IsNullOrEmpty(tbHaslo_presta.Text)))
                    {
                        btPolacz_presta.Enabled = true;
                        btPolacz_presta.FlatStyle = FlatStyle.Flat;
                    }
                    else
                    {
                        btPolacz_presta.Enabled = false;
                        btPolacz_presta.FlatStyle = FlatStyle.System;
                    }
                    if (StatusPresta)
                    {
                        lbStatus_presta.Text = "Niepołączono";
                        PanelStatus_presta.BackColor = Color.Red;
                        StatusPresta = false;
                    }
                    break;
                default:
                    break;
            }
        }

        private void btPolacz_obsp_Click(object sender, EventArgs e)
        {
            try
            {
                // int.Parse throws on a non-numeric port, and the exception lands in the catch below.
                var connection = new ObSpConnection { Server = tbSerwer_obsp.Text, Port = int.Parse(tbPort_obsp.Text), Login = tbUzytkownik_obsp.Text, Password = tbHaslo_obsp.Text, Database = tbBazaDanych_obsp.Text };
                // If this throws, the lines below are skipped and the group keeps its previous
                // status.
                _presenter.TryConnectObsp(connection);
                lbStatus_obsp.Text = "Połączono";
                PanelStatus_obsp.BackColor = Color.Green;
                btPolacz_obsp.Enabled = false;
                btPolacz_obsp.FlatStyle = FlatStyle.System;
                StatusObsp = true;
                if (cbSave_obsp.Checked)
                {
                    // Copies into the object held by the property, which the setter guarantees is
                    // not null; the port comes from the parsed value, not the raw text.
                    ObSpConnection.Login = tbUzytkownik_obsp.Text;
                    ObSpConnection.Password = tbHaslo_obsp.Text;
                    ObSpConnection.Server = tbSerwer_obsp.Text;
                    ObSpConnection.Database = tbBazaDanych_obsp.Text;
                    ObSpConnection.Port = connection.Port;
                }

                // Set only after a connect that did not throw.
                _mainWindow.FirstLogin = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd podczas łączenie z bazą danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// async void, so exceptions are caught here; the await returns to the UI thread before the
        /// labels are updated.
        /// </summary>
        private async void btPolacz_presta_Click(object sender, EventArgs e)
        {
            try
            {
                // The presenter stores a working connection in configure.ini.
                await _presenter.TryConnectShopAsync(new Connection { Server = tbAdres_presta.Text, Login = tbLogin_presta.Text, Password = tbHaslo_presta.Text });
                if (ShopType == ShopType.PrestaShop)
                {
                    // Only for PrestaShop, the list of available API resources is read, with 10000
                    // passed to the VPrestashop constructor; if this throws, the status is not
                    // switched to connected.
                    _availableMethod = new Prestashop.VPrestashop(tbAdres_presta.Text, tbLogin_presta.Text, 10000).GetAvailableMethod();
                    // Missing resources only warn; the connection is still marked as connected
                    // below.
                    ValidAvaibleMethod();
                }
                lbStatus_presta.Text = "Połączono";
                PanelStatus_presta.BackColor = Color.Green;
                btPolacz_presta.Enabled = false;
                btPolacz_presta.FlatStyle = FlatStyle.System;
                StatusPresta = true;
                if (cbSave_presta.Checked)
                {
                    // The cast gives both branches the common Connection type; with no shop chosen
                    // the PrestaShop object is filled.
                    Connection stored = ShopType == ShopType.WooCommerce ? (Connection)WooConnection : PrestaConnection;
                    stored.Login = tbLogin_presta.Text;
                    stored.Server = tbAdres_presta.Text;
                    stored.Password = tbHaslo_presta.Text;
                }

                _mainWindow.FirstLogin = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd podczas łączenie z API", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The fields show the connection only while its shop is chosen. Null gives an empty
        /// object, so the save path always has an instance to fill.
        /// </summary>
        PrestaConnection LoadPresta(PrestaConnection connection)
        {
            if (connection != null)
            {
                if (ShopType == ShopType.PrestaShop)
                {
                    // Writing a field raises its TextChanged, so loading into a connected group
                    // resets it to disconnected. The password field is not filled for PrestaShop.
                    tbAdres_presta.Text = connection.Server;
                    tbLogin_presta.Text = connection.Login;
                }
                return connection;
            }

            return new PrestaConnection();
        }

        WooConnection LoadWoo(WooConnection connection)
        {
            if (connection != null)
            {
                if (ShopType == ShopType.WooCommerce)
                {
                    tbAdres_presta.Text = connection.Server;
                    // For WooCommerce the key field holds Token and the secret field holds Secret.
                    tbLogin_presta.Text = connection.Token;
                    tbHaslo_presta.Text = connection.Secret;
                }
                return connection;
            }

            return new WooConnection();
        }

        ObSpConnection LoadObSp(ObSpConnection connection)
        {
            if (connection != null)
            {
                tbSerwer_obsp.Text = connection.Server;
                tbUzytkownik_obsp.Text = connection.Login;
                tbHaslo_obsp.Text = connection.Password;
                tbBazaDanych_obsp.Text = connection.Database;
                // The numeric port is written as text and is parsed back with int.Parse on
                // connect.
                tbPort_obsp.Text = connection.Port.ToString();
                return connection;
            }

            return new ObSpConnection();
        }
        /// <summary>
        /// Checks "products" and "orders" separately, so up to two warnings appear; List.Contains
        /// matches exact, case-sensitive strings.
        /// </summary>
        void ValidAvaibleMethod() {

            var resource = "products";
            if (!this._availableMethod.Contains(resource)) 
            {
                ShowWarning(resource);            
            }
           
            resource = "orders";
            if (!this._availableMethod.Contains(resource))
            {
                ShowWarning(resource);
            }
             
            
        }
        void ShowWarning(string resourceName)
        {
            // Tells the user the connection works but access to /resourceName is missing.
            MessageBox.Show($"Połączono poprawnie jednak nie posiadasz dostępów do zasobów /{resourceName}", "Brak dostępu do zasobów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

}
