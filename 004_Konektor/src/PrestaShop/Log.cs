using System;
using System.IO;

namespace Konektor.PrestaShop
{
    public static class Log
    {
        /// <summary>
        /// Writes only the stack trace, not the message, and returns the file's path.
        /// </summary>
        public static string WriteException(Exception ex)
        {
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.GetTempFileName());
            File.AppendAllText(file, ex.StackTrace);
            return file;
        }
    }
}
