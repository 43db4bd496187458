// Stand-in for the maker's screen-file converter (outside code that cannot be had here). It reads a
// plain .scr layout of this project's own, comma-separated, lines starting with ';' skipped:
//   kind,width,height                                   (the header: kind of label and its size)
//   labelindex,x,y,width,height,kind,mask,blackprint    (one line an entry)
using System;
using System.Collections.Generic;
using System.IO;

namespace LS2.Class
{
    public static class LabelFormatConvert
    {
        private static int[] header = new int[3];
        private static List<int[]> entries = new List<int[]>();
        private static int current = 0;

        /// <summary>Reads the file; false when it is missing or not in the layout above.</summary>
        public static bool PrepareLabel(string file)
        {
            entries.Clear();
            current = 0;
            try
            {
                List<int[]> lines = new List<int[]>();
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim() == "" || line.TrimStart().StartsWith(";")) continue;
                    lines.Add(Array.ConvertAll(line.Split(','), s => int.Parse(s.Trim())));
                }
                if (lines.Count == 0 || lines[0].Length != 3) return false;
                for (int i = 1; i < lines.Count; i++)
                    if (lines[i].Length != 8) return false;
                header = lines[0];
                entries = lines.GetRange(1, lines.Count - 1);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int KindOfLabel() { return header[0]; }
        public static int LabelWidth() { return header[1]; }
        public static int LabelHeight() { return header[2]; }
        public static int LabelCount() { return entries.Count; }

        /// <summary>Selects entry i for the readers below and returns its label index.</summary>
        public static int LabelIndexOf(int i)
        {
            current = i;
            return entries[i][0];
        }

        public static int LabelX() { return entries[current][1]; }
        public static int LabelY() { return entries[current][2]; }
        public static int LabelW() { return entries[current][3]; }
        public static int LabelH() { return entries[current][4]; }
        public static int LabelKind() { return entries[current][5]; }
        public static int LabelMask() { return entries[current][6]; }
        public static int LabelBlack_Print() { return entries[current][7]; }
    }
}
