using System;
using System.Windows.Forms;

namespace Konektor.PrestaShop
{
    static class Program
    {
        /// <summary>
        /// Reads configure.ini from the working folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
