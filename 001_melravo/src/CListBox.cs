/*
 * Draws a border in a chosen colour around a list box whose native border is switched off. The
 * border is painted after the list box handles its own paint and non-client paint messages, and
 * again whenever the parent repaints. The parent's Paint subscription lasts from handle creation
 * to handle destruction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo 
{
    public class CListBox : ListBox
    {
        private Color _BorderColour = PaletteManager.Current.Control_Border;

        public CListBox()
        {
            this.BorderStyle = BorderStyle.None;
            this.VisibleChanged += new System.EventHandler(CListBox_VisibleChanged);
        }

        /// <summary>
        /// Invalidating the parent makes its Paint handler run again, so the border is drawn or
        /// left out to match the new visibility.
        /// </summary>
        private void CListBox_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Parent != null)
                Parent.Invalidate();
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);

            if (Parent != null) 
                Parent.Paint += new PaintEventHandler(Parent_Paint);
        }

        /// <summary>
        /// Removing a new delegate for the same method and instance detaches the handler that
        /// OnHandleCreated added.
        /// </summary>
        protected override void DestroyHandle()
        {
            if (Parent != null)
                Parent.Paint -= new PaintEventHandler(Parent_Paint);

            base.DestroyHandle();
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            if (Visible)
                GDI.DrawControlBorder(this, _BorderColour);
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

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == GDI.WM_PAINT || m.Msg == GDI.WM_NCPAINT)
                GDI.DrawControlBorder(this, _BorderColour);
        }
    }
}
