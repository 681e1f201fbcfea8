// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TGMTcs
{
    /// <summary>
    /// An INI file of [section] and key=value lines; every saved value is written to the file at
    /// once, and reads fall back to the given default when the key is missing or unreadable.
    /// </summary>
    public class TGMTini
    {
        static TGMTini m_instance = null;
        string m_path;
        Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

        public string DefaultSection { get; set; } = "General";

        public static TGMTini GetInstance()
        {
            if (m_instance == null)
                m_instance = new TGMTini();
            return m_instance;
        }

        public void LoadConfig(string path)
        {
            m_path = path;
            m_sections.Clear();
            if (!File.Exists(path))
                return;
            Dictionary<string, string> section = Section("");
            foreach (string rawLine in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = Section(line.Substring(1, line.Length - 2).Trim());
                else if (line.Contains("=") && !line.StartsWith(";") && !line.StartsWith("#"))
                    section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        public void SaveValue(string key, string value)
        {
            Section(DefaultSection)[key] = value ?? "";
            StringBuilder text = new StringBuilder();
            foreach (var section in m_sections.Where(s => s.Value.Count > 0))
            {
                if (section.Key != "")
                    text.AppendLine("[" + section.Key + "]");
                foreach (var pair in section.Value)
                    text.AppendLine(pair.Key + "=" + pair.Value);
            }
            File.WriteAllText(m_path, text.ToString(), new UTF8Encoding(false));
        }

        public void SaveValue(string key, bool value)
        {
            SaveValue(key, value.ToString());
        }

        public void SaveValue(string key, int value)
        {
            SaveValue(key, value.ToString());
        }

        public string ReadValue(string key, string defaultValue)
        {
            string value;
            return Section(DefaultSection).TryGetValue(key, out value) ? value : defaultValue;
        }

        public bool ReadValue(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(ReadValue(key, ""), out value) ? value : defaultValue;
        }

        public int ReadValue(string key, int defaultValue)
        {
            int value;
            return int.TryParse(ReadValue(key, ""), out value) ? value : defaultValue;
        }

        Dictionary<string, string> Section(string name)
        {
            if (!m_sections.ContainsKey(name))
                m_sections[name] = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            return m_sections[name];
        }
    }
}
