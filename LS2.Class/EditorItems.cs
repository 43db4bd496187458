using System.Collections.Generic;

namespace LS2.Class
{
    /// <summary>The items of one label, with the label's index and version.</summary>
    public class EditorItems : List<EditorItem>
    {
        private int labelindex = 0;
        private int lversion = 0;

        public int LabelIndex { get { return labelindex; } set { labelindex = value; } }
        public int LVersion { get { return lversion; } set { lversion = value; } }
    }
}
