/*
 * Tests database login, the configuration screen and ObspProvider against the PostgreSQL test
 * database. xUnit builds the class anew for each test, so each test gets fresh Stands and its own
 * MainWindow, and Dispose closes the window before disposing the Stands. Controls are reached
 * through Ui by field name, and tables are checked through Stands.Sql, which gives counts as long
 * and text as string.
 */
using Konektor.Common;
using Konektor.Model;
using Konektor.Presenter;
using Konektor.PrestaShop;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Konektor.Tests
{
    public class ObspTests : IDisposable
    {
        private readonly Stands _stands = new Stands();
        private readonly MainWindow _window = Ui.Window();

        public void Dispose()
        {
            Ui.Run(() => _window.Close());
            _stands.Dispose();
        }

        private Konfiguracja Konfiguracja => Ui.Get<Konfiguracja>(_window, "_konfiguracja");

        private void Login()
        {
            Ui.Click(_window.Logowanie, "btPolacz_obsp");
            // Read straight after the click with no wait, unlike the shop login in ShopTests,
            // which waits for its label.
            Assert.Equal("Połączono", Ui.Run(() => Ui.Get<Label>(_window.Logowanie, "lbStatus_obsp").Text));
        }

        private string[] Items(string box)
        {
            return Ui.Run(() => Ui.Get<ComboBox>(Konfiguracja, box).Items.Cast<string>().ToArray());
        }

        [Fact]
        public void LoginToTheDatabaseOpensTheOtherTabsAndAWrongDatabaseFails()
        {
            var presenter = new LoginPresenter(new ObspProvider(), new WooProvider(), new PrestaProvider(), _window.Logowanie);
            // A fresh default connection with only the database name changed, so a missing
            // database is the only reason to fail; the window must then not count as logged in.
            var wrong = new Config.VConfig().ObSpConnection;
            wrong.Database = "valdaza_o_brak";
            Assert.Throws<PostgresException>(() => presenter.TryConnectObsp(wrong));
            Assert.False(_window.FirstLogin);

            Login();
            Assert.True(_window.FirstLogin);
            Ui.Run(() => Ui.Get<TabControl>(_window, "_tabs").SelectedIndex = 1);
            // Waits because the tab switch and the loading of the boxes finish later; items in
            // cb_Cennik show that the configuration loaded after login.
            Ui.WaitFor(() => Ui.Get<TabControl>(_window, "_tabs").SelectedIndex == 1 && Ui.Get<ComboBox>(Konfiguracja, "cb_Cennik").Items.Count > 0);
        }

        [Fact]
        public void ConfigurationLoadStoresTheMissingDefaultsAndSkipsAMissingPriceList()
        {
            // A saved price list id the database lacks: loading must skip it rather than fail, and
            // the configuration then counts as incomplete.
            Stands.Sql("INSERT INTO __config (cfg_key, cfg_val) VALUES ('cennik', '99')");
            Login();
            Assert.False(Ui.Await(() => Konfiguracja.CheckCorrectCofing()));

            // These three keys had no rows, so loading stores each with '1', its first item;
            // cennik already had its row and is not counted.
            Assert.Equal(3L, Stands.Sql("SELECT count(*) FROM __config WHERE cfg_key IN ('magazyn', 'operator', 'dok_platnosc') AND cfg_val = '1'"));
            Assert.Equal(new[] { "Magazyn główny", "Magazyn sklepowy" }, Items("cb_Magazyn"));
            Assert.Equal(new[] { "Administrator", "Sprzedawca" }, Items("cb_Operator"));
            Assert.Equal(new[] { "Gotówka", "Przelew", "Karta" }, Items("cb_Platnosc"));
            Assert.Equal("Magazyn główny", Ui.Run(() => Ui.Get<ComboBox>(Konfiguracja, "cb_Magazyn").SelectedItem));
            Assert.Equal(new[] { "Cennik detaliczny", "Cennik hurtowy" }, Items("cb_Cennik"));
            Assert.Equal(new[] { "Proforma" }, Items("cb_DokProformaBrutto"));
            Assert.Equal(new[] { "Zamówienie od odbiorcy netto" }, Items("cb_DokZamowienNetto"));
        }

        [Fact]
        public void WarehouseWithoutPriceListGetsTheDefaultOneAndSavingWaitsForItsBoxes()
        {
            Login();
            Ui.Await(() => Konfiguracja.CheckCorrectCofing());
            Ui.Run(() =>
            {
                // Picking the first item in each box the load leaves empty is what enables saving.
                foreach (var box in new[] { "cb_Cennik", "cb_DokProformaBrutto", "cb_DokProformaNetto", "cb_DokZamowienBrutto", "cb_DokZamowienNetto" })
                    Ui.Get<ComboBox>(Konfiguracja, box).SelectedIndex = 0;
            });
            Assert.True(Ui.Run(() => Ui.Get<Button>(Konfiguracja, "btZapiszZmiany").Enabled));
            // The warehouse change starts a reload kept in _warehouseConfig; setting the box
            // returns before the reload ends, so the test awaits that task.
            Ui.Await(() =>
            {
                Ui.Get<ComboBox>(Konfiguracja, "cb_Magazyn").SelectedItem = "Magazyn sklepowy";
                return Ui.Get<Task>(Konfiguracja, "_warehouseConfig");
            });

            // Saving is off again because the reloaded boxes have no choice yet.
            Assert.False(Ui.Run(() => Ui.Get<Button>(Konfiguracja, "btZapiszZmiany").Enabled));
            Assert.Equal(new[] { "Cennik podstawowy" }, Items("cb_Cennik"));
            // The warehouse had no price list, so the default one is created in the database and
            // offered alone.
            Assert.Equal("Cennik podstawowy", Stands.Sql("SELECT snazwagrupy FROM gcs WHERE _sect = '00000002'"));
            Assert.Equal(new[] { "Proforma netto" }, Items("cb_DokProformaNetto"));
        }

        [Fact]
        public void SavedSettingsAreRestoredAndOpenTheExportTabs()
        {
            Login();
            Ui.Await(() => Konfiguracja.CheckCorrectCofing());
            Ui.Run(() =>
            {
                Ui.Get<ComboBox>(Konfiguracja, "cb_Operator").SelectedIndex = 1;
                Ui.Get<ComboBox>(Konfiguracja, "cb_Cennik").SelectedIndex = 1;
                foreach (var box in new[] { "cb_DokProformaBrutto", "cb_DokProformaNetto", "cb_DokZamowienBrutto", "cb_DokZamowienNetto" })
                    Ui.Get<ComboBox>(Konfiguracja, box).SelectedIndex = 0;
            });
            Ui.Click(Konfiguracja, "btZapiszZmiany");
            Ui.WaitFor(() => Ui.Get<Label>(Konfiguracja, "lbStatus_obspConfig").Text == "Skonfigurowano");
            // Eight rows: four single choices and four document boxes, the same keys ShopTests
            // seeds.
            Assert.Equal(8L, Stands.Sql("SELECT count(*) FROM __config"));
            // Operator index 1 (Sprzedawca) is stored as '2', so the saved value is not the box
            // index.
            Assert.Equal("2", Stands.Sql("SELECT cfg_val FROM __config WHERE cfg_key = 'operator'"));

            // A second window logs in, finds the saved configuration complete and selects the
            // chosen items again.
            var again = Ui.Window();
            Ui.Click(again.Logowanie, "btPolacz_obsp");
            var konfiguracja = Ui.Get<Konfiguracja>(again, "_konfiguracja");
            Assert.True(Ui.Await(() => konfiguracja.CheckCorrectCofing()));
            Assert.Equal(new object[] { "Sprzedawca", "Cennik hurtowy", "Zamówienie od odbiorcy" }, Ui.Run(() => new[] { "cb_Operator", "cb_Cennik", "cb_DokZamowienBrutto" }.Select(b => Ui.Get<ComboBox>(konfiguracja, b).SelectedItem).ToArray()));
            // With the configuration complete, the Towary tab (index 3) can be opened, unlike
            // before login.
            Ui.Run(() => Ui.Get<TabControl>(again, "_tabs").SelectedIndex = 3);
            Ui.WaitFor(() => Ui.Get<TabControl>(again, "_tabs").SelectedIndex == 3);
            Ui.Run(() => again.Close());
        }

        [Fact]
        public async Task ObspProviderAddsCustomersProductsAndOrders()
        {
            var provider = new ObspProvider();
            provider.Init(new Config.VConfig().ObSpConnection);
            var customer = await provider.AddCustomerAsync(new VCustomer { Firstname = "Jan", LastName = "Kowalski", CompanyName = "Przedsiębiorstwo Handlowe Kowalski", TaxId = "PL 123-456-32-18", PhoneNumber = "500 100 200", Email = "jan@example.com", Street = "Długa 5", ZipCode = "80-001", City = "Gdańsk", Country = "PL" });
            var product = await provider.AddProductAsync(new VProduct { Code = "K1", Name = "Kubek", TaxId = 1, UnitId = 1, Price = 12.30m });

            // The short name is the full company name cut to 20 characters: 'Przedsiębiorstwo Han'
            // is exactly 20.
            Assert.Equal("Przedsiębiorstwo Han", Stands.Sql("SELECT snazwaskrocona FROM klient WHERE _guid = @p0", customer.Guid));
            // The tax id keeps digits only: 'PL 123-456-32-18' gives '1234563218'.
            Assert.Equal("1234563218", Stands.Sql("SELECT snip FROM klient WHERE _id = @p0", customer.Id));
            // TaxId 1 and UnitId 1 resolve to unit szt and rate 0.23 in the test data.
            Assert.Equal("szt 0.23", Stands.Sql("SELECT jm_nazwa || ' ' || stawka FROM __towary WHERE _guid = @p0", product.Guid));
            var listed = (await provider.GetProductsAsync()).Single();
            Assert.Equal((0.23, 12.30m), (listed.Tax, listed.Price));

            // The product's Quantity becomes the order line's quantity: 2 at 12.30 reads back as
            // '2.000 12.30'.
            product.Quantity = 2;
            await provider.AddOrderAsync(new VOrder { Reference = "ZAM1", Customer = customer, Products = new List<VProduct> { product } });
            Assert.Equal("ZAM1", (await provider.GetOrdersAsync()).Single().Reference);
            Assert.Equal("2.000 12.30", Stands.Sql("SELECT ilosc || ' ' || cena FROM zm_poz JOIN zm_ ON _id = zm_id WHERE klient_guid = @p0 AND towar_guid = @p1", customer.Guid, product.Guid));
        }
    }
}
