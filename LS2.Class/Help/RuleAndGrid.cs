/*
 * Draws a ruler whose ticks count label pixels, drawn at screen spacing set by Coefficient.
 * labeleditor sets its Origin and length through setRule and SizeRules. Setting Unit, Coefficient
 * or Origin repaints it. OnPaint treats the longer side as the axis and draws ticks inward from
 * the far edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LS2.Class.Help
{
    /// <summary>
    /// A ruler beside the label editor: from Origin (where the label begins), a tick every 10 label
    /// pixels along its long side, a longer one with its number every 50, spaced by the zoom
    /// coefficient.
    /// </summary>
    public class RuleAndGrid : Control
    {
        public enum scaletype
        {
            pixel
        }

        private scaletype unit = scaletype.pixel;
        private int coefficient = 1;
        private int origin = 0;

        public RuleAndGrid()
        {
            DoubleBuffered = true;
            BackColor = Color.WhiteSmoke;
        }

        public int RulerWidth { get { return Width; } set { Width = value; } }
        public int RulerHeight { get { return Height; } set { Height = value; } }
        public scaletype Unit { get { return unit; } set { unit = value; Invalidate(); } }
        public int Coefficient { get { return coefficient; } set { coefficient = value; Invalidate(); } }
        public int Origin { get { return origin; } set { origin = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A square control counts as horizontal.
            bool horizontal = Width >= Height;
            int length = horizontal ? Width : Height;
            int depth = horizontal ? Height : Width;
            // i counts label pixels and p is screen position; origin 20, coefficient 2 and width
            // 300 put ticks at 20, 40, … 280, with numbers at 20, 120 and 220.
            for (int i = 0; origin + i * coefficient < length; i += 10)
            {
                int p = origin + i * coefficient;
                // Ticks on multiples of 50 reach half the depth and the others a quarter.
                int tick = i % 50 == 0 ? depth / 2 : depth / 4;
                if (horizontal)
                    e.Graphics.DrawLine(Pens.Black, p, depth - tick, p, depth);
                else
                    e.Graphics.DrawLine(Pens.Black, depth - tick, p, depth, p);
                if (i % 50 == 0)
                    e.Graphics.DrawString(i.ToString(), Font, Brushes.Black, horizontal ? p + 1 : 1, horizontal ? 1 : p + 1);
            }
        }
    }
}
