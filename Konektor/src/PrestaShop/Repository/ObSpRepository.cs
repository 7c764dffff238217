/*
 * Stores the ObSp database connection settings and builds a database provider from them.
 * AddConnection empties the collection before saving, so one record is expected; GetConnection
 * still picks the newest by CreatedAt and returns null when none exists.
 */
using Konektor.ObSp.DatabaseProvider;
using Konektor.PrestaShop.Model;
using System.Linq;

namespace Konektor.PrestaShop.Repository
{
    internal class ObSpRepository : LiteSQLProvider
    {
        public ObSpRepository() : base()
        {
        }

        public ObSpRepository(string name) : base(name)
        {
        }

        public ObSpConnection GetConnection()
        {
            var list = Execute<ObSpConnection>().ToList<ObSpConnection>();

            if (list.Count() > 0)
            {
                // The newest record wins if several exist: one created at 10:00 beats one created
                // at 09:00.
                return list.OrderByDescending(C => C.CreatedAt).First<ObSpConnection>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null while no connection is stored.
        /// </summary>
        public ObspProvider GetObspProvider()
        {
            var conn = GetConnection();
            if (conn == null) return null;
            // Port is stored as an int, but the provider takes it as a string.
            return new ObspProvider(conn.Server, conn.Port.ToString(), conn.Login, conn.Password, conn.Database);
        }

        public void AddConnection(ObSpConnection value)
        {
            // Dropping the collection first means the upsert writes into an empty collection,
            // which replaces any earlier settings.
            RemoveRepository();
            UpdateOrInsert(value);
        }

        private void RemoveRepository()
        {
            Delete<ObSpConnection>();
        }
    }
}
