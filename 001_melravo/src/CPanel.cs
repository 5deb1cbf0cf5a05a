/*
 * Paints a container's background and frame entirely in OnPaint. The background is one of three
 * fills: solid BackColor, a two-colour gradient from ColourBegin to ColourEnd, or a three-colour
 * blend drawn through GDI.FillWithDoubleGradient. The GMode_* properties edit the bits in _GFlags,
 * and those bits choose the fill. After the fill, GroupBox style draws a caption frame through
 * GroupBoxRenderer. Other styles draw a one-pixel DockBorderEdge line on the side facing away from
 * the dock edge, or a full outline when the panel is not docked to a side. The setters call
 * Invalidate, so their changes show on the next paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
namespace melravo
{
    [System.Diagnostics.DebuggerStepThrough()]
    public class CPanel : ContainerControl
    {
        private IContainer components;
        public enum PanelStyle
        {
            GroupBox,
            Panel,
            Office2003
        }
        private PanelStyle _Style = PanelStyle.Panel;

        /// <summary>
        /// Powers of two so the flags can be combined. The setters below keep exactly one of
        /// Vertical, Horizontal or SolidColour set, with ThreePart optional.
        /// </summary>
        public enum GradientFlags
        {
            None = 0,
            Vertical = 1,
            Horizontal = 2,
            ThreePart = 4,
            SolidColour = 8,
        }
        private GradientFlags _GFlags = GradientFlags.Vertical;
        
        /// <summary>
        /// Start, middle and end colours. The middle one is used only by the three-part fill.
        /// </summary>
        private Color _Colour1 = Palette.nPanel_gradStart;
        private Color _Colour2 = Palette.nPanel_gradMid;
        private Color _Colour3 = Palette.nPanel_gradEnd;

        private string szDisplayText = "CPanel";
        private Color colFont = Palette.nGroupBoxCaption;
        /// <summary>
        /// Colour of the single edge line or the full outline drawn outside GroupBox style.
        /// </summary>
        protected Color _DockBorderEdge = Color.Navy;
        protected bool _CurvedBorder = false;



        public CPanel()
        {
            InitializeComponent();
            // ResizeRedraw is needed because the gradient spans the whole panel, so any size
            // change alters every pixel.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = PaletteManager.Current.Form;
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public Color ColourBegin
        {
            get { return _Colour1; }
            set { _Colour1 = value; Invalidate(); }
        }
        public Color ColourMiddle
        {
            get { return _Colour2; }
            set { _Colour2 = value; Invalidate(); }
        }
        public Color ColourEnd
        {
            get { return _Colour3; }
            set { _Colour3 = value; Invalidate(); }
        }
        public Color TextColour
        {
            get { return colFont; }
            set { colFont = value; Invalidate(); }
        }
        public string TextCaption
        {
            get { return szDisplayText; }
            set { szDisplayText = value; Invalidate(); }
        }

        public Color DockBorderEdge
        {
            get { return _DockBorderEdge; }
            set
            {
                // Repaints only when the colour really changes.
                if (_DockBorderEdge != value)
                {
                    _DockBorderEdge = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Text and TextCaption share szDisplayText instead of base.Text. The caption is drawn only
        /// in GroupBox style.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override string Text
        {
            get { return szDisplayText; }
            set { szDisplayText = value; Invalidate(); }
        }
        public PanelStyle Style
        {
            get { return _Style;}
            set { _Style = value; Invalidate(); }
        }
        public bool GMode_SolidColour
        {
            get { return !((_GFlags & GradientFlags.SolidColour) == 0); }
            // Setting true replaces all flags with SolidColour and drops ThreePart. Setting false
            // changes nothing and does not repaint.
            set
            {
                if (value == true)
                {
                    _GFlags = GradientFlags.SolidColour;
                    Invalidate();
                }
            }
        }
        public bool GMode_Vertical
        {
            get { return !((_GFlags & GradientFlags.Vertical) == 0); }
            set
            {
                if (value == true)
                {
                    // The & binds tighter than the |, so only the ThreePart bit carries over:
                    // Horizontal|ThreePart (6) becomes Vertical|ThreePart (5), and SolidColour (8)
                    // becomes Vertical (1). Setting false changes nothing but still repaints.
                    _GFlags = GradientFlags.Vertical | _GFlags & GradientFlags.ThreePart;

                }
                Invalidate();
            }
        }
        public bool GMode_Horizontal
        {
            get { return !((_GFlags & GradientFlags.Horizontal) == 0); }
            set
            {
                if (value == true)
                {
                    // As in GMode_Vertical, only ThreePart is kept: Vertical|ThreePart (5) becomes
                    // Horizontal|ThreePart (6).
                    _GFlags = GradientFlags.Horizontal | _GFlags & GradientFlags.ThreePart;
                }
                Invalidate();
            }
        }
        public bool GMode_ThreePart
        {
            get { return !((_GFlags & GradientFlags.ThreePart) == 0); }
            set
            {
                if (value == true)
                {
                    // The bit is added to whatever is set. Alongside SolidColour it has no effect,
                    // because OnPaint checks solid first, until a direction is chosen, which keeps
                    // ThreePart.
                    _GFlags = GradientFlags.ThreePart | _GFlags;
                }
                else
                {
                    // Clearing rebuilds the flags from the direction alone: Horizontal|ThreePart
                    // (6) becomes Horizontal (2). With no direction set, the panel falls back to
                    // solid.
                    if ((_GFlags & GradientFlags.Horizontal) != 0)
                    {
                        _GFlags = GradientFlags.Horizontal;
                    }
                    else if ((_GFlags & GradientFlags.Vertical) != 0)
                    {
                        _GFlags = GradientFlags.Vertical;
                    }
                    else
                    {
                        _GFlags = GradientFlags.SolidColour;
                    }
                }
                Invalidate();
            }
        }
        [System.ComponentModel.Browsable(false)]
        public virtual bool CurvedBorder
        {
            get { return _CurvedBorder; }
            set { _CurvedBorder = value; Invalidate(); }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The frame rectangle is inset 4 pixels at the top and left but its size shrinks by
            // only 4, so its right and bottom reach the client edge.
            Rectangle fakeRect = new Rectangle(4, 4, this.Width-4, this.Height-4);
            Rectangle real = new Rectangle(0, 0, this.Width, this.Height);
            LinearGradientBrush gb, gb2;
            // Solid mode wins over any direction or ThreePart bit.
            if(GMode_SolidColour)
            {
                using (SolidBrush brushBack = new SolidBrush(BackColor))
                    g.FillRectangle(brushBack, real);
            }
            else
            {
                // Every non-solid mode without Vertical takes the horizontal branch.
                if (GMode_Vertical)
                {
                    if(GMode_ThreePart)
                    {
                        GDI.FillWithDoubleGradient(_Colour1, _Colour2, _Colour3, g, real,
                            real.Width, real.Width,
                            LinearGradientMode.Vertical, false);
                    }
                    else
                    {
                        // Two-part gradients skip ColourMiddle and blend straight from the begin
                        // colour to the end colour.
                        gb = new LinearGradientBrush(real, _Colour1, _Colour3, LinearGradientMode.Vertical);
                        g.FillRectangle(gb, real);
                        gb.Dispose();
                    }

                }
                else
                {
                    if (GMode_ThreePart)
                    {
                        GDI.FillWithDoubleGradient(_Colour1, _Colour2, _Colour3, g, real,
                            real.Height, real.Height,
                            LinearGradientMode.Horizontal, false);
                    }
                    else
                    {
                        gb2 = new LinearGradientBrush(real, _Colour1, _Colour3, LinearGradientMode.Horizontal);
                        g.FillRectangle(gb2, real);
                        gb2.Dispose();
                    }
                }
            }
            
            // GroupBox style returns here, so no dock edge is drawn. Both frames use the parent's
            // font, so the panel needs a parent when it is painted.
            if (Style == PanelStyle.GroupBox)
            {
				if (_CurvedBorder)
				{
                GroupBoxRenderer.DrawCurvedGB(g, fakeRect, szDisplayText, Parent.Font, colFont, TextFormatFlags.Default, System.Windows.Forms.VisualStyles.GroupBoxState.Normal);
				}
				else
				{
				GroupBoxRenderer.DrawGroupBox(g, fakeRect, szDisplayText, Parent.Font, colFont, System.Windows.Forms.VisualStyles.GroupBoxState.Normal);
				}
                return;
            }
            else 
            {
                // The edge goes on the side facing the rest of the form. Docked Left, it is the
                // right column at x = Width - 1; docked Top, it is the bottom row at y = Height -
                // 1.
                melravo.Geometry2D.Line edge;
                switch (Dock)
                {

                    case DockStyle.Left:
                        edge = new melravo.Geometry2D.Line(Width - 1, 0, Width - 1, Height);
                        break;
                    case DockStyle.Right:
                        edge = new melravo.Geometry2D.Line(1, 0, 1, Height);
                        break;
                    case DockStyle.Top:
                        edge = new melravo.Geometry2D.Line(0, Height - 1, Width, Height - 1);
                        break;
                    case DockStyle.Bottom:
                        edge = new melravo.Geometry2D.Line(0, 1, Width, 1);
                        break;
                    // Fill and None get a full outline. Width - 1 and Height - 1 are used because
                    // DrawRectangle covers one pixel more than the size it is given.
                    default:
                        using (Pen p = new Pen(_DockBorderEdge))
                        {
                            g.DrawRectangle(p, new Rectangle(0, 0, this.Width-1, this.Height-1));
                        }
                        return;
                }
                using (Pen p = new Pen(_DockBorderEdge))
                {
                    GDI.DrawLine(g, p, edge);
                }
            }
        }

    }
}
