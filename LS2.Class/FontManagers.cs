using System;
using System.Collections.Generic;

namespace LS2.Class
{
    /// <summary>
    /// The font sets of Font\Config.ini: [Fonts] Count=N, then for each set [FontI] (I from 1)
    /// with CountryType, Caption (its folder under Font\) and Files=name:command,name:command.
    /// </summary>
    public class FontManagers : List<Fonts>
    {
        public void LoadToFile(string filename)
        {
            Clear();
            inifiles iniFile = new inifiles(filename);
            int count = Convert.ToInt32(Pub.GetDefIntVal(iniFile.IniReadValue("Fonts", "Count", "0")));
            for (int i = 1; i <= count; i++)
            {
                string section = "Font" + i.ToString();
                Fonts font = new Fonts();
                font.CountryType = Convert.ToInt32(Pub.GetDefIntVal(iniFile.IniReadValue(section, "CountryType", "0")));
                font.Caption = iniFile.IniReadValue(section, "Caption", "");
                foreach (string f in iniFile.IniReadValue(section, "Files", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] w = f.Split(':');
                    font.Add(new FontItem(w[0].Trim(), Convert.ToInt32(Pub.GetDefIntVal(w.Length > 1 ? w[1].Trim() : "0"))));
                }
                Add(font);
            }
        }

        /// <summary>The font set of the country type, or null when there is none.</summary>
        public Fonts IndexOf(int countrytype)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].CountryType == countrytype) return this[i];
            return null;
        }
    }
}
