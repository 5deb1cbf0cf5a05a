/*
 * A status strip drawn by a ToolStripProfessionalRenderer with an Office2003ColourTable. Its
 * component container is released when it is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;
using melravo.Windows;

namespace melravo
{
	public class CustomStatusStrip : StatusStrip
	{
		private IContainer components;
		
		public CustomStatusStrip()
		{
			InitializeComponent();
			this.Renderer = new ToolStripProfessionalRenderer(new Office2003ColourTable());
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
