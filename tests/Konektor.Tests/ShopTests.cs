/*
 * Runs the sync tabs end to end against the test shop server and the test database, for PrestaShop
 * and WooCommerce. Window fills the shop part of the login form; Connected first seeds all eight
 * configuration rows and then logs into the database and the shop, so the sync tabs open. Tab
 * selects an Exporter by tab index, and Import clears its log, awaits one import and returns the
 * lines logged. Column folds one SQL column into a single sorted string, so a whole result set
 * compares as one value. Dispose closes every open form, since a test may open several windows.
 */
using Konektor.Common;
using Konektor.Config.Model;
using Konektor.Model;
using Konektor.Presenter;
using Konektor.PrestaShop;
using Konektor.Prestashop;
using Konektor.View;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WooCommerceNET;
using Xunit;

namespace Konektor.Tests
{
    public class ShopTests : IDisposable
    {
        private readonly Stands _stands = new Stands();

        public void Dispose()
        {
            Ui.Run(() => { foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close(); });
            _stands.Dispose();
        }

        private string Server => "http://" + _stands.ShopServer;

        private MainWindow Window(ShopType shop)
        {
            var window = Ui.Window();
            Ui.Run(() => Ui.Get<ComboBox>(window.Logowanie, "cbShopType").SelectedIndex = shop == ShopType.PrestaShop ? 0 : 1);
            Ui.Text(window.Logowanie, "tbAdres_presta", Server);
            // The same three boxes serve both shops: PrestaShop takes its key as login with an
            // empty password, and WooCommerce takes its consumer key and secret.
            Ui.Text(window.Logowanie, "tbLogin_presta", shop == ShopType.PrestaShop ? Stands.PrestaKey : Stands.WooKey);
            Ui.Text(window.Logowanie, "tbHaslo_presta", shop == ShopType.PrestaShop ? "" : Stands.WooSecret);
            return window;
        }

        private void Connect(MainWindow window)
        {
            Ui.Click(window.Logowanie, "btPolacz_presta");
            Ui.WaitFor(() => Ui.Get<Label>(window.Logowanie, "lbStatus_presta").Text == "Połączono");
        }

        /// <summary>
        /// A window connected to the database and the shop, with the configuration saved.
        /// </summary>
        private MainWindow Connected(ShopType shop)
        {
            // Value 1 for the single choices and 2 to 5 for the four document boxes, so the
            // configuration is complete without using its screen.
            Stands.Sql("INSERT INTO __config (cfg_key, cfg_val) VALUES ('magazyn', '1'), ('operator', '1'), ('dok_platnosc', '1'), ('cennik', '1'), ('dok_proforma', '2'), ('dok_proforma_n', '3'), ('dok_zamow', '4'), ('dok_zamow_n', '5')");
            var window = Window(shop);
            Ui.Click(window.Logowanie, "btPolacz_obsp");
            Connect(window);
            return window;
        }

        private static Exporter Tab(MainWindow window, int index)
        {
            Ui.Run(() => Ui.Get<TabControl>(window, "_tabs").SelectedIndex = index);
            Ui.WaitFor(() => Ui.Get<TabControl>(window, "_tabs").SelectedIndex == index);
            return Ui.Run(() => (Exporter)Ui.Get<TabControl>(window, "_tabs").SelectedTab.Controls[0]);
        }

        private static string[] Import(Exporter exporter, ImportType type)
        {
            Ui.Run(() => exporter.lb_log.Items.Clear());
            Ui.Await(() => exporter.Import(type));
            return Ui.Run(() => exporter.lb_log.Items.Cast<string>().ToArray());
        }

        private static string Column(string sql)
        {
            // Rows 'b' and 'a' give 'a, b'; the inner query must yield one text column, which the
            // alias names x.
            return (string)Stands.Sql($"SELECT string_agg(x, ', ' ORDER BY x) FROM ({sql}) AS t(x)");
        }

        [Theory]
        [InlineData(ShopType.PrestaShop)]
        [InlineData(ShopType.WooCommerce)]
        public void ShopLoginStoresTheConnectionAndAWrongKeyFails(ShopType shop)
        {
            var window = Window(shop);
            var presenter = new LoginPresenter(new ObspProvider(), new WooProvider(), new PrestaProvider(), window.Logowanie);
            // Login 'zly' fails for either shop, because the test server checks the PrestaShop
            // Basic user and the WooCommerce consumer_key; nothing may reach configure.ini.
            Assert.ThrowsAny<Exception>(() => presenter.TryConnectShopAsync(new Connection { Server = Server, Login = "zly", Password = Stands.WooSecret }).GetAwaiter().GetResult());
            Assert.DoesNotContain(Server, File.ReadAllText("configure.ini"));
            if (shop == ShopType.WooCommerce)
            {
                // An empty secret disables the connect button for WooCommerce only; PrestaShop
                // connects with an empty password.
                Ui.Text(window.Logowanie, "tbHaslo_presta", "");
                Assert.False(Ui.Run(() => Ui.Get<Button>(window.Logowanie, "btPolacz_presta").Enabled));
                Ui.Text(window.Logowanie, "tbHaslo_presta", Stands.WooSecret);
            }

            Connect(window);
            Assert.True(window.FirstLogin);
            // Saved as the shop name, then the server and key joined by '#', with the secret
            // appended for WooCommerce.
            Assert.Contains(shop == ShopType.PrestaShop ? $"PrestaShop = {Server}#{Stands.PrestaKey}" : $"WooCommerce = {Server}#{Stands.WooKey}#{Stands.WooSecret}", File.ReadAllText("configure.ini"));

            // A new window reads configure.ini back and restores the shop kind and address.
            var again = Ui.Window();
            Assert.Equal(shop, again.Logowanie.ShopType);
            Assert.Equal(Server, Ui.Run(() => Ui.Get<TextBox>(again.Logowanie, "tbAdres_presta").Text));
        }

        [Theory]
        [InlineData(ShopType.PrestaShop, "Koszulka Czerwony M, Koszulka Niebieski M, Kubek", "PSORDER01 Koszulka Niebieski M 1.000 49.20, PSORDER01 Kubek 2.000 12.30, PSORDER02 Koszulka Niebieski M 3.000 49.20")]
        [InlineData(ShopType.WooCommerce, "Herbata, Książka, Zeszyt", "wc_order_A1 Książka 1.000 43.09, wc_order_A2 Książka 2.000 43.09")]
        public void SyncJobsCopyEachRecordOnce(ShopType shop, string shopProducts, string orderLines)
        {
            // Records that exist only in the database, so the shop-direction imports have
            // something to send.
            Stands.Sql("INSERT INTO klient (spelnanazwa, snazwaskrocona, simie, snazwisko, semail) VALUES ('Zofia Krawczyk', 'Zofia Krawczyk', 'Zofia', 'Krawczyk', 'zofia@example.com')");
            Stands.Sql("INSERT INTO __towary (kod_towaru, nazwa_towaru, jm_id, stawka_id, stan, cena_sp) VALUES ('OB1', 'Długopis', 1, 1, 7, 2.46)");
            var window = Connected(shop);
            var kontrahenci = Tab(window, 2);
            var towary = Tab(window, 3);
            var zamowienia = Tab(window, 4);
            // The orders tab has no shop-direction button, so orders only come into the database.
            Assert.False(Ui.Run(() => Ui.Get<Button>(zamowienia, "btExportujDoPresta").Visible));

            for (var run = 0; run < 2; run++)
            {
                var log = Import(kontrahenci, ImportType.ImportObsp).Concat(Import(kontrahenci, ImportType.ImportShop))
                    .Concat(Import(towary, ImportType.ImportObsp)).Concat(Import(towary, ImportType.ImportShop))
                    .Concat(Import(zamowienia, ImportType.ImportObsp)).ToArray();
                Assert.DoesNotContain(log, line => line.StartsWith("[Błąd]"));
                // Every [Porównanie] line ends in a count such as '(2)': the first round expects
                // five non-zero ones across the five imports and the second none, so nothing is
                // copied twice.
                Assert.Equal(run == 0 ? 5 : 0, log.Count(line => line.StartsWith("[Porównanie]") && !line.EndsWith("(0)")));
            }

            // Read through the window's own providers for the shop under test, via Task.Run so
            // that .Result waits on a pool thread.
            var customers = shop == ShopType.PrestaShop ? (Func<Task<List<VCustomer>>>)window.PrestaProvider.GetCustomersAsync : window.WooProvider.GetCustomersAsync;
            var products = shop == ShopType.PrestaShop ? (Func<Task<List<VProduct>>>)window.PrestaProvider.GetProductsAsync : window.WooProvider.GetProductsAsync;
            Assert.Equal(shop == ShopType.PrestaShop ? "anna@example.com, jan.kowalski@example.com, zofia@example.com" : "ewa@example.com, marek@example.com, zofia@example.com", Column("SELECT semail FROM klient WHERE semail <> ''"));
            Assert.Contains("zofia@example.com", Task.Run(customers).Result.Select(c => c.Email));
            Assert.Equal("Długopis, " + shopProducts, Column("SELECT nazwa_towaru FROM __towary"));
            Assert.Contains("Długopis", Task.Run(products).Result.Select(p => p.Name));
            if (shop == ShopType.PrestaShop)
            {
                Assert.Equal("Gdańsk Długa 5 500100200", Column("SELECT smiasto || ' ' || sulica || ' ' || stelefon FROM klient WHERE smiasto <> ''"));
                var prestashop = new VPrestashop(Server, Stands.PrestaKey);
                var added = prestashop.GetProduct().Single(p => p.Name == "Długopis");
                // The test server adds a stock row with quantity 0 for each new product; the last
                // row reading 7, Długopis's stock in the database, shows the export also set its
                // quantity.
                Assert.Equal(new[] { "5", "8", "7" }, Task.Run(() => prestashop.GetStockAvailable()).Result.Select(s => s.Quantity));
                Assert.Equal(added.Id.ToString(), Task.Run(() => prestashop.GetStockAvailable()).Result.Last().IdProduct);
            }
            // One entry per order line, with reference, product, quantity and price; after two
            // rounds each line still appears once.
            Assert.Equal(orderLines, Column("SELECT _origguid || ' ' || nazwa_towaru || ' ' || ilosc || ' ' || cena FROM zm_ JOIN zm_poz ON zm_id = zm_._id JOIN __towary ON towar_guid = __towary._guid"));
        }
    
        [Fact]
        public void CustomersMatchByEmailOrCompanyNameIntoObspAndByEmailIntoTheShop()
        {
            // Piotr has an empty short name and Nowak has a company short name, so one can match
            // only by email and the other also by company name.
            Stands.Sql("INSERT INTO klient (spelnanazwa, snazwaskrocona, simie, snazwisko, semail) VALUES ('Piotr Lis', '', 'Piotr', 'Lis', 'piotr@example.com'), ('Nowak', 'Nowak Sp. z o.o.', 'Anna', 'Nowak', 'biuro@nowak.pl')");
            var kontrahenci = Tab(Connected(ShopType.PrestaShop), 2);

            Assert.Contains("Dodano klienta [Jan, Kowalski]", Import(kontrahenci, ImportType.ImportObsp));
            // Upper-casing Jan's email must still match on the next import, so the email
            // comparison ignores case.
            Stands.Sql("UPDATE klient SET semail = upper(semail) WHERE simie = 'Jan'");
            Assert.Contains("[Porównanie] Znaleziono nowych kontrahentów (0)", Import(kontrahenci, ImportType.ImportObsp));
            var log = Import(kontrahenci, ImportType.ImportShop);
            // Toward the shop both database customers are new, and Anna Nowak goes by her first
            // and last name, not the company.
            Assert.Contains("[Porównanie] Znaleziono nowych kontrahentów (2)", log);
            Assert.Contains("Dodano klienta [Anna, Nowak]", log);
        }

        [Fact]
        public void ProductsNeedingTheSameNewUnitAndTaxRateCreateThemOnce()
        {
            // With no units left, the import has to create the one its products need.
            Stands.Sql("DELETE FROM jednmiar");
            // A fourth Woo product with tax class zero-rate, so rates 0, 0.08 and 0.23 are all
            // needed; every product needs the unit szt, yet it must be made once.
            new WooCommerceNET.WooCommerce.v3.WCObject(new RestAPI($"{Server}/wp-json/wc/v3/", Stands.WooKey, Stands.WooSecret)).Product.Add(new WooCommerceNET.WooCommerce.v3.Product { name = "Mapa", price = 20, tax_class = "zero-rate" }).Wait();
            Import(Tab(Connected(ShopType.WooCommerce), 3), ImportType.ImportObsp);

            Assert.Equal("szt", Column("SELECT snazwa FROM jednmiar"));
            Assert.Equal("0, 0.08, 0.23", Column("SELECT sstawkapodatkulubcla FROM stawki_p"));
            // Each product takes the rate of its tax class: Mapa with zero-rate gets 0 at 20.00.
            Assert.Equal("Herbata 0.23 15.99, Książka 0.08 39.90, Mapa 0 20.00, Zeszyt 0.08 4.50", Column("SELECT nazwa_towaru || ' ' || stawka || ' ' || cena_sp FROM __towary"));
        }

        [Fact]
        public void WooOrderLinesAddTheirProductUnderItsCatalogueCode()
        {
            Import(Tab(Connected(ShopType.WooCommerce), 4), ImportType.ImportObsp);
            // The ordered product is added under its catalogue code with the prefix wc_, here
            // wc_2.
            Assert.Equal("wc_2", Column("SELECT kod_towaru FROM __towary"));
        }

        [Fact]
        public void OrdersAddTheirMissingCustomerAndProductsOnceUnderTheCatalogueNames()
        {
            var window = Connected(ShopType.PrestaShop);
            // Orders alone add their one customer and two products; Koszulka Niebieski M, which is
            // in both orders, is created once.
            Import(Tab(window, 4), ImportType.ImportObsp);
            Assert.Equal("jan.kowalski@example.com", Column("SELECT semail FROM klient WHERE semail <> ''"));
            Assert.Equal("Koszulka Niebieski M 49.20, Kubek 12.30", Column("SELECT nazwa_towaru || ' ' || cena_sp FROM __towary"));
            Assert.Equal(2L, Stands.Sql("SELECT count(*) FROM zm_"));

            // The later product import finds only Koszulka Czerwony M new, since the products
            // added by orders already match.
            Assert.Contains("[Porównanie] Znaleziono nowych produktów (1)", Import(Tab(window, 3), ImportType.ImportObsp));
            // All three codes carry the ps_ prefix, and the FILTER picks the Czerwony row for its
            // name and price.
            Assert.Equal("ps_KOSZ ps_KOSZ-CZ-M ps_KUB-1 Koszulka Czerwony M 49.20", Column("SELECT string_agg(kod_towaru, ' ' ORDER BY kod_towaru) || ' ' || max(nazwa_towaru || ' ' || cena_sp) FILTER (WHERE nazwa_towaru LIKE '%Czerwony%') FROM __towary"));
        }

        [Fact]
        public async Task WooListsAreReadPageByPageToTheFirstEmptyPage()
        {
            var provider = new WooProvider();
            provider.Init(new WooConnection { Server = Server, Token = Stands.WooKey, Secret = Stands.WooSecret });
            // Adding 98 to the test server's products gives 101 distinct names, more than one
            // page, so getting all of them shows the provider kept paging until a page came back
            // empty.
            for (var i = 0; i < 98; i++)
                await provider.AddProductAsync(new VProduct { Name = $"Produkt {i}", Price = 1 });

            Assert.Equal(101, (await provider.GetProductsAsync()).Select(p => p.Name).Distinct().Count());
        }
    }
}
