using System.Collections.Generic;

namespace LS2.Class
{
    /// <summary>The font files for one country type; Caption is their folder under Font\.</summary>
    public class Fonts : List<FontItem>
    {
        private string caption = "";
        private int countrytype = 0;

        public string Caption { get { return caption; } set { caption = value; } }
        public int CountryType { get { return countrytype; } set { countrytype = value; } }
    }
}
