/*
 * Checks the main window's fixed layout: five tabs, login and configuration first, then one
 * Exporter for each OperationType in order, with the database name prefilled. Selecting the
 * configuration tab before any login is refused, and the selected index reads back as 0.
 */
using Konektor.PrestaShop;
using Konektor.View;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Konektor.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowHoldsTheScreensAndKeepsThemClosedBeforeALogin()
        {
            using (new Stands())
            {
                var window = Ui.Window();
                Ui.Run(() =>
                {
                    var tabs = Ui.Get<TabControl>(window, "_tabs");
                    var pages = tabs.TabPages.Cast<TabPage>().ToList();
                    Assert.Equal(new[] { "Logowanie", "Konfiguracja", "Kontrahenci", "Towary", "Zamówienia" }, pages.Select(p => p.Text));
                    Assert.IsType<Logowanie>(pages[0].Controls[0]);
                    Assert.IsType<Konfiguracja>(pages[1].Controls[0]);
                    Assert.Equal(new[] { OperationType.Customer, OperationType.Product, OperationType.Order }, pages.Skip(2).Select(p => ((Exporter)p.Controls[0]).OperationType).ToArray());
                    // Controls are found by their field names, so renaming a field breaks these
                    // lookups.
                    Assert.Equal("valdaza_o_konektortest", Ui.Get<TextBox>(window.Logowanie, "tbBazaDanych_obsp").Text);

                    tabs.SelectedIndex = 1;
                    Assert.Equal(0, tabs.SelectedIndex);
                    window.Close();
                });
            }
        }
    }
}
