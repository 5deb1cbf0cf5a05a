/*
 * Tool strip that creates its component container and then paints through a professional renderer
 * built on Office2003ColourTable.
 */
using System.ComponentModel;
using System.Windows.Forms;
using melravo.Windows;

namespace melravo
{
    public class CustomToolstrip : ToolStrip
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not on the finaliser path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public CustomToolstrip()
        {
            InitializeComponent();
            Renderer = new ToolStripProfessionalRenderer(new Office2003ColourTable());

        }
    }
}
