/*
 * Backslashes are doubled before quotes are prefixed, so the backslashes added for quotes are not
 * doubled again. Null passes through unchanged.
 */
namespace SolsaFen.Webserver.REST
{
    internal static class SqlText
    {
        // Escapes a value for use inside a quoted MySQL string literal
        public static string Escape(string value)
        {
            if (value == null) return null;
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }
    }
}
