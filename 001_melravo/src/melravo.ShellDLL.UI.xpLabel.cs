/*
 * Label whose text and background colours are kept in its own fields, starting at the RGB values
 * below instead of the inherited ones.
 */
using System.Windows.Forms;
using melravo.Windows;
using System.Drawing;

namespace melravo
{
	public class xpLabel : Label
	{
        Color _ForeColour = Color.FromArgb(0, 70, 213);
        Color _BackColour = Color.FromArgb(238, 234, 219);

        public override Color ForeColor
        {
            get
            {
                return _ForeColour;
            }
            set
            {
                _ForeColour = value;
                // Invalidate queues a repaint so the new colour appears without waiting for
                // another redraw.
                Invalidate();
            }
        }
        public override Color BackColor
        {
            get
            {
                return _BackColour;
            }
            set
            {
                _BackColour = value;
                Invalidate();
            }
        }
	}
}
