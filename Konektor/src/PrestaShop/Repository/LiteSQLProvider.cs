/*
 * Thin wrapper over one LiteDB file. Each protected helper opens the database, works on the
 * collection for T, and disposes it, so no handle is held between calls. Subclasses use these
 * helpers to read all records, insert, upsert, or drop a whole collection.
 */
using LiteDB;
using System.Collections.Generic;
using System.Linq;

namespace Konektor.PrestaShop.Repository
{
    public class LiteSQLProvider
    {
        private string _name;

        public LiteSQLProvider(string name = null)
        {
            // With no path given, the file is ObspKonektor/data.db under the user's
            // application-data folder, and that folder is created first so the file can be opened
            // there.
            if ( name == null )
            {
                string userFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                name = System.IO.Path.Combine(userFolder, "ObspKonektor", "data.db");
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(userFolder, "ObspKonektor"));
            }

            _name = name;
        }

        protected IEnumerable<T> Execute<T>()
        {
            using (var db = new LiteDatabase(_name))
            {
                var table = db.GetCollection<T>();
                // ToList reads every document while the database is still open.
                return table.FindAll().ToList();
            }
        }

        protected void Execute<T>(T value)
        {
            using (var db = new LiteDatabase(_name))
            {
                var table = db.GetCollection<T>();
                table.Insert(value);
            }
        }

        protected void UpdateOrInsert<T>(T value)
        {
            using (var db = new LiteDatabase(_name))
            {
                var table = db.GetCollection<T>();
                table.Upsert(value);
            }
        }

        protected void Delete<T>()
        {
            using (var db = new LiteDatabase(_name))
            {
                // Drops the collection named after the type, removing every stored T; this is the
                // default name that GetCollection<T> uses.
                db.DropCollection(typeof(T).Name);
            }
        }
    }
}
