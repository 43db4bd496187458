/*
 * Owner-draws a tab strip of label editor pages, where each tab shows its caption, a close box,
 * and highlights for the selected and the hovered tab. Mouse moves track which tab is hovered and
 * whether the cursor is over the close zone, and the control repaints only when either of these
 * changes. A left click inside the selected tab's last-drawn close box removes that page. A list
 * of MyTabPage objects is kept in the same order as TabPages, so one index picks both, and each
 * page's Rect serves the hover hit-test. Pages come from Add or the load methods, which caption
 * tabs from the label index; the save methods hand the page's label to its writers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using LS2.Class.SharpZipLib;

namespace LS2.Class
{
    public class MyTabControl : TabControl
    {
        /// <summary>
        /// Side of the square close box in pixels; it is also passed as the alpha (15 of 255) of
        /// the close box's outline pen.
        /// </summary>
        private const int CLOSE_SIZE = 15;
        /// <summary>
        /// Kept index-for-index with TabPages, since Add, close and IndexOf all rely on the same
        /// position in both.
        /// </summary>
        private List<MyTabPage> pages = new List<MyTabPage>();
        /// <summary>
        /// Close box of the selected tab as last drawn; OnMouseDown hit-tests against it.
        /// </summary>
        private Rectangle imagerect;
        /// <summary>
        /// Scratch rectangle, reset from GetTabRect for each tab drawn and then shrunk to the close
        /// box.
        /// </summary>
        private Rectangle myTabRect;

        private FileZip zip1 = new FileZip();
        private EditorItem item = new EditorItem();

        private Bitmap image = labelApplication1.Properties.Resources.cancel16b;

        /// <summary>
        /// True while the cursor is inside the close zone of the hovered tab; the old value lets
        /// OnMouseMove skip repaints that would change nothing.
        /// </summary>
        private bool isCheckCloseImage = false;
        private bool oldisCheckCloseImage = false;

        private Point CurPoint = new Point(0, 0);

        /// <summary>
        /// Index of the tab under the cursor, -1 when none; drives the hover outline and the yellow
        /// close-box border.
        /// </summary>
        private int selectpage = -1;
        private int oldselectpage = -1;

        //page标签宽度
        private int PageWidth = 0;
     
        /// <summary>
        /// Suffixes for label indexes 0 to 7, so index 2 is captioned "3(A0)"; callers check the
        /// index is below 8 before using it.
        /// </summary>
        public string[] arrCap = new string[] {"(D0)", "(D1)", "(A0)","(A1)","(B0)","(B1)","(C0)","(C1)" };

        public MyTabControl()
        {
            DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            // OwnerDrawFixed makes DrawItem fire for every tab and gives all tabs the same width,
            // which the hover offset in OnMouseMove depends on.
            DrawMode = TabDrawMode.OwnerDrawFixed;
            MouseDown += new MouseEventHandler(this.OnMouseDown);
            MouseMove += new MouseEventHandler(this.OnMouseMove);
            MouseLeave +=new EventHandler(OnMouseLeave);

            this.UpdateStyles();
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            // Clearing the hover index and repainting removes the hover outline once the cursor
            // leaves the control.
            selectpage = -1;
            Invalidate();
        }

        //判断光标在哪个page上
        private void getselectpage(int x,int y)
        {
            // The first page whose Rect strictly contains the point wins, so a point on a border
            // hits no tab; PageWidth ends as the width of the matched page, or of the last page
            // when none matches.
            for (int i = 0; i < pages.Count; i++)
            {
                PageWidth = pages[i].Rect.Width;
                if ((x > pages[i].Rect.Left) && (x < pages[i].Rect.Right) && (y > pages[i].Rect.Top) && (y < pages[i].Rect.Bottom))
                {
                    selectpage = i;
                    return;
                }
            }
            selectpage = -1;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // With no selected tab there are no pages, so hover tracking is skipped.
            if (SelectedIndex == -1)
                return;
            int x = e.X;
            int y = e.Y;

            CurPoint.X = e.X;
            CurPoint.Y = e.Y;

            oldselectpage = selectpage;

            getselectpage(x,y);

            // Turns x into an offset inside the hovered tab: with tabs 100 wide and tab 2 hovered,
            // x 245 becomes 45.
            x = x - PageWidth *selectpage;
           
            oldisCheckCloseImage = isCheckCloseImage;
            // The close zone is 33 to 46 across and 4 to 17 down within the tab, so the offset 45
            // from above counts as inside.
            isCheckCloseImage = (x > 32 & x < 32 + CLOSE_SIZE) & (y > 3 & y < 18);
            
            // Repaints only when the hovered tab or the close-zone flag changed, not on every
            // mouse move.
            if ((oldselectpage != selectpage) || (oldisCheckCloseImage != isCheckCloseImage))
                Invalidate();
           
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int x = e.X;
                int y = e.Y;

                CurPoint.X = e.X;
                CurPoint.Y = e.Y;

                // imagerect is the selected tab's close box as OnDrawItem last drew it, so a click
                // inside it closes the selected tab.
                if ((SelectedIndex >= 0) && (SelectedIndex < pages.Count) & (x > imagerect.X) & (x < imagerect.Right) & (y > imagerect.Y) & (y < imagerect.Bottom))
                {
                    // The list entry goes first while SelectedTab still names the tab being
                    // closed; its controls are cleared before the TabPage itself is removed.
                    pages.RemoveAt(SelectedIndex);
                    SelectedTab.Controls.Clear();
                    TabPages.Remove(SelectedTab);
                    // The tabs after it have moved, so their hit-test rectangles are taken again.
                    for (int i = 0; i < pages.Count; i++)
                        pages[i].Rect = GetTabRect(i);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Keys go to the selected page's label editor after the base handling; with no page at
            // that index nothing is forwarded.
            MyTabPage p = IndexOf(SelectedIndex);
            if (p != null)
            {
                p.Label.LabelKeyDown(e);
                
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            MyTabPage p = IndexOf(SelectedIndex);
            if (p != null)
            {
                p.Label.LabelKeyUp(e);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
        }

        /// <summary>
        /// The live list is returned, so callers see closes and adds at once.
        /// </summary>
        public List<MyTabPage> Pages
        {
            get
            {
                return pages;
            }
        }

        //划标签
        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            // Any exception while drawing is caught and ignored, leaving that tab partly drawn
            // instead of stopping the paint.
            try
            {
                myTabRect = GetTabRect(e.Index);

                // Compared by equality, so the blue fill appears only when Selected is the sole
                // state flag set.
                if (e.State == DrawItemState.Selected)
                {
                    Color tabPageColor = Color.FromArgb(128, Color.DodgerBlue);
                    using (Brush b = new SolidBrush(tabPageColor))
                    {
                        e.Graphics.FillRectangle(b, myTabRect);
                    }
                }

                // The hovered tab gets a green outline and a pale translucent fill over whatever
                // was drawn before.
                if (selectpage == e.Index)
                {
                    //画方框
                    using (Pen b = new Pen(Color.YellowGreen,1))
                    {
                        e.Graphics.DrawRectangle(b, myTabRect);
                    }

                    Color tabPageColor = Color.FromArgb(128, Color.WhiteSmoke);
                    using (Brush b = new SolidBrush(tabPageColor))
                    {
                        e.Graphics.FillRectangle(b, myTabRect);
                    }
                }

                // The caption is drawn 2 pixels in from the tab's top-left corner.
                e.Graphics.DrawString(TabPages[e.Index].Text, Font, SystemBrushes.ControlText, myTabRect.X + 2, myTabRect.Y + 2);

                //画框                
                using (Pen b = new Pen(Color.FromArgb(CLOSE_SIZE, Color.Gray)))
                {
                    // Moves the rectangle to 18 pixels before the tab's right edge and 2 down,
                    // then resizes it to the 15 by 15 close box.
                    myTabRect.Offset(myTabRect.Width - 18, 2);
                    myTabRect.Width = CLOSE_SIZE;
                    myTabRect.Height = CLOSE_SIZE;
                    e.Graphics.DrawRectangle(b, myTabRect);
                }

                // The white fill covers the faint outline just drawn, giving the icon a clean
                // background.
                using (Brush b = new SolidBrush(Color.White))
                {
                    e.Graphics.FillRectangle(b, myTabRect);
                }

                using (Pen b = new Pen(Color.Black, 1))
                {
                    // The icon is drawn from a fresh copy of the resource bitmap that is disposed
                    // right after drawing.
                    Bitmap pic0 = new Bitmap(image);
                    // The close box's top is fixed at 3, so it ignores the tab's own Y offset.
                    Rectangle closerect = new Rectangle(myTabRect.X, 3, CLOSE_SIZE, CLOSE_SIZE);
                    // Only the selected tab's box is kept for OnMouseDown, whatever order the tabs
                    // are drawn in.
                    if (e.Index == SelectedIndex)
                        imagerect = closerect;
                    e.Graphics.DrawImage(pic0, closerect);
                    pic0.Dispose();

                    // The border is gray by default and becomes yellow and 2 pixels wide only when
                    // the cursor is over this tab's close zone.
                    Pen p = new Pen(Color.Gray, 1);
                    if ((isCheckCloseImage) & (selectpage == e.Index))
                    {
                        p.Dispose();
                        p = new Pen(Color.Yellow, 2);
                    }
                    e.Graphics.DrawRectangle(p, closerect);
                    p.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        public MyTabPage Add(LabelVersion ver, int labelindex,int width,int height)
        {
            MyTabPage p;
            
            // Indexes 0 to 7 get a suffix from arrCap, so index 2 gives "3(A0)  "; from 8 up the
            // caption is just the number, so 8 gives "9".
            if (labelindex < 8)
            {
                p = new MyTabPage(ver, labelindex, (labelindex + 1).ToString() + arrCap[labelindex] + "  ");
            }
            else
            {
                p = new MyTabPage(ver, labelindex, (labelindex + 1).ToString());
            }
            
            p.Width = width;
            p.Height = height;
            
            pages.Add(p);

            this.Controls.Add(p.Pagetab);           
            // The new TabPage is the last control, so its tab rectangle gives the page's hit-test
            // Rect.
            p.Rect = GetTabRect(this.Controls.Count - 1);
            // Selecting the new tab makes it the current page for key forwarding and the close
            // box.
            SelectTab(p.Pagetab);
            
            return p;
        }

        /// <summary>
        /// Maps a tab index to its page, giving null for any index outside the list, such as -1
        /// when nothing is selected.
        /// </summary>
        public MyTabPage IndexOf(int index)
        {
            if (index < 0 || index >= pages.Count)
            {
                return null;
            }
            else
            {
                return pages[index];
            }
        }

        public MyTabPage LoadToFileTxt(string filename)
        {
            // The page is created as index 0 with no size; the loaded file then sets the real
            // label index and size.
            MyTabPage p = Add(LabelVersion.lvM3Label,0,0,0);
            p.FileName = filename;
            p.Label.Clear();
            p.Label.LoadToFile(filename, LoadDataOption.loNULL);
            p.Label.InitLabel();
            // The caption is rebuilt from the loaded index; a file with index 3 gives "4(A1)   ".
            if (p.Label.LabelItems.LabelIndex < 8)
            {
                p.Pagetab.Text = (p.Label.LabelItems.LabelIndex + 1).ToString() + arrCap[p.Label.LabelItems.LabelIndex] + "   ";
            }
            else
            {
                p.Pagetab.Text = (p.Label.LabelItems.LabelIndex + 1).ToString();
            }
            return p;
        }

        public MyTabPage LoadToFileGz(String filename)
        {
            // The archive is unpacked first, and the extracted file's name is loaded as text; null
            // means unpacking failed.
            if (zip1.UnZip(filename))
            {
                return LoadToFileTxt(zip1.FileName);
            }
            else
                return null;
        }

        public MyTabPage LoadToFileSCR(String filename)
        {
            // Null is returned when the source file cannot be prepared; otherwise its sizes and
            // elements are copied into a new page.
            if (LabelFormatConvert.PrepareLabel(filename))
            {
                TLog Tlog = new TLog();
                MyTabPage p = Add(LabelVersion.lvM3Label, 0, 0, 0);
                p.Label.Clear();
                p.Label.Width = LabelFormatConvert.LabelWidth();
                p.Label.Height = LabelFormatConvert.LabelHeight();
                Tlog.addLog("b" + p.Label.Height.ToString());
                // The background is the same path with a .bmp extension, so "a.scr" uses "a.bmp".
                p.Label.BackGroundFile = System.IO.Path.ChangeExtension(filename, ".bmp");
                for (int i = 0; i < LabelFormatConvert.LabelCount(); i++)
                {
                    // Entries whose LabelIndexOf is 0 are skipped; the others are added as element
                    // i + 1, so entry 0 becomes element 1.
                    if (LabelFormatConvert.LabelIndexOf(i) != 0)
                    {
                        p.Label.AddScr(i + 1,
                           LabelFormatConvert.LabelX(),
                           LabelFormatConvert.LabelY(),
                           LabelFormatConvert.LabelW(),
                           LabelFormatConvert.LabelH(),
                           LabelFormatConvert.LabelKind(),
                           LabelFormatConvert.LabelMask(),
                           LabelFormatConvert.LabelBlack_Print());
                    }
                }
                int n = LabelFormatConvert.KindOfLabel();
                // The label index is the kind minus 6, so kind 8 gives index 2 and the caption
                // "3(A0)   ".
                p.Label.LabelItems.LabelIndex = n - 6;
                p.Label.InitLabel();
                if (p.Label.LabelItems.LabelIndex < 8)
                {
                    p.Pagetab.Text = (p.Label.LabelItems.LabelIndex + 1).ToString() + arrCap[p.Label.LabelItems.LabelIndex] + "   ";
                }
                else
                {
                    p.Pagetab.Text = (p.Label.LabelItems.LabelIndex + 1).ToString();
                }
                return p;
            }
            else
                return null;
        }

        //保存
        public void SaveToFileTxt(MyTabPage e, String filename)
        {
            e.Label.SaveToFile(filename);
        }

        //保存tbz
        public void SaveToFileTbz(MyTabPage e, String filename)
        {
            
            // The five parts are written into the tbz folder under the startup path before the
            // folder is zipped into filename; zipping earlier would pack stale files.
            e.Label.Package(Application.StartupPath + "\\tbz\\0.lf");
            e.Label.PackageOLD(Application.StartupPath + "\\tbz\\0.lf51"); 
            e.Label.PackageMap(Application.StartupPath + "\\tbz\\0.lm");
            e.Label.PackageOLDMap(Application.StartupPath + "\\tbz\\0.lm51");
            e.Label.SaveToFile(Application.StartupPath + "\\tbz\\0.tbl");
            ZipClass.Zip(Application.StartupPath + "\\tbz\\", filename, null);
        }

        public void SaveToFileGz(MyTabPage e, String filename)
        {
            // Writes the same way as SaveToFileTxt.
            e.Label.SaveToFile(filename);
        }

        public void Packagefile(MyTabPage e, string labelfilename, string mapfilename)
        {
            // Writes the label package and its map to two separate files.
            e.Label.Package(labelfilename);
            e.Label.PackageMap(mapfilename);
        }




    }
}
