/*
 * Stores PrestaShop connection settings and builds a REST client from them, following the same
 * pattern as the ObSp repository over its own collection. Saving replaces whatever was stored, and
 * reading returns the newest record or null.
 */
using Konektor.PrestaShop.Model;
using Konektor.WebAPI;
using System.Linq;

namespace Konektor.PrestaShop.Repository
{
    internal class PrestaShopRepository : LiteSQLProvider
    {
        public PrestaShopRepository() : base()
        {
        }

        public PrestaShopRepository(string name) : base(name)
        {
        }

        public PrestaConnection GetConnection()
        {
            var list = Execute<PrestaConnection>().ToList<PrestaConnection>();

            if ( list.Count() > 0 )
            {
                // If several records exist, the one with the latest CreatedAt is returned.
                return list.OrderByDescending(C => C.CreatedAt).First<PrestaConnection>();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null while no connection is stored.
        /// </summary>
        public RestSharpClient GetRestConnection()
        {
            var conn = GetConnection();
            if (conn == null) return null;
            // The client is built from Server, Login and a fixed 10000 only.
            return new RestSharpClient(conn.Server, conn.Login, 10000);
        }

        public void AddConnection(PrestaConnection value)
        {
            // Clearing the collection before the upsert leaves only the new record stored.
            RemoveRepository();
            UpdateOrInsert(value);
        }

        private void RemoveRepository()
        {
            Delete<PrestaConnection>();
        }
    }
}
