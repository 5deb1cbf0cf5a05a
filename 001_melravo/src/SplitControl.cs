/*
 * Split container with a 3-pixel splitter filled in the palette's splitter colour after the base
 * paint. Resizing invalidates the control, so the splitter is redrawn where it now sits. BackColor
 * is kept in its own field, and setting a new value forces an immediate Refresh.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace melravo 
{
    public class SplitControl : SplitContainer
    {
        // Colours
        private Color clBackColour = PaletteManager.Current.Form;

        public override Color BackColor
        {
            get
            {
                return clBackColour;
            }
            set
            {
                if (value != clBackColour)
                {
                    clBackColour = value;
                    Refresh();
                }
            }
        }

        public SplitControl()
            : base()
        {
            BorderStyle = BorderStyle.Fixed3D;
            SplitterWidth = 3;
        }
        private void DrawSplitter(Graphics g)
        {
            Brush b = new SolidBrush(PaletteManager.Current.Splitter_Fill);
            g.FillRectangle(b, SplitterRectangle);
            b.Dispose();
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawSplitter(e.Graphics);
        }
    }
}
