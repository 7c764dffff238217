/*
 * Reads and writes rows of a PostgreSQL database through Npgsql, mapping customers, products,
 * units, orders, document types and price lists onto V-prefixed model objects. Init must run
 * first: it builds the one NpgsqlConnection that every other method shares. Each data method opens
 * that connection if it is closed, runs its command inside a transaction and commits. Only
 * TryConnect closes the connection again; the rest leave it open for the next call. SelectAsync,
 * InsertAsync and DeleteAsync build their SQL from attributes on the model type, while
 * AddOrderAsync calls database functions in a fixed sequence.
 */
using Konektor.Common;
using Konektor.Config.Model;
using Konektor.Extension;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;
using Konektor.Config;

namespace Konektor.Model
{
    class ObspProvider : IObspProvider
    {
        /// <summary>
        /// Null until Init runs, and Connect, ConnectAsync and TryConnect read its State without a
        /// null check, so they throw NullReferenceException if called first.
        /// </summary>
        NpgsqlConnection _npgsqlConnection;

        private NpgsqlConnection GetConnection(string server, string port, string user, string password, string database)
        {
            // The Password key is added only when a password is given. For example, server "db",
            // port "5432", user "u", database "d" and an empty password give
            // "Server=db;Port=5432;User Id=u;Database=d".
            var conString = $"Server={server};Port={port};User Id={user};Database={database}";
            if (!string.IsNullOrEmpty(password))
                conString += $";Password={password}";

            // The connection is only created here; it is opened later by Connect or ConnectAsync.
            return new NpgsqlConnection(conString);
        }

        public ObspProvider()
        {
        }

        private static void AddTextParameter(NpgsqlCommand cmnd, string name, string value)
        {
            // The value goes out untyped, so PostgreSQL infers the type from the target column,
            // which is why ids and prices are passed to this method as strings. A null value
            // becomes an empty string, so it is stored as '' rather than SQL NULL.
            cmnd.Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value ?? string.Empty });
        }

        private ObspProvider Connect()
        {
            // Open is called only from the Closed state; a connection in any other state is
            // returned unchanged. Returning this lets TryConnect chain Close.
            if (_npgsqlConnection.State == ConnectionState.Closed)
                _npgsqlConnection.Open();
            return this;
        }

        private async Task<ObspProvider> ConnectAsync()
        {
            if (_npgsqlConnection.State == ConnectionState.Closed)
                await _npgsqlConnection.OpenAsync();
            return this;
        }

        private void Close()
        {
            // The null check makes this a no-op before Init, and only an Open connection is
            // closed.
            if(_npgsqlConnection != null && _npgsqlConnection.State == ConnectionState.Open)
                _npgsqlConnection.Close();
        }

        public void TryConnect()
        {
            // Opens and immediately closes, so connection or credential errors surface as the
            // exception from Open, and on success the connection ends up closed.
            Connect().Close();
        }

        public void Init(ObSpConnection connection)
        {
            // The port number is turned into text for the connection string. Calling Init again
            // replaces the shared connection with a new one.
            _npgsqlConnection = GetConnection(connection.Server, connection.Port.ToString(), connection.Login, connection.Password, connection.Database);
        }

        public Task TryConnectAsync()
        {
            // Unlike TryConnect, this leaves the connection open after a successful attempt.
            return ConnectAsync();
        }

        public async Task<List<VCustomer>> GetCustomersAsync()
        {
            Connect();
            List<VCustomer> customers = new List<VCustomer>();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // The reader below reads columns by position 0 to 12, so this column order must match
            // those ordinals. GetString throws on a NULL value, so each listed text column must be
            // non-null in every row.
            string cmdText = "SELECT _id, snazwaskrocona, semail, skodpocztowy, smiasto, sulica, snip, spanstwo, snrdomu, _guid, simie, snazwisko, stelefon  FROM klient";
            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        VCustomer customer = new VCustomer
                        {
                            Id = reader.GetInt16(0),
                            CompanyName = reader.GetString(1),
                            Email = reader.GetString(2),
                            ZipCode = reader.GetString(3),
                            City = reader.GetString(4),
                            Street = reader.GetString(5),
                            TaxId = reader.GetString(6),
                            Country = reader.GetString(7),
                            HouseNumber = reader.GetString(8),
                            Guid = reader.GetString(9),
                            Firstname = reader.GetString(10),
                            LastName = reader.GetString(11),
                            PhoneNumber = reader.GetString(12)
                        };
                        // When a row has no first name, one is built from the company name by
                        // keeping only letters and apostrophes. For example, "O'Neil & Co. 2"
                        // becomes "O'NeilCo", and the last name is set to a single space.
                        if (string.IsNullOrEmpty(customer.Firstname))
                        {
                            customer.Firstname = new string(customer.CompanyName.Where(x => Char.IsLetter(x) || x=='\'').ToArray());
                            customer.LastName = " ";
                        }
                        customers.Add(customer);
                    }
                }
                await transaction.CommitAsync();
            }
            return customers;
        }

        public async Task<VCustomer> AddCustomerAsync(VCustomer value)
        {
            Connect();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // With no company name, the person's names stand in for it; for example, "Ann" and
            // "Lee" give "Ann Lee".
            if (string.IsNullOrEmpty(value.CompanyName))
            {
                value.CompanyName = value.Firstname + " " + value.LastName;
            }
            var name = value.CompanyName;
            // The untruncated name fills one column, and the TrimEx(20) result fills the
            // short-name column.
            var shortName = name.TrimEx(20);
            value.PhoneNumber = value.PhoneNumber.TrimEx(15).Trim();
            // Every non-digit is stripped from the tax id before it is shortened; for example, "PL
            // 123-456-78-90" becomes "1234567890".
            value.TaxId = Regex.Replace(value.TaxId, "[^0-9]", "");
            value.TaxId = value.TaxId.TrimEx(15);
            value.Firstname = value.Firstname.TrimEx(20);
            value.LastName = value.LastName.TrimEx(30);
            value.Street = value.Street.TrimEx(60);

            // RETURNING hands back the new row's _id and _guid, which the reader loop below copies
            // into value.
            var sql = "INSERT INTO klient (spelnanazwa,snazwaskrocona,skodpocztowy, smiasto, sulica, simie, snazwisko, semail, snip, spanstwo, stelefon, latrybuty) VALUES(@name, @shortname, @zipcode, @city, @street, @firstname, @lastname, @email, @taxid, @country, @phone, '1073742369')" + "RETURNING _id, _guid";

            cmnd.CommandText = sql;
            AddTextParameter(cmnd, "name", name);
            AddTextParameter(cmnd, "shortname", shortName);
            AddTextParameter(cmnd, "zipcode", value.ZipCode);
            AddTextParameter(cmnd, "city", value.City);
            AddTextParameter(cmnd, "street", value.Street);
            AddTextParameter(cmnd, "firstname", value.Firstname);
            AddTextParameter(cmnd, "lastname", value.LastName);
            AddTextParameter(cmnd, "email", value.Email);
            AddTextParameter(cmnd, "taxid", value.TaxId);
            AddTextParameter(cmnd, "country", value.Country);
            AddTextParameter(cmnd, "phone", value.PhoneNumber);
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    // A single-row insert returns one row, so Id and Guid are assigned once.
                    while (await reader.ReadAsync())
                    {
                        value.Id = reader.GetInt16(0);
                        value.Guid = reader.GetString(1);
                    }
                }
                await transaction.CommitAsync();
            }
            // The same instance is returned, now carrying the shortened fields and the
            // database-assigned Id and Guid.
            return value;
        }

        public async Task<List<VProduct>> GetProductsAsync()
        {
            Connect();
            var products = new List<VProduct>();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // The reader maps these columns by position, so this order must match the ordinals
            // used below.
            var cmdText = "SELECT _id, kod_towaru, nazwa_towaru, jm_id, jm_nazwa, stawka_id, stawka, stan, _guid, cena_sp FROM __towary";

            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        var p = new VProduct
                        {
                            Id = reader.GetInt16(0),
                            Code = reader.GetString(1),
                            Name = reader.GetString(2),
                            UnitId = reader.GetInt16(3),
                            Unit = reader.GetString(4),
                            TaxId = reader.GetInt16(5),
                            Tax = reader.GetDouble(6),
                            Guid = reader.GetString(8),
                            Price = reader.GetDecimal(9)
                        };
                        // stan is the only column checked for NULL; a NULL stock value becomes 1,
                        // while a NULL in any other read column throws.
                        if (!reader.IsDBNull(7))
                        {
                            p.State = reader.GetDouble(7);
                        }
                        else
                        {
                            p.State = 1;
                        }
                        products.Add(p);
                    }
                }
                await transaction.CommitAsync();
            }
            return products;
        }

        public async Task<VProduct> AddProductAsync(VProduct value)
        {
            Connect();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            string name = value.Name;
            // The name is cut to its first 80 characters and the code to its first 50; for
            // example, a 100-character name keeps characters 0 to 79.
            if (name.Length > 80)
                name = name.Substring(0, 80);
            string code = value.Code;
            if (code.Length > 50)
                code = code.Substring(0, 50);

            var sql = "INSERT INTO __towary (rodzaj, kod_towaru, nazwa_towaru, stawka_id, jm_id, cena_sp) VALUES" +
                      "('T', @code, @name, @taxid, @unitid, @price) RETURNING _id, _guid";

            cmnd.CommandText = sql;
            AddTextParameter(cmnd, "code", code);
            AddTextParameter(cmnd, "name", name);
            AddTextParameter(cmnd, "taxid", value.TaxId.ToString());
            AddTextParameter(cmnd, "unitid", value.UnitId.ToString());
            // Price.ToString follows the current culture, so a comma decimal separator is turned
            // into a dot; for example, "12,50" is sent as "12.50".
            AddTextParameter(cmnd, "price", value.Price.ToString().Replace(',', '.'));
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        value.Id = reader.GetInt16(0);
                        value.Guid = reader.GetString(1);
                    }
                }
                await transaction.CommitAsync();
            }
            return value;
        }

        public async Task<List<VUnit>> GetUnitsAsync()
        {
            Connect();
            var units = new List<VUnit>();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();

            var cmdText = "SELECT _id, snazwa FROM jednmiar";

            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                        units.Add(new VUnit
                        {
                            Id = reader.GetInt16(0),
                            Name = reader.GetString(1)
                        });
                }
                await transaction.CommitAsync();
            }
            return units;
        }

        public async Task<VUnit> AddUnitAsync(VUnit value)
        {
            Connect();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();

            // Only _id is returned, since the unit model carries just Id and Name.
            var sql = "INSERT INTO jednmiar (snazwa, latrybut) VALUES(@name, '1') RETURNING _id";

            cmnd.CommandText = sql;
            AddTextParameter(cmnd, "name", value.Name);
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        value.Id = reader.GetInt16(0);
                    }
                }
                transaction.Commit();
            }
            return value;
        }

        public async Task<List<T>> SelectAsync<T>()
        {
            var cols = "";
            // T must carry TableAttribute, or GetCustomAttribute returns null and reading Name
            // throws. Every public property of T must likewise carry ColumnAttribute.
            var table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
            var condition = typeof(T).GetCustomAttribute<WhereAttribute>();
            List<T> arr = new List<T>();
            List<PropertyInfo> columns = new List<PropertyInfo>(typeof(T).GetProperties());

            // Builds a comma list from the column names. For example, properties tagged "_id" and
            // "snazwa" give "_id,snazwa,", and the trailing comma is then removed.
            foreach (PropertyInfo c in columns)
                cols += c.GetCustomAttribute<ColumnAttribute>().Name + ",";
            if(cols.Length > 0)
                cols = cols.Remove(cols.Length - 1);

            Connect();
            var cmnd = _npgsqlConnection.CreateCommand();
            var cmdText = $"SELECT {cols} FROM {table}";
            if(condition != null)
            {
                // The WhereAttribute name is appended verbatim as the condition text.
                cmdText += $" WHERE {condition.Name}";
            }

            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        // T needs a public parameterless constructor for Activator.CreateInstance.
                        T item = (T)Activator.CreateInstance(typeof(T));

                        foreach (PropertyInfo prop in columns)
                        {
                            // Columns are looked up by name, so property order need not match the
                            // SELECT list.
                            var ordinal = reader.GetOrdinal(prop.GetCustomAttribute<ColumnAttribute>().Name);
                            object val = reader.GetValue(ordinal);
                            // The raw reader value is assigned as it is, so each property type
                            // must accept the CLR type the reader returns. A NULL arrives as
                            // DBNull.Value, which SetValue rejects for most property types with an
                            // ArgumentException.
                            prop.SetValue(item, val);
                        }
                        arr.Add(item);
                    }
                }
                await transaction.CommitAsync();
            }
            return arr;
        }

        public async Task<T> InsertAsync<T>(T model)
        {
            var cols = "";
            var vals = "";
            var what = "";
            var values = new List<string>();
            var table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
            List<PropertyInfo> columns = new List<PropertyInfo>(typeof(T).GetProperties());

            // Properties tagged with IndexAttribute go to the RETURNING list; all others become
            // parameters named @p0, @p1 and so on. They are numbered by values.Count, so the
            // numbering stays contiguous when index properties are skipped.
            foreach (PropertyInfo c in columns)
                if (c.GetCustomAttribute<IndexAttribute>() != null)
                    what += c.GetCustomAttribute<ColumnAttribute>().Name + ",";
                else {
                    cols += c.GetCustomAttribute<ColumnAttribute>().Name + ",";
                    vals += $"@p{values.Count},";
                    // Each value is sent as text through ToString, and a null property stays null
                    // here until AddTextParameter turns it into an empty string.
                    values.Add(c.GetValue(model)?.ToString());
                }
            if(cols.Length > 0)
                cols = cols.Remove(cols.Length - 1);
            if(vals.Length > 0)
                vals = vals.Remove(vals.Length - 1);
            if(what.Length > 0)
                what = what.Remove(what.Length - 1);

            Connect();
            var cmnd = _npgsqlConnection.CreateCommand();
            var cmdText = $"INSERT INTO {table} ({cols}) VALUES({vals})";
            // For example, an index property "_id" and a plain property "snazwa" on table
            // "jednmiar" give "INSERT INTO jednmiar (snazwa) VALUES(@p0) RETURNING _id".
            if (what != "")
            {
                cmdText += " RETURNING "+what;
            }

            cmnd.CommandText = cmdText;
            for (int i = 0; i < values.Count; i++)
                AddTextParameter(cmnd, "p" + i, values[i]);

            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                // With index columns, the returned row is read back into those properties by
                // column name. Without them, the insert runs through ExecuteScalarAsync and its
                // result is discarded.
                if (what != "") { 
                    using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            foreach(var c in columns.Where(c => c.GetCustomAttribute<IndexAttribute>() != null))
                            {
                                var ordinal = reader.GetOrdinal(c.GetCustomAttribute<ColumnAttribute>().Name);
                                c.SetValue(model,reader.GetValue(ordinal));
                            }
                        }
                    }
                } else
                    await cmnd.ExecuteScalarAsync();
                await transaction.CommitAsync();
            }
            return model;
        }

        public async Task DeleteAsync<T>(T model)
        {
            var table = typeof(T).GetCustomAttribute<TableAttribute>().Name;
            // Only properties tagged with DeleteAttribute form the WHERE clause.
            List<PropertyInfo> columns = new List<PropertyInfo>(typeof(T).GetProperties()).Where(c => c.GetCustomAttribute<DeleteAttribute>() != null).ToList();

            // n is the position in the filtered list, matching the order of values below. For
            // example, columns "_id" and "snazwa" give "_id=@p0 AND snazwa=@p1".
            var where = string.Join(" AND ", columns.Select((i, n) => $"{i.GetCustomAttribute<ColumnAttribute>().Name}=@p{n}"));
            var values = columns.Select(i => i.GetValue(model)?.ToString()).ToList();

            Connect();
            var cmnd = _npgsqlConnection.CreateCommand();
            var cmdText = $"Delete FROM {table} WHERE {where}";

            cmnd.CommandText = cmdText;
            for (int n = 0; n < values.Count; n++)
                AddTextParameter(cmnd, "p" + n, values[n]);

            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                await cmnd.ExecuteNonQueryAsync();
                await transaction.CommitAsync();
            }
        }

        public async Task<VOrder> AddOrderAsync(VOrder order)
        {
            await ConnectAsync();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // All calls share one command and one transaction. If any call throws, the transaction
            // is disposed without Commit, and Npgsql rolls back the whole order.
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                // zam_prep runs first, then zam_addtow once per product, then zam_do; their return
                // values are ignored.
                cmnd.CommandText = "SELECT zam_prep()";
                cmnd.ExecuteScalar();
                foreach (VProduct product in order.Products)
                {
                    cmnd.CommandText = "SELECT zam_addtow(@guid,@quantity,@price)";
                    // Parameters are cleared before each reuse of the command, so names added for
                    // the previous call do not stay attached.
                    cmnd.Parameters.Clear();
                    AddTextParameter(cmnd, "guid", product.Guid);
                    AddTextParameter(cmnd, "quantity", product.Quantity.ToString());
                    // The "0.#0" format always prints two decimals, so 3 becomes "3.00" and 1.234
                    // becomes "1.23". A comma separator from the current culture is then replaced
                    // by a dot.
                    AddTextParameter(cmnd, "price", product.Price.ToString("0.#0").Replace(',', '.'));
                    cmnd.ExecuteScalar();
                }
                cmnd.CommandText = "SELECT zam_do(@reference,@customer,' ')";
                cmnd.Parameters.Clear();
                AddTextParameter(cmnd, "reference", order.Reference);
                AddTextParameter(cmnd, "customer", order.Customer.Guid);
                cmnd.ExecuteScalar();
                transaction.Commit();
            }
            return order;
        }

        public async Task<List<VOrder>> GetOrdersAsync()
        {
            Connect();
            List<VOrder> orders = new List<VOrder>();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // Only _origguid is read, so each returned VOrder has just Reference set.
            var cmdText = "SELECT _origguid FROM zm_";
            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        VOrder doc = new VOrder
                        {
                            Reference = reader.GetString(0)
                        };
                        orders.Add(doc);
                    }
                }
                await transaction.CommitAsync();
            }
            return orders;
        }

        public async Task<VDocumentType> GetDocumentTypeAsync(VWarehouse warehouse)
        {
            Connect();
            var paymentDocs = new VDocumentType();
            
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            // The warehouse Id is written into the SQL text and compared with _sect cast to
            // integer. Rows whose netto is NULL are excluded, so GetBoolean below never sees NULL.
            var cmdText = $"SELECT fa._id, fi.nazwa, fi.typ, fi.netto from fa join __fainfo as fi on (fi.rodzaj=fa.crodzaj) where netto is not NULL and (_sect::integer={warehouse.Id})";
            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        var item = new
                        {
                            Id = reader.GetInt16(0),
                            Name = reader.GetString(1)
                        };
                        var type = reader.GetString(2);
                        // A true netto flag sends the row to the netto dictionaries and false to
                        // the brutto ones. Within each group, typ "P" goes to the Proforma
                        // dictionary and "A" to the Zam one; any other typ is ignored.
                        // Dictionary.Add throws ArgumentException if an Id repeats within the same
                        // dictionary.
                        if (reader.GetBoolean(3))
                            switch (type)
                            {
                                case "P":
                                    paymentDocs.ProformaNetto.Add(item.Id, item.Name);
                                    break;
                                case "A":
                                    paymentDocs.ZamNetto.Add(item.Id, item.Name);
                                    break;
                            }
                        else
                            switch (type)
                            {
                                case "P":
                                    paymentDocs.ProformaBrutto.Add(item.Id, item.Name);
                                    break;
                                case "A":
                                    paymentDocs.ZamBrutto.Add(item.Id, item.Name);
                                    break;
                            }
                    }
                }
                await transaction.CommitAsync();
            }

            return paymentDocs;
        }

        public async Task<List<VPriceList>> GetPriceListsAsync(VWarehouse warehouse)
        {
            Connect();
            List<VPriceList> pricelists = new List<VPriceList>();
            NpgsqlCommand cmnd = _npgsqlConnection.CreateCommand();
            var cmdText = $"select _id, snazwagrupy from gcs where (_sect::integer={warehouse.Id})";
            cmnd.CommandText = cmdText;
            using (NpgsqlTransaction transaction = _npgsqlConnection.BeginTransaction())
            {
                using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                {
                    while (await reader.ReadAsync())
                    {
                        pricelists.Add(new VPriceList
                        {
                            Id = reader.GetInt16(0),
                            Name = reader.GetString(1)
                        });
                    }
                }
                // When the warehouse has no price list, one is created inside the same
                // transaction, so the insert commits together with the read.
                if (pricelists.Count == 0)
                {
                    // Left-pads the Id with zeros to eight characters; for example, 7 becomes
                    // "00000007" and 123 becomes "00000123". An Id longer than eight digits gives
                    // Substring a negative length, which throws ArgumentOutOfRangeException.
                    var warehouseid = string.Format("{0}{1}", "00000000".Substring(0, 8-warehouse.Id.ToString().Length), warehouse.Id);
                    // The command object is reused; it has no parameters, so the values are
                    // written straight into the text.
                    cmnd.CommandText = $"Insert into gcs(_sect, snazwagrupy) values ('" + warehouseid + "', 'Cennik podstawowy') RETURNING _id::integer";

                    using (DbDataReader reader = await cmnd.ExecuteReaderAsync())
                    {
                        while (await reader.ReadAsync())
                        {
                            // The returned name is the same literal that was inserted, so the
                            // object matches the stored row.
                            pricelists.Add(new VPriceList
                            {
                                Id = reader.GetInt16(0),
                                Name = "Cennik podstawowy"
                            });
                        }
                    }
                }
                await transaction.CommitAsync();
            }

            return pricelists;
        }

    }
}
