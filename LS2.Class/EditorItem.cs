namespace LS2.Class
{
    /// <summary>
    /// One item on a label: its number, place and size, and the kind, mask and black-print values
    /// of the screen file it came from.
    /// </summary>
    public class EditorItem
    {
        private int id = 0;
        private int x = 0;
        private int y = 0;
        private int width = 0;
        private int height = 0;
        private int kind = 0;
        private int mask = 0;
        private int blackprint = 0;

        public int Id { get { return id; } set { id = value; } }
        public int X { get { return x; } set { x = value; } }
        public int Y { get { return y; } set { y = value; } }
        public int Width { get { return width; } set { width = value; } }
        public int Height { get { return height; } set { height = value; } }
        public int Kind { get { return kind; } set { kind = value; } }
        public int Mask { get { return mask; } set { mask = value; } }
        public int BlackPrint { get { return blackprint; } set { blackprint = value; } }
    }
}
