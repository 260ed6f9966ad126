using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace CalsaTra
{
    /// <summary>
    /// An ini file of [sections] and key=value lines. Every write goes to the file at once; a
    /// missing file, section or key reads as the default passed.
    /// </summary>
    public class IniFiles
    {
        private readonly string fileName;

        public IniFiles(string path)
        {
            fileName = path;
        }

        /// <summary>
        /// Blank lines, lines before the first header and lines without a key are dropped, so any
        /// Save writes the file back without them.
        /// </summary>
        private List<KeyValuePair<string, List<KeyValuePair<string, string>>>> Load()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            // A missing file gives an empty list, and the file is created only by the first write.
            if (!File.Exists(fileName)) return sections;
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = new List<KeyValuePair<string, string>>();
                    sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(line.Substring(1, line.Length - 2), current));
                }
                else if (current != null && line.IndexOf('=') > 0)
                {
                    int eq = line.IndexOf('=');
                    // Key and value are trimmed, so spaces at either end of a written value don't
                    // survive a reload.
                    current.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
                }
            }
            return sections;
        }

        private void Save(List<KeyValuePair<string, List<KeyValuePair<string, string>>>> sections)
        {
            var text = new StringBuilder();
            foreach (var section in sections)
            {
                text.Append('[').Append(section.Key).Append("]\r\n");
                foreach (var entry in section.Value) text.Append(entry.Key).Append('=').Append(entry.Value).Append("\r\n");
            }
            File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Names match ignoring case and the first match wins, so a repeated section or key past
        /// the first is never read or updated.
        /// </summary>
        private static int Find<T>(List<KeyValuePair<string, T>> list, string name)
        {
            return list.FindIndex(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            var sections = Load();
            int s = Find(sections, section);
            if (s < 0) return defaultValue;
            int k = Find(sections[s].Value, key);
            return k < 0 ? defaultValue : sections[s].Value[k].Value;
        }

        public int ReadInteger(string section, string key, int defaultValue)
        {
            int value;
            // Empty or non-integer text gives defaultValue.
            return int.TryParse(ReadString(section, key, ""), out value) ? value : defaultValue;
        }

        public bool ReadBool(string section, string key, bool defaultValue)
        {
            // Any nonzero integer is true, while text such as "true" doesn't parse and gives the
            // default.
            return ReadInteger(section, key, defaultValue ? 1 : 0) != 0;
        }

        public void WriteString(string section, string key, string value)
        {
            var sections = Load();
            int s = Find(sections, section);
            if (s < 0)
            {
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(section, new List<KeyValuePair<string, string>>()));
                s = sections.Count - 1;
            }
            var entries = sections[s].Value;
            int k = Find(entries, key);
            // A null value is stored as empty, and a replaced entry takes the casing of the key
            // passed now.
            var entry = new KeyValuePair<string, string>(key, value ?? "");
            if (k < 0) entries.Add(entry); else entries[k] = entry;
            Save(sections);
        }

        public void WriteInteger(string section, string key, int value)
        {
            WriteString(section, key, value.ToString());
        }

        public void WriteBool(string section, string key, bool value)
        {
            WriteString(section, key, value ? "1" : "0");
        }

        public void ReadSections(StringCollection names)
        {
            names.Clear();
            foreach (var section in Load()) names.Add(section.Key);
        }

        public void EraseSection(string section)
        {
            var sections = Load();
            int s = Find(sections, section);
            if (s < 0) return;
            sections.RemoveAt(s);
            Save(sections);
        }
    }
}
