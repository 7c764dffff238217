/*
 * Cuts a string down to at most the given length and returns shorter strings unchanged.
 */
namespace Konektor.Extension
{
    public static class StringExtension
    {
        public static string TrimEx(this string value, int lenght)
        {
            if(value.Length > lenght)
            {
                value = value.Substring(0, lenght);
            }
            return value;
        }
    }
}
