/*
 * A TreeView subclass whose WndProc override passes every message straight to the base control.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using melravo.IO;

namespace melravo
{
	// A Managed TreeView control

	public class CTreeView : TreeView
	{
		#region Overridden methods

		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);		
		}

		#endregion
	}
}
