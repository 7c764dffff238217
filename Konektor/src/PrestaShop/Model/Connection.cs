/*
 * Connection settings kept in the local LiteDB store: a shared login, password, server and port
 * base, with a PrestaShop variant and an ObSp variant that adds a database name.
 */
namespace Konektor.PrestaShop.Model
{
    public class Connection : ModelCore
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
    }

    public class PrestaConnection : Connection
    {
        // Connection with PrestaShop
    }

    public class ObSpConnection : Connection
    {
        public string Database { get; set; }
    }
}
