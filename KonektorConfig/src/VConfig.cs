using System;
using System.Linq;
using IniParser; // Wymagane do odczytu pliku configure.ini
using IniParser.Model; // Wymagane do odczytu pliku configure.ini
using Konektor.Config.Model;

namespace Konektor.Config
{
    public class VConfig
    {
        private readonly FileIniDataParser _parser;


        public VConfig()
        {
            _parser = new FileIniDataParser();

        }

        public ObSpConnection ObSpConnection
        {
            // Every read parses configure.ini again and returns a new object, so edits to the
            // returned object are never stored.
            get { return GetObspConnection(); }
        }


        private ObSpConnection GetObspConnection()
        {
            var returnValue = new ObSpConnection();
            try
            {
                var data = _parser.ReadFile("configure.ini"); // Plik musi być w głównym katalogu aplikacji
                // Takes the part after the first '#' and splits it on ':'. For example
                // "x#srv:5433:abc" gives Server "srv", Port 5433 and Database "valdaza_o_abc". A
                // value without '#' throws here and is reported through the catch below.
                var dbAddress = data["connections"]["main"].Split('#')[1].Split(':');
                returnValue.Login = data["connections"]["login"];
                returnValue.Password = data["connections"]["password"];
                // Any other segment count leaves Server and Database null and Port 0, and no error
                // is raised.
                switch (dbAddress.Count()) // jeżeli jest podany nr portu postgresa to używamy go. W przeciwnym razie używamy domyślnego portu 5432
                {
                    case 2:
                        returnValue.Server = dbAddress[0];
                        returnValue.Database = "valdaza_o_" + dbAddress[1];
                        returnValue.Port = 5432;
                        break;
                    case 3:
                        returnValue.Server = dbAddress[0];
                        returnValue.Port = int.Parse(dbAddress[1]);
                        returnValue.Database = "valdaza_o_" + dbAddress[2];
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the inner message is carried over, so callers cannot tell a missing file
                // from a bad port number.
                throw new Exception("Wystąpił problem podczas próby odczytania parametrów konfiguracyjnych bazy danych [" + ex.Message + "]");
            }


            return returnValue;
        }

        



        public PrestaConnection PrestaConnection
        {
            get { return GetPrestaConnection(); }
            set { SetPrestaConnection(value); }
        }

        private void SetPrestaConnection(PrestaConnection connection)
        {
            IniData data = _parser.ReadFile("configure.ini"); // Plik musi być w głównym katalogu aplikacji
            // The token goes into Login. A '#' inside the server or token breaks the later read,
            // because the split then gives more than two parts.
            data["e-shop"]["PrestaShop"] = connection.Server + "#" + connection.Token; // Dodaje lub nadpisuje wartość serwer#token
                                                                                        // Zapisuje plik z danymi
                                                                                        // Aplikacja musi mieć prawa zapisu w tym katalogu
            _parser.WriteFile("configure.ini", data);
        }

        private PrestaConnection GetPrestaConnection()
        {
            var conn = new PrestaConnection();
            // Odczytuje plik konfiguracyjny
            // Plik musi być w głównym katalogu aplikacji
            var data = _parser.ReadFile("configure.ini")["e-shop"]["PrestaShop"];
            // A missing key reads as null, and the result then has Server and Token unset.
            if (data != null)
            {
                var cred = data.Split('#');
                // Only an exact server#token pair is accepted. Anything else returns an empty
                // connection.
                if (cred.Length == 2)
                {
                    conn.Server = cred[0];
                    conn.Token = cred[1];
                }
            }
            return conn;
        }


        public WooConnection WooConnection
        {
            get { return GetWooConnection(); }
            set { SetWooConnection(value); }
        }

        /// <summary>
        /// Zapisuje plik konfiguracyjny configure.ini gdzie jest nowy serwer, token i secret
        /// </summary>
        /// <param name="connection"></param>
        private void SetWooConnection(WooConnection connection)
        {
            IniData data = _parser.ReadFile("configure.ini"); // Plik musi być w głównym katalogu aplikacji
            // The order server#token#secret must match the indexes used in GetWooConnection. A '#'
            // in any part makes the read return an empty connection.
            data["e-shop"]["WooCommerce"] = connection.Server + "#" + connection.Token + "#" + connection.Secret; // Dodaje lub nadpisuje wartość serwer#token#secret
                                                                                                                   // Zapisuje plik z danymi
                                                                                                                   // Aplikacja musi mieć prawa zapisu w tym katalogu
            _parser.WriteFile("configure.ini", data);
        }

        private WooConnection GetWooConnection()
        {
            var conn = new WooConnection();
            // Odczytuje plik konfiguracyjny
            // Plik musi być w głównym katalogu aplikacji
            var data = _parser.ReadFile("configure.ini")["e-shop"]["WooCommerce"];
            if (data != null)
            {
                var cred = data.Split('#');
                // Exactly three parts are required. A stored value missing its secret is ignored
                // completely.
                if (cred.Length == 3)
                {
                    conn.Server = cred[0];
                    conn.Token = cred[1];
                    conn.Secret = cred[2];
                }
            }
            return conn;
        }
    }
}
