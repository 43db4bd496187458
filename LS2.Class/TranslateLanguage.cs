using System.Windows.Forms;

namespace LS2.Class
{
    /// <summary>
    /// Sets a form's texts from the section named after the form in the current language file:
    /// each key is a control name (or the form's own name) and its value the text.
    /// </summary>
    public class TranslateLanguage
    {
        public void Execute(Form f)
        {
            inifiles iniFile = new inifiles(Pub.CurrentlyLanguage);
            f.Text = iniFile.IniReadValue(f.Name, f.Name, f.Text);
            Translate(iniFile, f.Name, f);
        }

        private void Translate(inifiles iniFile, string section, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c.Name != "") c.Text = iniFile.IniReadValue(section, c.Name, c.Text);
                Translate(iniFile, section, c);
            }
        }
    }
}
