/*
 * Holds one language entry whose values are set once by the constructor and are read-only
 * afterwards.
 */
namespace LS2.Class
{
    /// <summary>One language: its caption and the paths of its PLU and label language files.</summary>
    public class LanguageItem
    {
        private int id = 0;
        private string caption = "";
        private string languageplu = "";
        private string languagelabel = "";

        /// <summary>
        /// Languages.IndexOf passes plu and label already joined to the exe's folder, and they are
        /// stored as given.
        /// </summary>
        public LanguageItem(int id, string caption, string plu, string label)
        {
            this.id = id;
            this.caption = caption;
            languageplu = plu;
            languagelabel = label;
        }

        public int Id { get { return id; } }
        public string Caption { get { return caption; } }
        public string LanguagePlu { get { return languageplu; } }
        public string LanguageLabel { get { return languagelabel; } }
    }
}
