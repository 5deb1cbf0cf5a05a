/*
 * Keeps a text box's native single border and paints over it in BorderColour by drawing a
 * rectangle on the control's own device context through GDI.DrawControlBorderEx. WndProc lets the
 * base handle each message first and then redraws the rectangle after a fixed set of messages, so
 * the painted colour replaces whatever the native border has just painted.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melravo
{
    [ToolboxBitmap(typeof(TextBox))]
    public class CXPTextbox : TextBox
    {
        public CXPTextbox()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        private Color _BorderColour = PaletteManager.Current.Control_Border;

        protected override void OnBorderStyleChanged(EventArgs e)
        {
            // Any other style is set back to FixedSingle, so the drawn rectangle sits over a
            // native one-pixel border.
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        
        public Color BorderColour
        {
            get
            {
                return _BorderColour;
            }
            set
            {
                _BorderColour = value;
                this.Invalidate();
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case GDI.WM_PAINT:
                case 0x0007:
                case 0x0008:
                case 0x0100:
                case 0x0101:
                case 0x0102:
                case 0x0201:
                case 0x0202:
                case 0x0203:
                case 0x0204:
                case 0x0205:
                case 0x0206:
                case 0x0207:
                case 0x0208:
                case 0x0209:
                    RePaint();
                    break;
                case 0x0200: //WM_MOUSEMOVE
                    // For this message WParam holds the pressed button and key flags, so plain
                    // hovering with nothing held triggers no redraw.
                    if (!m.WParam.Equals(IntPtr.Zero))
                    {
                        RePaint();
                    }
                    break;
                case 0x02A3: //WM_MOUSELEAVE
                    RePaint();
                    break;
            }
        }

        private void RePaint()
        {
            // The rectangle spans (0, 0) to (Width-1, Height-1); a 100x20 box gets edges at x 0
            // and 99 and y 0 and 19, its outermost pixel ring.
            GDI.DrawControlBorderEx(this, _BorderColour);
        }
    }
}
