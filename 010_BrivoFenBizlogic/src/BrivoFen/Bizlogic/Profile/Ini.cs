using System;
using System.IO;
using System.Text;

namespace BrivoFen.Bizlogic.Profile
{
    /// <summary>Reads an INI file: [section] headers and key=value lines.</summary>
    public class Ini
    {
        private readonly string path;

        public Ini(string path)
        {
            this.path = path;
        }

        /// <summary>The value of the key in the section, or "" when either is missing.</summary>
        public object GetValue(string section, string key)
        {
            string current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
