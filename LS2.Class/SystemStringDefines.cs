namespace LS2.Class
{
    /// <summary>
    /// Translations of the program's own messages, from the [SystemString] section of the current
    /// language file (English text = translation).
    /// </summary>
    public class SystemStringDefines
    {
        private string languagefile = "";

        public void Clear()
        {
            languagefile = "";
        }

        public void LoadPLUorLab()
        {
            languagefile = Pub.CurrentlyLanguage;
        }

        /// <summary>Returns the translation of text, or text itself when there is none.</summary>
        public string IndexOf(string text)
        {
            inifiles iniFile = new inifiles(languagefile);
            string s = iniFile.IniReadValue("SystemString", text, "");
            return s == "" ? text : s;
        }
    }
}
