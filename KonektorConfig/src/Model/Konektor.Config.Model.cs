/*
 * Holds connection credentials as plain property bags. The subclasses add no storage for Token or
 * Secret: both are aliases over the inherited Login and Password, so setting either name also
 * changes the other.
 */
namespace Konektor.Config.Model
{
    public class Connection
    {
        public string Login { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
    }

    public class PrestaConnection : Connection
    {
        /// <summary>
        /// Copies only Login, Password and Server into a new object, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static PrestaConnection Create(Connection connection)
        {
            return new PrestaConnection
            {
                Login = connection.Login,
                Password = connection.Password,
                Server = connection.Server
            };
        }

        /// <summary>
        /// Reads and writes Login, so Token and Login always hold the same value.
        /// </summary>
        public string Token
        {
            get { return Login; }
            set { Login = value; }
        }
    }

    public class WooConnection : Connection
    {
        public static WooConnection Create(Connection connection)
        {
            return new WooConnection
            {
                Login = connection.Login,
                Password = connection.Password,
                Server = connection.Server
            };
        }

        public string Token
        {
            get { return Login; }
            set { Login = value; }
        }

        /// <summary>
        /// Backed by Password, so assigning Secret overwrites Password.
        /// </summary>
        public string Secret
        {
            get { return Password; }
            set { Password = value; }
        }
    }

    /// <summary>
    /// Login, Password, Server, Port and Database are filled in from the settings file by VConfig.
    /// </summary>
    public class ObSpConnection : Connection
    {
        /// <summary>
        /// Database and Port get no defaults here, so an unfilled instance holds null and 0.
        /// </summary>
        public string Database { get; set; }
        public int Port { get; set; }
    }
}
