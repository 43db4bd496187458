using System.IO;
using System.Windows.Forms;

namespace LS2.Class
{
    /// <summary>
    /// The language list, Language.ini beside the exe: in its [Languages] section each key is a
    /// language id and each value "caption,PLU language file,label language file", the files
    /// relative to the exe's folder.
    /// </summary>
    public class Languages
    {
        /// <summary>Reads the entry of id from the list each time; null when there is none.</summary>
        public LanguageItem IndexOf(int id)
        {
            inifiles iniFile = new inifiles(Application.StartupPath + "\\Language.ini");
            string[] w = iniFile.IniReadValue("Languages", id.ToString(), "").Split(',');
            if (w.Length < 3) return null;
            return new LanguageItem(id, w[0].Trim(), Path.Combine(Application.StartupPath, w[1].Trim()),
                Path.Combine(Application.StartupPath, w[2].Trim()));
        }
    }
}
