namespace LS2.Class
{
    /// <summary>One font file of a font set and the command that sends it.</summary>
    public class FontItem
    {
        private string filename = "";
        private int command = 0;

        public FontItem(string filename, int command)
        {
            this.filename = filename;
            this.command = command;
        }

        public string FileName { get { return filename; } }
        public int Command { get { return command; } }
    }
}
