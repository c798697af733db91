using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PelleLio
{
    // Reads and writes keys of an INI file the way kernel32's profile calls do, in managed code
    // and in the ANSI code page.
    public class IniFile
    {
        private string path;

        public IniFile(string IniPath)
        {
            path = IniPath;
        }

        public string Read(string Key, string Section)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, Key, Section, out end);
            // A missing file, section or key gives ""; the value is everything after the first
            // '=', trimmed, so "File = a=b " reads "a=b".
            return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void Write(string Key, string Value, string Section)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, Key, Section, out end);
            if (i >= 0)
                lines[i] = Key + "=" + Value;
            else if (end >= 0)
                lines.Insert(end, Key + "=" + Value);
            else
            {
                lines.Add("[" + Section + "]");
                lines.Add(Key + "=" + Value);
            }
            File.WriteAllLines(path, lines, Encoding.Default);
        }

        private List<string> ReadLines()
        {
            // A missing file reads as empty, so Write then creates it holding just the new
            // section.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
        }

        // Gives the line of the key in the section, else -1; end is the line after the section's
        // last entry, or -1 when the section is missing.
        private static int Find(List<string> lines, string key, string section, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Only the first section with the name is searched; a later duplicate is never
                    // reached.
                    if (inSection)
                        return -1;
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        end = i + 1;
                }
                else if (inSection && line.Length > 0)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return i;
                    // Every non-blank line moves end, comments included.
                    end = i + 1;
                }
            }
            return -1;
        }
    }
}
