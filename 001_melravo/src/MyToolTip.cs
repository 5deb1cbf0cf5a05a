/*
 * A tooltip that draws itself with the current palette colours: a filled rounded border with
 * centred single-line text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo
{
	public class MyToolTip : ToolTip
	{
		public MyToolTip()
		{
			this.BackColor = PaletteManager.Current.Tooltip_Background;
			this.ForeColor = PaletteManager.Current.Tooltip_Text;
			// Without OwnerDraw the Draw event is not raised, and the handler below never runs.
			this.OwnerDraw = true;

			this.Draw += new DrawToolTipEventHandler(MyToolTip_Draw);
		}

		private void MyToolTip_Draw(object sender, DrawToolTipEventArgs e)
		{
			Graphics g = e.Graphics;

			Brush b1 = new SolidBrush(this.BackColor);

			Pen p = new Pen(this.ForeColor);

			// fill the whole region with blank transparency so it doesn't leave drawings if repainted

			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.HidePrefix | TextFormatFlags.SingleLine;

			System.Drawing.Drawing2D.GraphicsPath path;
			// Width and height are reduced by 1 so the pen's right and bottom edges stay inside
			// the bounds.
			path = GDI.DrawRoundRect(e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1, 3);

			// Clears the area to transparent before the path is filled, so no earlier drawing
			// shows at the rounded corners.
			g.FillRectangle(Brushes.Transparent, e.Bounds);
			g.FillPath(b1, path);
			g.DrawPath(p, path);

			TextRenderer.DrawText(g, e.ToolTipText, e.Font, e.Bounds, this.ForeColor, flags);

			// The path, brush and pen are created on every paint, so each one is disposed here.
			path.Dispose();
			b1.Dispose();
			p.Dispose();
		}
	}
}
