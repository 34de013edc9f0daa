// Stand-in for the maker's branding add-in, which src/libBranding.cs loads from the program's
// folder (the first Branding*.dll, class BrandingLib.Branding, an IBranding) to get the texts,
// numbers, colours and pictures that brand the program. This one answers from the data file
// BrandingLib.txt beside it: one "Name=Value" a line, names matched ignoring case, "#" starting a
// comment line. A name the file lacks gets the caller's default. A colour is an HTML colour
// ("#RRGGBB" or a colour name); a picture is the name of an image file beside the data file.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using UCClient.Interfaces;

namespace BrandingLib
{
    public class Branding : IBranding
    {
        private readonly string m_Folder;
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Branding()
        {
            m_Folder = Path.GetDirectoryName(typeof(Branding).Assembly.Location);
            string file = Path.Combine(m_Folder, "BrandingLib.txt");
            if (!File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string text = line.Trim();
                int eq = text.IndexOf('=');
                if (text.Length == 0 || text[0] == '#' || eq <= 0)
                    continue;
                m_Values[text.Substring(0, eq).Trim()] = text.Substring(eq + 1).Trim();
            }
        }

        public string GetText(string sName, string sDefault)
        {
            string value;
            return m_Values.TryGetValue(sName ?? "", out value) ? value : sDefault;
        }

        public int GetInteger(string sName, int iDefault)
        {
            int value;
            return int.TryParse(GetText(sName, null), out value) ? value : iDefault;
        }

        public Color GetColor(string sName, Color cDefault)
        {
            string value = GetText(sName, null);
            if (string.IsNullOrEmpty(value))
                return cDefault;
            try
            {
                return ColorTranslator.FromHtml(value);
            }
            catch (Exception)
            {
                return cDefault;
            }
        }

        public object GetImage(string sName, object oDefault)
        {
            string value = GetText(sName, null);
            if (string.IsNullOrEmpty(value) || !File.Exists(Path.Combine(m_Folder, value)))
                return oDefault;
            return new Bitmap(Path.Combine(m_Folder, value));
        }
    }
}
