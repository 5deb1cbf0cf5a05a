/*
 * Draws a heading made of a caption and a horizontal line on the same row, with the caption on the
 * left or right. MeasureUp places the line and the text from the measured text width and the
 * control width. Every change to text, alignment or size re-runs it before repainting, and OnPaint
 * only draws the stored positions.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace melravo {
    /// <summary>
    /// The debugger steps over this class's members instead of into them.
    /// </summary>
    [DebuggerStepThrough]
    public class LineLabel : ControlBase
    {
        public const int nHeadingHeight = 14;   // Height of control.
        /// <summary>
        /// Set by MeasureUp and read by OnPaint; they go stale unless MeasureUp runs after any
        /// text, font-independent alignment or size change.
        /// </summary>
        protected melravo.Geometry2D.Line lnLine;
        protected Point ptText;
        protected TextPosition tpPosition;
        protected Color clLine = PaletteManager.Current.GroupBox_Border;
        protected Color clText = PaletteManager.Current.GroupBox_Caption;

        public enum TextPosition
        {
            Left = 0,
            Right =1,
        }
        public LineLabel()
            : base()
        {
            // The heading cannot take focus.
            this.SetStyle(ControlStyles.Selectable, false);

            this.Height = nHeadingHeight;
            this.Width = 100;
            // Run here so lnLine and ptText hold positions for the initial text and size before
            // the first paint.
            MeasureUp();
        }

        public override Color ForeColor
        {
            get
            {
                return clText;
            }
            set
            {
                if (clText != value)
                {
                    clText = value;
                    this.Invalidate();
                }
            }
        }

        public override string Text 
        { 
            get 
            { 
                return base.Text; 
            }
            set 
            { 
                base.Text = value;
                MeasureUp();
                Invalidate();
            }
        }

        public LineLabel.TextPosition TextAlign
        {
            get
            {
                return this.tpPosition;
            }
            set
            {
                if (this.tpPosition != value)
                {
                    this.tpPosition = value;
                    MeasureUp();
                    Invalidate();
                }
            }
        }
        public Color LineColour
        {
            get
            {
                return clLine;
            }
            set
            {
                if (clLine != value)
                {
                    clLine = value;
                    Invalidate();
                }
            }
        }
        protected virtual void MeasureUp()
        {
            // For a Width of 100 and text measured 40 wide, Left gives a line from x 43 to 96 with
            // the text at x 2, and Right gives a line from x 3 to 56 with the text at x 58. Both
            // draw the line at y 7, and the text top is (14 minus the font height) / 2, using
            // integer division.
            Size sTxtBounds = TextRenderer.MeasureText(Text, Font, new Size(Width, Height));

            if (TextAlign == TextPosition.Left)
            {
                lnLine = new melravo.Geometry2D.Line(3 + sTxtBounds.Width, 7, Width - 4, 7);
                ptText = new Point(2, ((nHeadingHeight - Font.Height) / 2));
            }
            else
            {
                lnLine = new melravo.Geometry2D.Line(3, 7, Width - (4 + sTxtBounds.Width), 7);
                ptText = new Point(this.Width - sTxtBounds.Width - 2, ((nHeadingHeight - Font.Height) / 2));
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pnLine = new Pen(clLine);
            Graphics g = e.Graphics;
            g.DrawLine(pnLine, lnLine.Point1, lnLine.Point2);
            TextRenderer.DrawText(g, Text, Font, ptText, ForeColor);
            pnLine.Dispose();
            
            // Only in the designer, a red dashed rectangle outlines the control so that its extent
            // is visible.
            if(DesignMode)
                ControlPaint.DrawBorder(g, new Rectangle(1, 1, this.Width - 1, this.Height - 1), Color.Red, ButtonBorderStyle.Dashed);

            base.OnPaint(e);
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            MeasureUp();
            Invalidate();
        }
    }
}
