/*
 * Supplies the shared state machine and layout for owner-drawn buttons and leaves brush creation
 * and face painting to subclasses. Mouse events move state between Normal, Hover and Pushed. The
 * mouse field records whether the left button is held, so re-entering the control while pressing
 * shows Pushed again. Each change invalidates so that the subclass OnPaint redraws.
 * CreateRectangles must run before CreateBrushes, because subclasses size their brushes from
 * rectBounds, and both run again on every resize. Clicks, Enter, Space and the mnemonic all lead
 * to OnClick, which clears the pressed look and passes DialogResult to the owning form.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;



namespace melravo
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    [System.Diagnostics.DebuggerStepThrough()]
    public abstract class ButtonBase : Control, IButtonControl
    {

        public enum States
        {
            Normal = 0,
            Pushed,
            Hover
        }
        
        /// <summary>
        /// Within this class only Left and None are ever assigned to mouse.
        /// </summary>
        public enum MouseButton
        {
            Left = 0,
            Middle,
            Right,
            None,
        }

        protected States state;
        protected MouseButton mouse = MouseButton.None;
        
        protected MyToolTip toolTip;

        /// <summary>
        /// Client-coordinate rectangles rebuilt by CreateRectangles. rectBounds also decides
        /// whether the pointer counts as inside for hover.
        /// </summary>
        protected Rectangle rectInner;
        protected Rectangle rectText;
        protected Rectangle rectBounds;

        protected GraphicsPath pathBorder;

        protected Brush brushBackground;

        /// <summary>
        /// Copied to the parent form on each click; the value None leaves the form untouched.
        /// </summary>
        protected DialogResult drResult;

        protected bool bIsDefault;


        internal ButtonBase()
            : base()
        {
            // The palette colours are set before the two Create calls, so CreateBrushes reads
            // ForeColor and BackColor already set. An exception from any step skips the remaining
            // steps and is discarded.
            try
            {
                // User paint with double buffering and AllPaintingInWmPaint lets OnPaint draw the
                // whole face in one pass, with no separate background erase.
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.StandardDoubleClick, false);
                // Selectable lets the button take focus. The focused look and PerformClick's
                // CanSelect check both depend on it.
                SetStyle(ControlStyles.Selectable, true);

                this.Size = new Size(75, 23);

                ResizeRedraw = true;
                toolTip = new MyToolTip();
                this.ForeColor = PaletteManager.Current.Control_Text;
                this.BackColor = PaletteManager.Current.Form;
                CreateRectangles();
                CreateBrushes();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposing releases the border path, the tooltip and the background brush on the UI
        /// thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (pathBorder != null)
                {
                    pathBorder.Dispose();
                }
                if (toolTip != null)
                {
                    toolTip.Dispose();
                }
                if (brushBackground != null)
                {
                    brushBackground.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Insets the outline by 1 pixel and the inner and text areas by 3 pixels. For 75x23 that
        /// gives rectBounds (1,1,72,20) and rectInner (3,3,68,16). A control narrower or shorter
        /// than 7 pixels gets negative sizes.
        /// </summary>
        protected virtual void CreateRectangles()
        {
            rectBounds = new Rectangle(1, 1, this.Width - 3, this.Height - 3);
            rectInner= new Rectangle(3, 3, this.Width - 7, this.Height - 7);
            rectText = new Rectangle(3, 3, this.Width - 7, this.Height - 7);
            // This runs on every resize, so the old path is released before a new one replaces it.
            if (pathBorder != null)
            {
                pathBorder.Dispose();
            }
            pathBorder = GDI.DrawRoundRect(rectBounds.X, rectBounds.Y, rectBounds.Width, rectBounds.Height, 3f);

        }


        /// <summary>
        /// The base version makes only the background brush. Overrides call it after building their
        /// own brushes.
        /// </summary>
        protected virtual void CreateBrushes()
		{
            if (brushBackground != null)
            {
                brushBackground.Dispose();
            }
            brushBackground = new SolidBrush(BackColor);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            // Only the background brush follows BackColor, so only it is made anew.
            if (brushBackground != null)
            {
                brushBackground.Dispose();
            }
            brushBackground = new SolidBrush(BackColor);
            base.OnBackColorChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The background brush is created from BackColor in CreateBrushes and again on each
            // BackColor change.
            e.Graphics.FillRectangle(brushBackground, e.ClipRectangle);


        }

        /// <summary>
        /// Centres Text in rectText both ways. FitBlackBox lets glyph overhangs draw past the
        /// layout box instead of being clipped. A disabled button takes the palette's disabled text
        /// colour instead of ForeColor.
        /// </summary>
        protected void DrawText(Graphics g)
        {
            StringFormat s = new StringFormat();
            s.FormatFlags = StringFormatFlags.FitBlackBox;
            s.LineAlignment = StringAlignment.Center;
            s.Alignment = StringAlignment.Center;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brushText = new SolidBrush(( Enabled ? ForeColor : PaletteManager.Current.Control_Text_Disabled)))
                g.DrawString(Text, Font, brushText, rectText, s);
            s.Dispose();
        }
        
        /// <summary>
        /// Rebuilds the geometry before the brushes, then repaints. OnSizeChanged does the same, so
        /// one size change runs both handlers.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            CreateRectangles();
            CreateBrushes();
            this.Invalidate();
            base.OnResize(e);
        }
        
        protected override void OnSizeChanged(EventArgs e)
        {
            CreateRectangles();
            CreateBrushes();
            this.Invalidate();
            base.OnSizeChanged(e);
        }
        
        /// <summary>
        /// The 1-pixel margin around rectBounds counts as outside, so the look returns to Normal
        /// there. Pushed survives moves inside rectBounds, so the pressed look holds while the
        /// pointer stays over the face.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if(!rectBounds.Contains(e.X, e.Y))
            {
                state = States.Normal;
            }
            else
            {
				if(state != States.Pushed)
				{
					state = States.Hover;
				}
                
            }
            this.Invalidate();
            base.OnMouseMove(e);
        }
        
        /// <summary>
        /// Uses the recorded left button, so a pointer that left while pressing shows Pushed when
        /// it comes back.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            if (mouse == MouseButton.Left)
            {
                state = States.Pushed;
            }
            else
            {
                state = States.Hover;
            }
            this.Invalidate();
            base.OnMouseEnter(e);
        }
        
        protected override void OnMouseLeave(EventArgs e)
        {
            state = States.Normal;
            this.Invalidate();
            base.OnMouseLeave(e);
        }
        
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Change the state of the button.  
            //  It will be set to "Normal" when the mouse
            //  pointer leaves the control.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                mouse = MouseButton.Left;
                state = States.Pushed;
                this.Focus();
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }
        
        protected override void OnMouseUp(MouseEventArgs e)
        {
            
            // Clears only the held-button record. The Pushed look is reset by OnClick or by the
            // pointer leaving.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                mouse = MouseButton.None;
                this.Invalidate();
            }
            base.OnMouseUp(e);
        }
        
        protected override void OnClick(EventArgs e)
        {
            // Only change the appearance if the button is pushed.
            // This matches how a regular Win32 button works.
            if (state == States.Pushed)
            {
                state = States.Normal;
                this.Invalidate();
            }
            // For non "UserControl" forms, set the DialogResult on
            // the parent form.  I can't set this on UserControls
            // because they don't have this property.

            if (drResult != DialogResult.None)
            {
                // FindForm gives null when the button sits on no form, and then nothing is set. On
                // a form shown with ShowDialog, setting DialogResult closes that form.
                Form frm = FindForm();
                if (frm != null)
                {
                    frm.DialogResult = drResult;
                }
            }
            base.OnClick(e);
        }


        protected override void OnKeyDown(KeyEventArgs e)
        {

            // KeyData includes modifiers, so Shift+Space or Ctrl+Enter do not click.
            if (e.KeyData == Keys.Return || e.KeyData == Keys.Space)
            {
                PerformClick();
            }
            base.OnKeyDown(e);
        }
        
        protected override bool ProcessMnemonic(char charCode)
        {
            // IsMnemonic matches charCode against the character after an ampersand in Text; for
            // "&Save", Alt+S matches. A match clicks and reports the key as handled.
            if (Control.IsMnemonic(charCode, base.Text))
            {
                PerformClick();
                return true;
            }
            else
            {
                return base.ProcessMnemonic(charCode);
            }
        }
        
        /// <summary>
        /// Entering, leaving and focus changes all alter the focused look, so each one redraws the
        /// face.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            this.Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.Invalidate();
            base.OnLeave(e);
        }
        protected override void OnGotFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // The text is drawn by OnPaint, so a change has to repaint.
                base.Text = value;
                this.Invalidate();
            }
        }

        public string Hint
        {
            // Reads and writes the tooltip text that toolTip holds for this control.
            get { return toolTip.GetToolTip(this); }
            set { toolTip.SetToolTip(this, value); }
        }

        public virtual void PerformClick()
        {
            // CanSelect is false for a hidden, disabled or non-selectable button, so those clicks
            // are dropped.
            if (CanSelect)
            {
                this.OnClick(EventArgs.Empty);
            }
        }

        /// <summary>
        /// A form calls this through IButtonControl when the button becomes or stops being its
        /// default. The flag is stored and the face is repainted.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            bIsDefault = value;
            this.Invalidate();
        }

        public DialogResult DialogResult
        {
            get { return drResult; }
            set { drResult = value; }
        }

    }
}
