using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace OpenFormat
{
    /// <summary>
    /// Reads an INI file once into memory: [Section] headers, key=value lines, ';' or '#' comments.
    /// Section and key names are compared case-insensitively, as the Windows profile API does.
    /// </summary>
    public class IniParser
    {
        private readonly Dictionary<string, string> settings =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public IniParser(string iniPath)
        {
            // Legacy INI files are ANSI (cp1252), so "Gerät" or "Messgröße" only match when read
            // that way; a file with a byte order mark is read in the marked encoding.
            using (var reader = new StreamReader(iniPath, Encoding.GetEncoding(1252), true))
            {
                var section = string.Empty;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                    {
                        continue;
                    }
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2).Trim();
                        continue;
                    }
                    var split = line.IndexOf('=');
                    if (split > 0)
                    {
                        // The first entry of a key wins, as with GetPrivateProfileString.
                        var key = section + "\n" + line.Substring(0, split).Trim();
                        if (!settings.ContainsKey(key))
                        {
                            settings.Add(key, line.Substring(split + 1).Trim());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The value of key in section, or null if the file has no such key.
        /// </summary>
        public string GetSetting(string section, string key)
        {
            string value;
            return settings.TryGetValue(section + "\n" + key, out value) ? value : null;
        }
    }
}
