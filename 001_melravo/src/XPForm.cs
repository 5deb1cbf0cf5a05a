/*
 * A form that paints its own background with a single static brush taken from the palette's Form
 * colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo
{
	[System.Diagnostics.DebuggerStepThrough()]
	public class XPForm : Form
	{
		//backcolour
		private Color _BackColour = Color.FromArgb(238,234,219);
		//basic stuff
		public XPForm()
		{
			this.SetStyle(
				ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer, 
				true);	
		}
		//overrides
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(brushXP_BG, e.ClipRectangle);
		}
		//backcolour access
		public override Color BackColor
		{
			get
			{
				return _BackColour;
			}
			set
			{
				// Invalidating repaints the form; OnPaintBackground draws with brushXP_BG.
				_BackColour = value;
				this.Invalidate();
			}
		}
	 	[System.Diagnostics.DebuggerStepThrough()]
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			return;
			
		}
		
		/// <summary>
		/// This brush is static, so every XPForm shares it; it is created once when the type
		/// initialises.
		/// </summary>
		public static Brush brushXP_BG = new SolidBrush(PaletteManager.Current.Form);
	}
}
