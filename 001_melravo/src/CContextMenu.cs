using System.Windows.Forms;
using melravo.Windows;

namespace melravo
{
	/// <summary>
	/// ContextMenuStrip with the same colours as CustomMenu
	/// </summary>
	public class CContextMenu : ContextMenuStrip
	{
		public CContextMenu()
		{
			this.Renderer = new ToolStripProfessionalRenderer(new Office2003ColourTable());
		}
	}
}
