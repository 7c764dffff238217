/*
 * Writes an exception's stack trace to a new, randomly named file in the roaming application data
 * folder and returns that file's full path.
 */
using System;
using System.IO;

namespace Konektor.PrestaShop
{
    public static class Log
    {
        public static string WriteException(Exception ex)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, Path.GetRandomFileName());
            File.AppendAllText(file, ex.StackTrace);
            return file;
        }
    }
}
