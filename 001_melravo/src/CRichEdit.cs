/*
 * Extends the rich text box so it shows no border of its own and instead gets a one-pixel frame in
 * BorderColour, drawn onto the parent's surface just outside its bounds by GDI.DrawControlBorder.
 * The frame is redrawn on the parent's Paint events, which are subscribed while a handle exists,
 * and after the control's own paint messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melravo
{
    public class CRichEdit : RichTextBox
    {
        public CRichEdit()
        {
            this.BorderStyle = BorderStyle.None;
            this.VisibleChanged += new EventHandler(CRichEdit_VisibleChanged);
        }

        private void CRichEdit_VisibleChanged(object sender, EventArgs e)
        {
            // Showing or hiding changes whether the frame should be on the parent, so the parent
            // repaints and Parent_Paint then draws it or leaves it out.
            if (Parent != null)
            {
                Parent.Invalidate();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (this.Parent != null)
            {
                this.Parent.Paint += new PaintEventHandler(Parent_Paint);
            }
        }

        protected override void DestroyHandle()
        {
            if (this.Parent != null)
            {
                // A freshly built delegate removes the earlier one because delegates with the same
                // target and method compare equal.
                this.Parent.Paint -= new PaintEventHandler(Parent_Paint);
            }
            base.DestroyHandle();
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            // A hidden control leaves no frame when the parent repaints.
            if(Visible)
                GDI.DrawControlBorder(this, _BorderColour);
        }

        
        private Color _BorderColour = PaletteManager.Current.Control_Border;

        protected override void OnBorderStyleChanged(EventArgs e)
        {
            // Base is not called and the style is set back to None, so the native border does not
            // come back under the drawn frame.
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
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

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == GDI.WM_PAINT || m.Msg == GDI.WM_NCPAINT)
            {
                GDI.DrawControlBorder(this, _BorderColour);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Forces a WM_PAINT after each text change so WndProc redraws the frame.
            this.Invalidate();
        }
    }
}
