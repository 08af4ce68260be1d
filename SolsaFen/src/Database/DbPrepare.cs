using System;
using System.IO;
using System.Reflection;
using LvLogger;

namespace SolsaFen.Database
{
    public static class DbPrepare
    {
        /// <summary>
        /// Base folder of a database server for the type, ending with a separator: the one shipped
        /// in the application's Database/&lt;type&gt; folder, else the system's (/usr/ on Linux).
        /// Empty if no server binary is found.
        /// </summary>
        public static string GetDatabasePath(string dbType)
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
            string[] candidates =
            {
                appPath + "Database" + Path.DirectorySeparatorChar + dbType + Path.DirectorySeparatorChar,
                "/usr/", "/usr/local/"
            };
            foreach (string path in candidates)
            {
                if (DbMain.FindExecutable(path, "mariadbd", "mysqld") != null)
                {
                    Logger.Database.LogVerbose("Database found in " + path);
                    return path;
                }
            }
            return string.Empty;
        }
    }
}
