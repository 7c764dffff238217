/*
 * Prepares what the UI tests need and gives them a single Windows Forms thread to work on. Each
 * Stands instance runs the setup script to reset the database and frees pooled connections. It
 * then starts the shop server under mono on a free loopback port. Last, it writes configure.ini
 * into a temp folder and makes that folder the process's current directory. Ui owns a background
 * STA thread whose hidden form receives every Invoke: Run, Await and WaitFor marshal work onto it,
 * while Get, Text and Click reach a screen's private fields by reflection.
 */
using Konektor.PrestaShop;
using Npgsql;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Konektor.Tests
{
    /// <summary>
    /// A fresh ObSp stand-in database, a shop stand-in with the shipped data and configure.ini in a
    /// working folder of the tests' own, for one test.
    /// </summary>
    public class Stands : IDisposable
    {
        /// <summary>
        /// Found once, by climbing from the test assembly's folder to the first ancestor that holds
        /// a stubs folder; the script and server paths are built from it.
        /// </summary>
        public static readonly string Root = FindRoot();
        public const string PrestaKey = "PRESTAKEY0000000000000000000000";
        public const string WooKey = "ck_konektor";
        public const string WooSecret = "cs_konektor";
        private readonly Process _shop;

        public Stands()
        {
            Exec("bash", $"{Root}/stubs/obsp/setup.sh konektortest --reset");
            // The database was just recreated, so pooled connections from before the reset are
            // dropped and later ones are opened fresh.
            NpgsqlConnection.ClearAllPools();
            // Port 0 makes the system pick a free port; the listener is stopped at once so the
            // shop server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ShopPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _shop = Process.Start(new ProcessStartInfo("mono", $"{Root}/stubs/ShopServer/bin/Debug/net48/ShopServer.exe {ShopPort} {Root}/stubs/ShopServer/shop.json") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line, which the tests take as the sign that
            // it is listening.
            _shop.StandardOutput.ReadLine();
            var folder = Path.Combine(Path.GetTempPath(), "konektor-tests");
            Directory.CreateDirectory(folder);
            // Main has the form name#host:port:database; VConfig prefixes the database with
            // valdaza_o_, giving valdaza_o_konektortest, the database Sql opens.
            File.WriteAllText(Path.Combine(folder, "configure.ini"), "[connections]\nmain=test#localhost:5432:konektortest\nlogin=varicouser\npassword=<DB_PASSWORD>\n\n[e-shop]\n");
            // The current directory is process-wide, so every VConfig made after this reads the
            // configure.ini written here.
            Environment.CurrentDirectory = folder;
        }

        public int ShopPort { get; }
        public string ShopServer => $"127.0.0.1:{ShopPort}";

        public void Dispose()
        {
            // Only the server is stopped; the database and folder stay as they are until the next
            // constructor resets them.
            _shop.Kill();
            _shop.WaitForExit();
        }

        private static string FindRoot()
        {
            var dir = Path.GetDirectoryName(typeof(Stands).Assembly.Location);
            // If no ancestor holds stubs, dir becomes null at the filesystem root and Path.Combine
            // throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static void Exec(string file, string args)
        {
            var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is drained before WaitForExit so a full pipe cannot stall the script.
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            if (process.ExitCode != 0)
                throw new Exception($"{file} {args}: {process.ExitCode}");
        }

        /// <summary>
        /// Runs the SQL with the values as parameters @p0, @p1, … and returns the first cell.
        /// </summary>
        public static object Sql(string sql, params object[] values)
        {
            // Opens a new connection on every call; for example, Sql("select count(*) from t where
            // id = @p0", 5) binds 5 to @p0, and a query with no rows returns null.
            using (var connection = new NpgsqlConnection("Server=localhost;Port=5432;User Id=varicouser;Password=<DB_PASSWORD>;Database=valdaza_o_konektortest"))
            {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection))
                {
                    for (var i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("p" + i, values[i]);
                    return command.ExecuteScalar();
                }
            }
        }
    }

    /// <summary>
    /// One Windows Forms thread for all tests, with its message loop running, as in the program.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Invoke on this form runs a delegate on the UI thread and waits for it to finish;
        /// exceptions thrown there reach the caller.
        /// </summary>
        private static Form _host;

        static Ui()
        {
            // The static constructor waits on this until the form's handle exists, because Invoke
            // fails on a form without a handle.
            var ready = new ManualResetEventSlim();
            Form host = null;
            var thread = new Thread(() =>
            {
                host = new Form();
                // Reading Handle creates the window on this thread, which ties the form to it.
                var handle = host.Handle;
                ready.Set();
                // Runs a message loop with no main form, which ends only when
                // Application.ExitThread is called.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            _host = host;
            // When the domain unloads, the UI thread disposes every open form and then ends its
            // loop.
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Run(() => { foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose(); Application.ExitThread(); });
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)_host.Invoke(func);
        }

        public static void Run(Action action)
        {
            _host.Invoke(action);
        }

        public static void Await(Func<Task> start)
        {
            // The task starts on the UI thread, so its awaits resume there. The test thread blocks
            // only on Wait, which keeps the UI loop free. A faulted task makes Wait throw an
            // AggregateException.
            var task = Run(start);
            if (!task.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException();
        }

        public static T Await<T>(Func<Task<T>> start)
        {
            var task = Run(start);
            if (!task.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException();
            return task.Result;
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Checks the condition on the UI thread every 100 ms and throws once a minute has
            // passed.
            var until = DateTime.Now.AddMinutes(1);
            while (!Run(condition))
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Thread.Sleep(100);
            }
        }

        public static MainWindow Window()
        {
            // Creating and showing the window inside Run makes the UI thread its owner.
            return Run(() => { var window = new MainWindow(); window.Show(); return window; });
        }

        /// <summary>
        /// A designer field or private member of a screen, read as the screen holds it.
        /// </summary>
        public static T Get<T>(object control, string name)
        {
            // Runs on the calling thread without marshalling; a name with no matching field makes
            // GetField return null, and GetValue then throws.
            return (T)control.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(control);
        }

        public static void Text(object control, string name, string text)
        {
            Run(() => Get<Control>(control, name).Text = text);
        }

        /// <summary>
        /// Clicks an enabled button, on a tab that need not be the one shown.
        /// </summary>
        public static void Click(object control, string name)
        {
            Run(() =>
            {
                var button = Get<Button>(control, name);
                Assert.True(button.Enabled);
                // Calling the protected OnClick directly runs the Click handlers even when the
                // button sits on a tab that isn't shown.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
            });
        }
    }
}
