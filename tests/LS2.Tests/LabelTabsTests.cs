/*
 * Drives a tab control of label pages through its public calls and, through TestEnv's reflection
 * helpers, its protected handlers. The tests check page captions, the .tbl, .tbz and .scr formats,
 * the packaged item and map files, zoom, keyboard editing and the close box. Each test gets a
 * fresh form and tab control from the constructor. TestEnv.Init builds the shared database and
 * program folder once, so files land in the bin folder and tests run one at a time. Most tests
 * start from Sample and compare labels through the Items string, so a round trip is checked with
 * one equality.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using LS2.Class;
using LS2.Class.Help;
using Xunit;

namespace LS2.Tests
{
    public class LabelTabsTests : IDisposable
    {
        /// <summary>
        /// The form gives the docked tab control a real size, which the tab rectangles and the
        /// close box in the key test depend on.
        /// </summary>
        private Form form = new Form { Width = 900, Height = 700 };
        private MyTabControl tabs = new MyTabControl { Dock = DockStyle.Fill };

        public LabelTabsTests()
        {
            TestEnv.Init();
            // Parenting the tab control to the form lets form.Show create both handles later.
            form.Controls.Add(tabs);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the tab control, since it is a child control.
            form.Dispose();
        }

        private MyTabPage Sample()
        {
            // Label index 2 gives the caption "3(A0)", which the .tbl test expects after
            // reloading.
            MyTabPage p = tabs.Add(LabelVersion.lvM3Label, 2, 300, 200);
            // Item 1 covers 10 to 40 across and 20 to 60 down, so the mouse point (15,25) in the
            // key test falls on it.
            p.Label.AddScr(1, 10, 20, 30, 40, 5, 1, 0);
            p.Label.AddScr(2, 50, 60, 70, 80, 6, 0, 1);
            return p;
        }

        private static string Items(MyTabPage p)
        {
            // Joins each item's fields with commas and the items with semicolons, in id, position,
            // size, kind, mask and black-print order, so Sample reads
            // "1,10,20,30,40,5,1,0;2,50,60,70,80,6,0,1".
            return string.Join(";", p.Label.LabelItems.Select(i => string.Join(",", i.Id, i.X, i.Y, i.Width, i.Height, i.Kind, i.Mask, i.BlackPrint)));
        }

        [Fact]
        public void AddCaptionsPagesByLabelIndex()
        {
            // Indexes 0 to 7 get a bracketed suffix and padding, hence the Trim calls, while index
            // 8 gets the bare number. Pages and TabPages grow together, and IndexOf outside 0 to 8
            // gives null.
            for (int i = 0; i < 9; i++) tabs.Add(LabelVersion.lvM3Label, i, 100, 100);
            Assert.Equal("1(D0)", tabs.IndexOf(0).Pagetab.Text.Trim());
            Assert.Equal("8(C1)", tabs.IndexOf(7).Pagetab.Text.Trim());
            Assert.Equal("9", tabs.IndexOf(8).Pagetab.Text);
            Assert.Equal(9, tabs.Pages.Count);
            Assert.Equal(9, tabs.TabPages.Count);
            Assert.Null(tabs.IndexOf(9));
            Assert.Null(tabs.IndexOf(-1));
        }

        [Fact]
        public void TblSavesAndOpensTheSameLabel()
        {
            MyTabPage p = Sample();
            string file = Path.Combine(TestEnv.Dir, "label.tbl");
            // The round trip must bring back the label index, caption, size, every item and the
            // path the page was read from.
            tabs.SaveToFileTxt(p, file);
            MyTabPage q = tabs.LoadToFileTxt(file);
            Assert.Equal(2, q.LabelIndex);
            Assert.Equal("3(A0)", q.Pagetab.Text.Trim());
            Assert.Equal(300, q.Width);
            Assert.Equal(200, q.Height);
            Assert.Equal(Items(p), Items(q));
            Assert.Equal(file, q.FileName);
        }

        [Fact]
        public void TbzPackagesTheLabelAndOpensIt()
        {
            MyTabPage p = Sample();
            string file = Path.Combine(TestEnv.Dir, "label.tbz");
            tabs.SaveToFileTbz(p, file);
            // Subset(names, five) holds when the archive contains all five entries; other entries
            // may sit beside them.
            using (ZipFile zip = new ZipFile(file))
            {
                string[] names = zip.Cast<ZipEntry>().Select(e => e.Name).ToArray();
                Assert.Subset(names.ToHashSet(), new[] { "0.lf", "0.lf51", "0.lm", "0.lm51", "0.tbl" }.ToHashSet());
            }
            // The .tbz is read back through LoadToFileGz, and a missing file gives null rather
            // than an exception.
            MyTabPage q = tabs.LoadToFileGz(file);
            Assert.Equal(2, q.LabelIndex);
            Assert.Equal(Items(p), Items(q));
            Assert.Null(tabs.LoadToFileGz(Path.Combine(TestEnv.Dir, "missing.tbz")));
        }

        [Fact]
        public void ScrFileBecomesALabelWithItsBackground()
        {
            // The line starting with a semicolon yields no item, and the 320 by 240 in the second
            // line becomes the page size. As the expected string shows, the item with id 0 is
            // dropped and the last line's id 2 comes back as 3.
            string scr = TestEnv.WriteFile("screen.scr", "; kind,width,height", "7,320,240",
                "1,10,10,50,20,3,0,1", "0,99,99,9,9,0,0,0", "2,70,80,40,30,4,1,0");
            // The background path is the .scr path with its extension swapped for .bmp, so the
            // bitmap is saved there.
            using (Bitmap bmp = new Bitmap(320, 240)) bmp.Save(Path.ChangeExtension(scr, ".bmp"));
            MyTabPage p = tabs.LoadToFileSCR(scr);
            Assert.Equal(320, p.Width);
            Assert.Equal(240, p.Height);
            Assert.Equal("1,10,10,50,20,3,0,1;3,70,80,40,30,4,1,0", Items(p));
            Assert.Equal(Path.ChangeExtension(scr, ".bmp"), p.Label.BackGroundFile);
            Assert.Equal(1, p.LabelIndex);
            Assert.Equal("2(D1)", p.Pagetab.Text.Trim());
            // A second line with only two fields makes LoadToFileSCR return null.
            Assert.Null(tabs.LoadToFileSCR(TestEnv.WriteFile("bad.scr", "7,320")));
        }

        [Fact]
        public void PackagefileHoldsItemsAndBackgroundMap()
        {
            string bmpfile = Path.Combine(TestEnv.Dir, "map.bmp");
            using (Bitmap bmp = new Bitmap(10, 2))
            {
                // Clearing to white leaves only the two pixels set next as black ones in the
                // packed map.
                using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                bmp.SetPixel(0, 0, Color.Black);
                bmp.SetPixel(9, 1, Color.Black);
                bmp.Save(bmpfile);
            }
            MyTabPage p = Sample();
            p.Label.BackGroundFile = bmpfile;
            p.Label.InitLabel();
            string lf = Path.Combine(TestEnv.Dir, "x.lf"), lm = Path.Combine(TestEnv.Dir, "x.lm");
            // Packagefile writes the items to the .lf file and the background map to the .lm file.
            tabs.Packagefile(p, lf, lm);

            using (BinaryReader r = new BinaryReader(File.OpenRead(lf)))
            {
                // The header holds the label index 2, a 0, the 300 by 200 size and the item count
                // 2. The first item record follows as eight Int32 values in Items order.
                Assert.Equal(new[] { 2, 0, 300, 200, 2 }, Enumerable.Range(0, 5).Select(i => r.ReadInt32()).ToArray());
                Assert.Equal(new[] { 1, 10, 20, 30, 40, 5, 1, 0 }, Enumerable.Range(0, 8).Select(i => r.ReadInt32()).ToArray());
            }
            using (BinaryReader r = new BinaryReader(File.OpenRead(lm)))
            {
                Assert.Equal(10, r.ReadInt32());
                Assert.Equal(2, r.ReadInt32());
                // After width 10 and height 2, each row takes two bytes with the leftmost pixel in
                // the top bit. Pixel (0,0) gives 0x80 in row 0, and pixel (9,1) is the second bit
                // of row 1's second byte, so 0x40. Asking for eight bytes and getting these four
                // means the file ends there.
                Assert.Equal(new byte[] { 0x80, 0x00, 0x00, 0x40 }, r.ReadBytes(8));
            }
        }

        [Fact]
        public void ZoomScalesThePageAndRulersFromTheLabelsOwnSize()
        {
            MyTabPage p = Sample();
            RuleAndGrid h = TestEnv.Field<RuleAndGrid>(p, "hRule"), v = TestEnv.Field<RuleAndGrid>(p, "vRule");
            // At coefficient c the page is c times 300 by 200 and both rulers start 20 px in; for
            // c = 3 that gives 900 by 600 and a ruler width of 920.
            for (int c = 1; c <= 5; c++)
            {
                if (c > 1) p.Zoom();
                Assert.Equal(new[] { 300 * c, 200 * c, c }, new[] { p.Width, p.Height, p.Label.Coefficient });
                // The rulers' 0 is at the label's corner, 20 px into them, and they run the label's length.
                Assert.Equal(new[] { 20, 20, 20 + p.Width, 20 + p.Height }, new[] { h.Origin, v.Origin, h.RulerWidth, v.RulerHeight });
            }
            // A sixth Zoom leaves the width at 1500, so the coefficient stops at 5.
            p.Zoom();
            Assert.Equal(1500, p.Width);

            // Saved and packaged at x5, the label keeps its own size.
            string file = Path.Combine(TestEnv.Dir, "zoomed.tbl"), lf = Path.Combine(TestEnv.Dir, "zoomed.lf"), lm = Path.Combine(TestEnv.Dir, "zoomed.lm");
            tabs.SaveToFileTxt(p, file);
            tabs.Packagefile(p, lf, lm);
            MyTabPage q = tabs.LoadToFileTxt(file);
            Assert.Equal(new[] { 300, 200 }, new[] { q.Width, q.Height });
            Assert.Equal(Items(p), Items(q));
            using (BinaryReader r = new BinaryReader(File.OpenRead(lf)))
                Assert.Equal(new[] { 2, 0, 300, 200, 2 }, Enumerable.Range(0, 5).Select(i => r.ReadInt32()).ToArray());
            using (BinaryReader r = new BinaryReader(File.OpenRead(lm)))
                Assert.Equal(new[] { 300, 200 }, new[] { r.ReadInt32(), r.ReadInt32() });

            // Four Reduce calls bring x5 back to 1 and the fifth changes nothing, leaving the
            // ruler width at 20 + 300 = 320.
            for (int i = 0; i < 5; i++) p.Reduce();
            Assert.Equal(new[] { 300, 200, 1, 320 }, new[] { p.Width, p.Height, p.Label.Coefficient, h.RulerWidth });
        }

        [Fact]
        public void KeysReachTheEditorAndTheCloseBoxClosesThePage()
        {
            MyTabPage p = Sample();
            MyTabPage second = tabs.Add(LabelVersion.lvM3Label, 3, 100, 100);
            MyTabPage third = tabs.Add(LabelVersion.lvM3Label, 4, 100, 100);
            tabs.SelectedIndex = 0;
            // Showing the form and pumping messages creates the handles that the key and drawing
            // handlers need.
            form.Show();
            Application.DoEvents();
            // The point (15,25) lies inside item 1, so the press selects it for the keys that
            // follow.
            TestEnv.Call(p.Label, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 15, 25, 0));
            // Left: at the first tab the tab control switches no tab, so the key reaches the page.
            TestEnv.Call(tabs, "OnKeyDown", new KeyEventArgs(Keys.Left));
            // Left moved the item from X 10 to 9 and Down moved it from Y 20 to 21, one pixel per
            // key.
            TestEnv.Call(tabs, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(9, p.Label.LabelItems[0].X);
            Assert.Equal(21, p.Label.LabelItems[0].Y);
            // Delete removes the selected item 1 and leaves only item 2.
            TestEnv.Call(tabs, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            Assert.Equal("2", string.Join(",", p.Label.LabelItems.Select(i => i.Id)));

            tabs.Refresh();
            Application.DoEvents();
            // Windows draws the tabs in their order: the last one drawn is not the selected one.
            using (Graphics g = tabs.CreateGraphics())
                TestEnv.Call(tabs, "OnDrawItem", tabs, new DrawItemEventArgs(g, tabs.Font, tabs.GetTabRect(2), 2, DrawItemState.None));
            // imagerect is the close box worked out while drawing; it must lie on tab 0 even
            // though tab 2 was drawn last.
            Rectangle box = TestEnv.Field<Rectangle>(tabs, "imagerect");
            Assert.False(box.IsEmpty);
            Assert.True(tabs.GetTabRect(0).Contains(box), "the close box is the selected tab's");
            // A click five pixels inside the box closes tab 0, and Pages and TabPages drop it
            // together and keep their order.
            TestEnv.Call(tabs, "OnMouseDown", tabs, new MouseEventArgs(MouseButtons.Left, 1, box.X + 5, box.Y + 5, 0));
            // Drawing three tabs throws nothing, and the box closes the selected tab alone.
            Assert.Equal(new[] { second, third }, tabs.Pages);
            Assert.Equal(new[] { second.Pagetab, third.Pagetab }, tabs.TabPages.Cast<TabPage>());
        }
    }
}
