// Stand-in for INIFile of the maker's class library TRIAL.WELLATRA.ClassLibrary:
// reads the sections and keys of an INI file (the file name is matched without regard to case).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TRIAL.WELLATRA.ClassLibrary
{
    public class INIFile
    {
        private readonly Dictionary<string, Dictionary<string, string>> sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public INIFile(string folder, string fileName)
        {
            string path = Directory.GetFiles(folder)
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f), fileName, StringComparison.OrdinalIgnoreCase));
            if (path == null)
                throw new FileNotFoundException("INI file not found", Path.Combine(folder, fileName));
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line.EndsWith("]"))
                {
                    current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    sections[line.Substring(1, line.Length - 2).Trim()] = current;
                }
                else if (current != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    current[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        internal Dictionary<string, string> Section(string name)
        {
            Dictionary<string, string> section;
            if (!sections.TryGetValue(name, out section))
                throw new ArgumentException("No section [" + name + "] in the INI file");
            return section;
        }
    }
}
