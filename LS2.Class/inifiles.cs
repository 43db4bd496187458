using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LS2.Class
{
    /// <summary>
    /// Reads and writes "[section]" / "key=value" files in managed code. Sections and keys are
    /// found without regard to case; a missing file or key reads as the default.
    /// </summary>
    public class inifiles
    {
        private string path;

        public inifiles(string path)
        {
            this.path = path;
        }

        private List<string> ReadLines()
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return new List<string>();
            return new List<string>(File.ReadAllLines(path, Encoding.Default));
        }

        /// <summary>
        /// Finds the line of key inside section: returns its index, or -1 with sectionEnd set to
        /// the line where a new key would go (-1 when the section is missing).
        /// </summary>
        private static int Find(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inside = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inside = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inside) sectionEnd = i + 1;
                    continue;
                }
                if (!inside) continue;
                if (line != "") sectionEnd = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        public string IniReadValue(string section, string key, string def)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, section, key, out end);
            if (i < 0) return def;
            return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, section, key, out end);
            string line = key + "=" + value;
            if (i >= 0)
                lines[i] = line;
            else if (end >= 0)
                lines.Insert(end, line);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }
    }
}
