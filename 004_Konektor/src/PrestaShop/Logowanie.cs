using Konektor.ObSp.DatabaseProvider;
using Konektor.PrestaShop.Model;
using Konektor.PrestaShop.Repository;
using Konektor.WebAPI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    public partial class Logowanie : UserControl
    {


        private MainWindow _father;
        public bool StatusObsp { get; set; }
        public bool StatusPresta { get; set; }
        public PrestaConnection PrestaConnection { get; set; }
        public ObSpConnection ObSpConnection { get; set; }

        public List<string> _availableMethod { get; set; }

        /// <summary>
        /// The saved connections are loaded after InitializeComponent, because loading writes into
        /// the text fields. Those writes fire the TextChanged handlers, which is how the connect
        /// buttons get enabled when saved values exist.
        /// </summary>
        public Logowanie(MainWindow mainWindow)
        {
            InitializeComponent();
            _father = mainWindow;
            PrestaConnection = LoadPresta();
            ObSpConnection = LoadObSp();
            _availableMethod = new List<string>();
        }

        /// <summary>
        /// Each field handler passes 1 (database) or 2 (shop) so only that side's button and status
        /// are updated.
        /// </summary>
        private void tbSerwer_obsp_TextChanged(object sender, EventArgs e)
        {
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
        /// sprawdza czy wszystkie pola są uzupełnione i włącza możliwość połączenia
        /// </summary>
        /// <param name="type">1 - obsp 2 - presta</param>
        private void CheckIfAllEnable(int type)
        {
            // Any other type value changes nothing.
            switch (type)
            {
                case 1:
                    // The password is not required, so an empty password still enables connecting.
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

                    // Editing any field after a successful connection drops the side back to not
                    // connected, so the status flag always refers to the values currently shown.
                    if (StatusObsp)
                    {
                        lbStatus_obsp.Text = "Niepołączono";
                        PanelStatus_obsp.BackColor = Color.Red;
                        StatusObsp = false;
                    }
                    break;
                case 2:
                    if (!string.IsNullOrEmpty(tbAdres_presta.Text) && !string.IsNullOrEmpty(tbLogin_presta.Text))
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
                var provider = new ObspProvider(tbSerwer_obsp.Text, tbPort_obsp.Text, tbUzytkownik_obsp.Text, tbHaslo_obsp.Text, tbBazaDanych_obsp.Text);
                // The connection is opened only as a test and closed at once; the form keeps no
                // open connection.
                provider.Connect().Close();
                lbStatus_obsp.Text = "Połączono";
                PanelStatus_obsp.BackColor = Color.Green;
                btPolacz_obsp.Enabled = false;
                btPolacz_obsp.FlatStyle = FlatStyle.System;
                StatusObsp = true;
                // The password is stored as typed when saving is checked.
                if (cbSave_obsp.Checked)
                {
                    ObSpConnection.Login = tbUzytkownik_obsp.Text;
                    ObSpConnection.Password = tbHaslo_obsp.Text;
                    ObSpConnection.Server = tbSerwer_obsp.Text;
                    ObSpConnection.Database = tbBazaDanych_obsp.Text;
                    // int.Parse throws on a non-numeric port, and the exception lands in the catch
                    // below. The port is parsed only on this save path.
                    ObSpConnection.Port = int.Parse(tbPort_obsp.Text);
                    var _source = new ObSpRepository();
                    // This is the instance from LoadObSp, either the one read from the repository
                    // or a new empty one.
                    _source.AddConnection(ObSpConnection);
                }

                // This is set after every successful test, whether or not the details were saved.
                _father.FirstLogin = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd podczas łączenie z bazą danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btPolacz_presta_Click(object sender, EventArgs e)
        {
            try
            {
                var api = new RestSharpClient(tbAdres_presta.Text, tbLogin_presta.Text,10000);
                _availableMethod = api.GetAveibleMethod();
                // Missing resources only raise warnings, not exceptions, so the shop is still
                // marked as connected.
                ValidAvaibleMethod();
                lbStatus_presta.Text = "Połączono";
                PanelStatus_presta.BackColor = Color.Green;
                btPolacz_presta.Enabled = false;
                btPolacz_presta.FlatStyle = FlatStyle.System;
                StatusPresta = true;
                if (cbSave_presta.Checked)
                {
                    PrestaConnection.Login = tbLogin_presta.Text;
                    PrestaConnection.Server = tbAdres_presta.Text;
                    var _presta = new PrestaShopRepository();
                    _presta.AddConnection(PrestaConnection);
                }

                _father.FirstLogin = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd podczas łączenie z API", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        PrestaConnection LoadPresta()
        {
            var source = new PrestaShopRepository();
            var connection = source.GetConnection();
            // GetConnection returns null when nothing is saved. An empty object is returned in
            // that case, so the save path always has an instance to fill.
            if (connection != null)
            {
                tbAdres_presta.Text = connection.Server;
                tbLogin_presta.Text = connection.Login;
                return connection;
            }

            return new PrestaConnection();
        }

        ObSpConnection LoadObSp()
        {
            var source = new ObSpRepository();
            var connection = source.GetConnection();
            if (connection != null)
            {
                tbSerwer_obsp.Text = connection.Server;
                tbUzytkownik_obsp.Text = connection.Login;
                tbHaslo_obsp.Text = connection.Password;
                tbBazaDanych_obsp.Text = connection.Database;
                tbPort_obsp.Text = connection.Port.ToString();
                return connection;
            }

            return new ObSpConnection();
        }
        void ValidAvaibleMethod() {

            var prMetods = "products";
            // Contains is an exact, case-sensitive match on the resource names returned by the
            // API. Each missing resource shows its own warning, so there are at most two.
            if (!this._availableMethod.Contains(prMetods)) 
            {
                ShowWarning(prMetods);            
            }
           
            prMetods = "orders";
            if (!this._availableMethod.Contains(prMetods))
            {
                ShowWarning(prMetods);
            }
             
            
        }
        void ShowWarning(string resourceName)
        {
            MessageBox.Show($"Połączono poprawnie jednak nie posiadasz dostępów do zasobów /{resourceName}", "Brak dostępu do zasobów", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

}
