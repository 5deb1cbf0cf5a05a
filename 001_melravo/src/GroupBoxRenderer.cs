using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace melravo
{
	/// <summary>
	/// Group box frames for CPanel: the Windows Forms one, or one with rounded corners.
	/// </summary>
	internal static class GroupBoxRenderer
	{
		public static void DrawGroupBox(Graphics g, Rectangle bounds, string groupBoxText, Font font, Color textColor, GroupBoxState state)
		{
			System.Windows.Forms.GroupBoxRenderer.DrawGroupBox(g, bounds, groupBoxText, font, textColor, state);
		}

		/// <summary>
		/// Draws the frame with rounded corners, its top line through the middle of the caption and
		/// broken where the caption stands.
		/// </summary>
		public static void DrawCurvedGB(Graphics g, Rectangle bounds, string groupBoxText, Font font, Color textColor, TextFormatFlags flags, GroupBoxState state)
		{
			Size textSize = TextRenderer.MeasureText(g, groupBoxText, font, bounds.Size, flags);
			Rectangle textRect = new Rectangle(bounds.Left + 6, bounds.Top, textSize.Width, textSize.Height);
			int top = bounds.Top + textSize.Height / 2;
			Color border = state == GroupBoxState.Disabled ? PaletteManager.Current.Control_Border_Disabled : PaletteManager.Current.GroupBox_Border;

			Region clip = g.Clip;
			g.SetClip(textRect, System.Drawing.Drawing2D.CombineMode.Exclude);
			using (Pen p = new Pen(border))
				GDI.DrawRoundRect(g, p, bounds.Left, top, bounds.Width - 1, bounds.Bottom - top - 1, 3);
			g.Clip = clip;

			TextRenderer.DrawText(g, groupBoxText, font, textRect, textColor, flags);
		}
	}
}
