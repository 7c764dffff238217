/*
 * Tests how VConfig parses and stores configure.ini. Each test writes the file with Ini into its
 * own temp folder, which becomes the current directory, and builds a new VConfig to read it.
 */
using Konektor.Config;
using Konektor.Config.Model;
using System;
using System.IO;
using Xunit;

namespace Konektor.Tests
{
    public class VConfigTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "konektor-vconfig");
        /// <summary>
        /// Restored in Dispose; the temp folder itself is kept and reused by every test.
        /// </summary>
        private readonly string _oldFolder = Environment.CurrentDirectory;

        public VConfigTests()
        {
            Directory.CreateDirectory(_folder);
            Environment.CurrentDirectory = _folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldFolder;
        }

        private static void Ini(string main, string shop = "")
        {
            // The login and password are fixed, and the optional shop lines go under [e-shop].
            File.WriteAllText("configure.ini", $"[connections]\nmain={main}\nlogin=uzytkownik\npassword=haslo\n\n[e-shop]\n{shop}\n");
        }

        [Fact]
        public void DatabaseAddressHasTwoOrThreePartsAfterTheHashAndTheLoginComesFromTheFile()
        {
            // Two parts after the hash mean the server and the database; the port defaults to
            // 5432, and the login and password come from the file.
            Ini("x#srv:abc");
            var connection = new VConfig().ObSpConnection;
            Assert.Equal(("srv", 5432, "valdaza_o_abc", "uzytkownik", "haslo"), (connection.Server, connection.Port, connection.Database, connection.Login, connection.Password));

            Ini("x#srv:5433:abc");
            connection = new VConfig().ObSpConnection;
            Assert.Equal(("srv", 5433, "valdaza_o_abc"), (connection.Server, connection.Port, connection.Database));

            // Without a hash, reading the connection throws an exception whose message begins
            // "Wystąpił problem".
            Ini("srv:5433:abc");
            Assert.StartsWith("Wystąpił problem", Assert.Throws<Exception>(() => new VConfig().ObSpConnection).Message);
        }

        [Fact]
        public void ShopConnectionsAreStoredAndReadBack()
        {
            Ini("x#srv:abc");
            var config = new VConfig();
            // An empty [e-shop] section still gives a connection object, but its Server is null.
            Assert.Null(config.PrestaConnection.Server);

            config.PrestaConnection = new PrestaConnection { Server = "shop.test", Token = "KEY" };
            config.WooConnection = new WooConnection { Server = "woo.test", Token = "ck", Secret = "cs" };
            Assert.Equal(("shop.test", "KEY"), (config.PrestaConnection.Server, config.PrestaConnection.Token));
            Assert.Equal(("woo.test", "ck", "cs"), (config.WooConnection.Server, config.WooConnection.Token, config.WooConnection.Secret));
            // Setting a connection writes it back to the file as server#token#secret.
            Assert.Contains("WooCommerce = woo.test#ck#cs", File.ReadAllText("configure.ini"));
        }

        [Fact]
        public void ShopConnectionWithTheWrongNumberOfPartsIsEmpty()
        {
            // Two parts are too few for WooCommerce, and three are too many for PrestaShop, so
            // both come back empty.
            Ini("x#srv:abc", "PrestaShop = a#b#c\nWooCommerce = woo.test#ck");
            var config = new VConfig();
            Assert.Null(config.PrestaConnection.Server);
            Assert.Null(config.WooConnection.Server);
        }
    }
}
