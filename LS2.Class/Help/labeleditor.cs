/*
 * Edits one label on screen. Item places and sizes are kept in label pixels and multiplied by the
 * zoom coefficient only for drawing and hit tests. The control's own Width and Height are the
 * label size already multiplied. A label is filled by Clear, then AddScr or LoadToFile, then
 * InitLabel to load the background picture, and setRule links two rulers that SizeRules keeps
 * aligned on every move or resize. Output goes out as a text file, as 32-bit records, or as a
 * 1-bit picture of the background, and key presses come in through LabelKeyDown with the repaint
 * waiting for LabelKeyUp.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LS2.Class.Help
{
    /// <summary>
    /// Shows one label, its background and its items, scaled by the zoom coefficient; a click
    /// selects the item under the mouse, the arrow keys move it and Delete removes it.
    /// </summary>
    public class labeleditor : UserControl
    {
        /// <summary>
        /// Items in drawing order: later ones paint over earlier ones and win a click.
        /// </summary>
        private EditorItems labelitems = new EditorItems();
        private RuleAndGrid hrule = null;
        private RuleAndGrid vrule = null;
        /// <summary>
        /// Zoom factor applied to every label pixel; Width and Height are divided by it when the
        /// label is written out.
        /// </summary>
        private int coefficient = 1;
        private string backgroundfile = "";
        /// <summary>
        /// Loaded from backgroundfile only by InitLabel; while null, nothing is drawn under the
        /// items and the map rows stay zero.
        /// </summary>
        private Bitmap background = null;
        /// <summary>
        /// Index into labelitems of the selected item, -1 for none; reset by Clear, a click on
        /// empty space or Delete.
        /// </summary>
        private int selected = -1;

        public labeleditor()
        {
            // Double buffering avoids flicker, since the whole label repaints on each click and
            // key release.
            DoubleBuffered = true;
            BackColor = Color.White;
            // Focus stays with the tab control, which hands its keys on to LabelKeyDown.
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// The live list, so changes made through it show at the next repaint.
        /// </summary>
        public EditorItems LabelItems { get { return labelitems; } }
        /// <summary>
        /// Only a path; the picture is read later by InitLabel.
        /// </summary>
        public string BackGroundFile { get { return backgroundfile; } set { backgroundfile = value; } }
        /// <summary>
        /// Changing the zoom repaints but leaves Width and Height as they are, so the control must
        /// be resized separately.
        /// </summary>
        public int Coefficient { get { return coefficient; } set { coefficient = value; Invalidate(); } }

        /// <summary>
        /// Either ruler may be null and is then skipped by SizeRules.
        /// </summary>
        public void setRule(RuleAndGrid h, RuleAndGrid v)
        {
            hrule = h;
            vrule = v;
            SizeRules();
        }

        /// <summary>
        /// LabelIndex, LVersion and the control's size are kept, and nothing repaints; only items,
        /// background path, bitmap and selection reset.
        /// </summary>
        public void Clear()
        {
            labelitems.Clear();
            backgroundfile = "";
            background = null;
            selected = -1;
        }

        /// <summary>
        /// Appends with no check for a duplicate Id; x, y, w and h are label pixels, not zoomed.
        /// </summary>
        public void AddScr(int id, int x, int y, int w, int h, int kind, int mask, int black)
        {
            EditorItem item = new EditorItem();
            item.Id = id;
            item.X = x;
            item.Y = y;
            item.Width = w;
            item.Height = h;
            item.Kind = kind;
            item.Mask = mask;
            item.BlackPrint = black;
            labelitems.Add(item);
        }

        /// <summary>
        /// Puts the rulers' 0 at the label's top-left corner and lets them run its whole length; run
        /// when the rulers are set and whenever the label moves or changes size.
        /// </summary>
        private void SizeRules()
        {
            if (hrule != null)
            {
                // Origin is the label's offset from the ruler's edge: label Left 30 and ruler Left
                // 10 give 20, and the ruler grows to 20 + Width so its ticks end with the label.
                hrule.Origin = Left - hrule.Left;
                hrule.RulerWidth = hrule.Origin + Width;
            }
            if (vrule != null)
            {
                vrule.Origin = Top - vrule.Top;
                vrule.RulerHeight = vrule.Origin + Height;
            }
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            // Keeps the rulers on the label after a resize, including the one LoadToFile causes by
            // setting Width and Height.
            SizeRules();
        }

        protected override void OnLocationChanged(System.EventArgs e)
        {
            base.OnLocationChanged(e);
            // Keeps the rulers' zero at the label's edge after a move.
            SizeRules();
        }

        /// <summary>Loads the background and repaints; the rulers already follow the label's size and place.</summary>
        public void InitLabel()
        {
            // Cleared first so a missing file leaves no old picture behind.
            background = null;
            if (File.Exists(backgroundfile))
            {
                using (FileStream fs = File.OpenRead(backgroundfile))
                {
                    background = new Bitmap(fs);
                }
            }
            Invalidate();
        }

        /// <summary>Writes the label as text: [Label] with index, version, own size (at any zoom), background and count, then [ItemN].</summary>
        public void SaveToFile(string filename)
        {
            // Each IniWriteValue changes only its own key, so without this delete the [ItemN]
            // sections of an earlier, longer label would survive past the new Count.
            if (File.Exists(filename)) File.Delete(filename);
            inifiles iniFile = new inifiles(filename);
            iniFile.IniWriteValue("Label", "LabelIndex", labelitems.LabelIndex.ToString());
            iniFile.IniWriteValue("Label", "LVersion", labelitems.LVersion.ToString());
            // Integer division drops any remainder: a 301-pixel control at zoom 2 saves as 150.
            iniFile.IniWriteValue("Label", "Width", (Width / coefficient).ToString());
            iniFile.IniWriteValue("Label", "Height", (Height / coefficient).ToString());
            iniFile.IniWriteValue("Label", "BackGround", backgroundfile);
            iniFile.IniWriteValue("Label", "Count", labelitems.Count.ToString());
            for (int i = 0; i < labelitems.Count; i++)
            {
                EditorItem item = labelitems[i];
                // Sections are numbered from 1, as LoadToFile reads them back.
                string section = "Item" + (i + 1).ToString();
                iniFile.IniWriteValue(section, "Id", item.Id.ToString());
                iniFile.IniWriteValue(section, "X", item.X.ToString());
                iniFile.IniWriteValue(section, "Y", item.Y.ToString());
                iniFile.IniWriteValue(section, "Width", item.Width.ToString());
                iniFile.IniWriteValue(section, "Height", item.Height.ToString());
                iniFile.IniWriteValue(section, "Kind", item.Kind.ToString());
                iniFile.IniWriteValue(section, "Mask", item.Mask.ToString());
                iniFile.IniWriteValue(section, "BlackPrint", item.BlackPrint.ToString());
            }
        }

        /// <summary>
        /// Items are appended to those already held, so Clear comes first; the background path is
        /// read here but the picture loads only in a later InitLabel.
        /// </summary>
        public void LoadToFile(string filename, LoadDataOption option)
        {
            inifiles iniFile = new inifiles(filename);
            labelitems.LabelIndex = ReadInt(iniFile, "Label", "LabelIndex");
            labelitems.LVersion = ReadInt(iniFile, "Label", "LVersion");
            // Resizes the control to the zoomed size and, through OnSizeChanged, the rulers as
            // well.
            Width = ReadInt(iniFile, "Label", "Width") * coefficient;
            Height = ReadInt(iniFile, "Label", "Height") * coefficient;
            backgroundfile = iniFile.IniReadValue("Label", "BackGround", "");
            // A missing Count reads as 0 and adds no items.
            int count = ReadInt(iniFile, "Label", "Count");
            for (int i = 0; i < count; i++)
            {
                string section = "Item" + (i + 1).ToString();
                AddScr(ReadInt(iniFile, section, "Id"), ReadInt(iniFile, section, "X"), ReadInt(iniFile, section, "Y"),
                    ReadInt(iniFile, section, "Width"), ReadInt(iniFile, section, "Height"), ReadInt(iniFile, section, "Kind"),
                    ReadInt(iniFile, section, "Mask"), ReadInt(iniFile, section, "BlackPrint"));
            }
        }

        private static int ReadInt(inifiles iniFile, string section, string key)
        {
            // A missing key falls back to the text "0" before conversion.
            return System.Convert.ToInt32(Pub.GetDefIntVal(iniFile.IniReadValue(section, key, "0")));
        }

        /// <summary>The label and its items as 32-bit records, little-endian.</summary>
        public void Package(string filename)
        {
            WritePackage(filename, false);
        }

        /// <summary>The same records big-endian, for old scales.</summary>
        public void PackageOLD(string filename)
        {
            WritePackage(filename, true);
        }

        /// <summary>The background as a 1-bit map (width, height, then rows, 1 = dark, high bit first), little-endian.</summary>
        public void PackageMap(string filename)
        {
            WriteMap(filename, false);
        }

        public void PackageOLDMap(string filename)
        {
            // The 1-bit map in big-endian order, like PackageOLD.
            WriteMap(filename, true);
        }

        private static void WriteInt(BinaryWriter w, int value, bool bigendian)
        {
            // GetBytes uses the machine's byte order, little-endian on usual Windows PCs: 300
            // gives 2C 01 00 00, and reversed 00 00 01 2C.
            byte[] b = System.BitConverter.GetBytes(value);
            if (bigendian) System.Array.Reverse(b);
            w.Write(b);
        }

        /// <summary>
        /// Five header ints (index, version, width, height, count) then eight ints per item, so
        /// three items make 20 + 96 = 116 bytes; width and height are unzoomed as in SaveToFile.
        /// </summary>
        private void WritePackage(string filename, bool bigendian)
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(filename)))
            {
                WriteInt(w, labelitems.LabelIndex, bigendian);
                WriteInt(w, labelitems.LVersion, bigendian);
                WriteInt(w, Width / coefficient, bigendian);
                WriteInt(w, Height / coefficient, bigendian);
                WriteInt(w, labelitems.Count, bigendian);
                foreach (EditorItem item in labelitems)
                {
                    WriteInt(w, item.Id, bigendian);
                    WriteInt(w, item.X, bigendian);
                    WriteInt(w, item.Y, bigendian);
                    WriteInt(w, item.Width, bigendian);
                    WriteInt(w, item.Height, bigendian);
                    WriteInt(w, item.Kind, bigendian);
                    WriteInt(w, item.Mask, bigendian);
                    WriteInt(w, item.BlackPrint, bigendian);
                }
            }
        }

        private void WriteMap(string filename, bool bigendian)
        {
            // The background's own size wins; without one the unzoomed label size is used.
            int w = background != null ? background.Width : Width / coefficient;
            int h = background != null ? background.Height : Height / coefficient;
            using (BinaryWriter writer = new BinaryWriter(File.Create(filename)))
            {
                WriteInt(writer, w, bigendian);
                WriteInt(writer, h, bigendian);
                for (int y = 0; y < h; y++)
                {
                    // Rows are padded to whole bytes: w 10 gives 2 bytes, and a dark pixel 9
                    // (brightness below 0.5) sets 0x80 >> 1 = 0x40 in the second.
                    byte[] row = new byte[(w + 7) / 8];
                    for (int x = 0; background != null && x < w; x++)
                        if (background.GetPixel(x, y).GetBrightness() < 0.5f)
                            row[x / 8] |= (byte)(0x80 >> (x % 8));
                    // Rows follow top to bottom with no gap, so the file is 8 + h × ((w + 7) / 8)
                    // bytes.
                    writer.Write(row);
                }
            }
        }

        private Rectangle ItemRect(EditorItem item)
        {
            // An item at 5,4 sized 10×3 at zoom 2 covers 10,8 to 30,14 on screen.
            return new Rectangle(item.X * coefficient, item.Y * coefficient, item.Width * coefficient, item.Height * coefficient);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            selected = -1;
            // Searched last to first so the item painted on top is picked where items overlap.
            for (int i = labelitems.Count - 1; i >= 0 && selected < 0; i--)
                if (ItemRect(labelitems[i]).Contains(e.Location)) selected = i;
            Invalidate();
        }

        public void LabelKeyDown(KeyEventArgs e)
        {
            // Keys do nothing without a valid selection.
            if (selected < 0 || selected >= labelitems.Count) return;
            EditorItem item = labelitems[selected];
            switch (e.KeyCode)
            {
                // Moves are one label pixel, no bound is checked, and nothing repaints until
                // LabelKeyUp.
                case Keys.Left: item.X--; break;
                case Keys.Right: item.X++; break;
                case Keys.Up: item.Y--; break;
                case Keys.Down: item.Y++; break;
                case Keys.Delete:
                    // Later items shift down one index; the next SaveToFile numbers its sections
                    // without a gap.
                    labelitems.RemoveAt(selected);
                    selected = -1;
                    break;
            }
        }

        public void LabelKeyUp(KeyEventArgs e)
        {
            // The only repaint after a key, so moves and deletes show on release.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (background != null)
                e.Graphics.DrawImage(background, 0, 0, background.Width * coefficient, background.Height * coefficient);
            for (int i = 0; i < labelitems.Count; i++)
            {
                Rectangle r = ItemRect(labelitems[i]);
                // Blue outlines for items, red for the selected one.
                e.Graphics.DrawRectangle(i == selected ? Pens.Red : Pens.Blue, r);
                // The 6×6 handle is centred on the selected item's bottom-right corner.
                if (i == selected) e.Graphics.FillRectangle(Brushes.Red, r.Right - 3, r.Bottom - 3, 6, 6);
                // The item's Id is written just inside its top-left corner.
                e.Graphics.DrawString(labelitems[i].Id.ToString(), Font, Brushes.Blue, r.X + 1, r.Y + 1);
            }
        }
    }
}
