/*
 * Builds one editing page, a TabPage with a horizontal ruler, a vertical ruler and a label editor
 * linked to both rulers, and exposes the editor with its size and index. Zoom and Reduce step a
 * shared zoom coefficient from 1 to 5, resizing the editor and passing the coefficient to the
 * rulers and the editor.
 */
using System.Windows.Forms;
using System.Drawing;

using LS2.Class.Help;

namespace LS2.Class
{
    public class MyTabPage
    {
        private labeleditor label = null;
        private TabPage pagetab = null;

        private RuleAndGrid hRule = null;
        private RuleAndGrid vRule = null;

        /// <summary>
        /// Current zoom step, kept within 1 to 5 by Zoom and Reduce.
        /// </summary>
        private int coefficient = 1;
        private string filename = "";

        public string FileName { get { return filename; } set { filename = value; } }

        public MyTabPage(LabelVersion ver, int labelindex,string caption)
        {
            label = new labeleditor();
            label.LabelItems.LabelIndex = labelindex;
            label.LabelItems.LVersion = (int)ver;
            pagetab = new TabPage(caption);
            pagetab.Text = caption;
            pagetab.BorderStyle = BorderStyle.None;
            // AutoScroll lets the page scroll when the zoomed editor outgrows it.
            pagetab.AutoScroll = true;

            //横刻度
            hRule = new RuleAndGrid();
            // The horizontal ruler sits at (40, 0) and is 800 by 50; the vertical one below is at
            // (0, 40) and is 50 by 600.
            hRule.Left = 40;
            hRule.Top = 0;
            hRule.RulerHeight = 50;
            hRule.RulerWidth=800;
            hRule.Unit = RuleAndGrid.scaletype.pixel;
            pagetab.Controls.Add(hRule);

            //纵刻度
            vRule = new RuleAndGrid();
            vRule.Left = 0;
            vRule.Top = 40;
            vRule.RulerWidth = 50;
            vRule.RulerHeight = 600;
            vRule.Unit = RuleAndGrid.scaletype.pixel;
            pagetab.Controls.Add(vRule);

            // The editor is given both rulers so it can work with them.
            label.setRule(hRule, vRule);

            label.BorderStyle = BorderStyle.FixedSingle;
            // Placed at (60, 60) so the editor starts past both rulers.
            label.Top = 60;
            label.Left = 60;
            pagetab.Controls.Add(label);
        }

        /// <summary>
        /// Tab rectangle set by MyTabControl and used for hover hit-tests.
        /// </summary>
        public Rectangle Rect { get; set; }
        public int Width { get { return label.Width; } set { label.Width = value; } }
        public int Height { get { return label.Height; } set { label.Height = value; } }
        public int LabelIndex { get { return label.LabelItems.LabelIndex; } }

        public labeleditor Label
        {
            get
            {
                return label;
            }
        }

        public TabPage Pagetab
        {
            get { return pagetab; }
        }

        /// <summary>
        /// Sizes the page to the label's own size times the new coefficient: from 100 wide, going
        /// 1 to 2 gives 200, then 2 to 3 gives 300.
        /// </summary>
        public void Zoom()
        {
            if (coefficient < 5)
            {
                // Incremented before scaling: the own size is the current size divided by the old
                // coefficient, times the new one.
                coefficient++;
                if ((label != null) & (hRule != null) & (vRule != null))
                {
                    // Integer division truncates: width 101 at step 1 gives 202, and then 202 at
                    // step 2 gives 303.
                    label.Width = label.Width / (coefficient - 1) * coefficient;
                    label.Height = label.Height / (coefficient - 1) * coefficient;
                }
                hRule.Coefficient = coefficient;
                vRule.Coefficient = coefficient;

                label.Coefficient = coefficient;

            }
        }

        /// <summary>
        /// Reverses Zoom: the label's own size times the lowered coefficient.
        /// </summary>
        public void Reduce()
        {
            if (coefficient > 1)
            {
                if ((label != null) & (hRule != null) & (vRule != null))
                {
                    // Width 303 at step 3 gives 202; an odd width such as 7 at step 2 gives 3.
                    label.Width = label.Width / coefficient * (coefficient - 1);
                    label.Height = label.Height / coefficient * (coefficient - 1);
                }
                coefficient--;
                hRule.Coefficient = coefficient;
                vRule.Coefficient = coefficient;

                label.Coefficient = coefficient;
            }
        }
    }
}
