using System.Windows.Forms;
using melravo.Windows;

namespace melravo
{
	/// <summary>
	/// MenuStrip with nice format
	/// </summary>
	public class CustomMenu : MenuStrip
	{
		public CustomMenu()
		{
			// The Office2003ColourTable supplies the colours used by the professional renderer.
			this.Renderer = new ToolStripProfessionalRenderer(new Office2003ColourTable());
		}
		
	}
}
