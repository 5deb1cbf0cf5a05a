/*
 * Draws a push button whose face is a gradient-filled outline, chosen from the inherited state
 * field, focus and Enabled. The base class calls CreateRectangles and then CreateBrushes when the
 * button is built and when it is resized, so the gradient brushes made here span the current
 * rectBounds. The inherited OnPaint fills the background first. This OnPaint then fills
 * pathBorder, strokes its border and finishes with the centred text through DrawText.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace melravo
{
    [ToolboxBitmap(typeof(System.Windows.Forms.Button))]
    public class Button : ButtonBase
    {
        /// <summary>
        /// Vertical gradients laid over rectBounds, one per look: focused, hovered, idle and
        /// pressed. Each is tied to rectBounds, so it has to be rebuilt whenever the rectangles
        /// are, or the gradient would no longer match the button's height.
        /// </summary>
        LinearGradientBrush brushFocus, brushHover, brushNormal, brushPushed;

        /// <summary>
        /// brushNormal_Fill paints rectInner on the idle, focused and hovered faces;
        /// brushFill_Disabled fills the whole outline when the button is disabled.
        /// </summary>
        SolidBrush brushNormal_Fill, brushFill_Disabled;
        Pen penBorder, penBorderDisabled;
        Pen penText, penTextDisabled;


        public Button()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // These objects are released only on an explicit Dispose. A null entry means
            // CreateBrushes never reached that field.
            if (disposing)
            {
                // The last set made by CreateBrushes.
                foreach (System.IDisposable gdi in new System.IDisposable[] { brushFocus, brushHover, brushNormal, brushPushed, brushNormal_Fill, brushFill_Disabled, penBorder, penBorderDisabled, penText, penTextDisabled })
                {
                    if (gdi != null)
                    {
                        gdi.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The previous set is disposed before it is replaced, because the base class calls this
        /// again on every resize and each call makes new GDI+ objects.
        /// </summary>
        protected override void CreateBrushes()
        {

            #region Free Resources

            if (brushFocus != null)
            {
                brushFocus.Dispose();
            }

            if (brushHover != null)
            {
                brushHover.Dispose();
            }

            if (brushNormal != null)
            {
                brushNormal.Dispose();
            }

            if (brushNormal_Fill != null)
            {
                brushNormal_Fill.Dispose();
            }

            if (brushFill_Disabled != null)
            {
                brushFill_Disabled.Dispose();
            }

            if (penBorder != null)
            {
                penBorder.Dispose();
            }

            if (penBorderDisabled != null)
            {
                penBorderDisabled.Dispose();
            }

            if (penText != null)
            {
                penText.Dispose();
            }

            if (penTextDisabled != null)
            {
                penTextDisabled.Dispose();
            }
            if (brushPushed != null)
            {
                brushPushed.Dispose();
            }
            #endregion
        
            // For the default 75x23 size, every gradient runs top to bottom over the 72x20 area at
            // (1,1).
            brushFocus = new LinearGradientBrush(rectBounds,
                PaletteManager.Current.Button_Focus_Gradient_Begin,
                PaletteManager.Current.Button_Focus_Gradient_End, LinearGradientMode.Vertical);

            brushHover = new LinearGradientBrush(rectBounds,
                PaletteManager.Current.Button_Hover_Gradient_Begin,
                PaletteManager.Current.Button_Hover_Gradient_End, LinearGradientMode.Vertical);

            brushNormal = new LinearGradientBrush(rectBounds,
                PaletteManager.Current.Button_Normal_Gradient_Begin,
                PaletteManager.Current.Button_Normal_Gradient_End, LinearGradientMode.Vertical);

            brushNormal_Fill = new SolidBrush(
                PaletteManager.Current.Button_Normal_Inner_Rectangle);

            brushFill_Disabled = new SolidBrush(PaletteManager.Current.Control_Fill_Disabled);

            penBorder = new Pen(PaletteManager.Current.Button_Border);
            penBorderDisabled = new Pen(PaletteManager.Current.Control_Border_Disabled);

            // Takes ForeColor as it is at this moment and is refreshed only when CreateBrushes
            // runs again.
            penText = new Pen(this.ForeColor);
            penTextDisabled = new Pen(PaletteManager.Current.Control_Text_Disabled);
            
            brushPushed = new LinearGradientBrush(rectBounds,
                       PaletteManager.Current.Button_Pushed_Gradient_Begin,
                       PaletteManager.Current.Button_Pushed_Gradient_End, LinearGradientMode.Vertical);

            // Runs last so that the base brushBackground is also rebuilt from the current
            // BackColor.
            base.CreateBrushes();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint fills the clip area with the background brush, so any part outside
            // pathBorder shows BackColor.
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // A disabled button ignores state and gets one flat fill.
            if (!Enabled)
            {
                g.FillPath(brushFill_Disabled, pathBorder);
            }
            else
            {
                switch (state)
                {
                    case States.Normal:
                        // Focus changes only the idle look. rectInner starts 2 pixels inside
                        // rectBounds, so the focus gradient stays visible as a 2-pixel rim around
                        // the inner fill.
                        if (this.Focused)
                        {
                            g.FillPath(brushFocus, pathBorder);
                            g.FillRectangle(brushNormal_Fill, rectInner);
                        }
                        else
                        {
                            g.FillPath(brushNormal, pathBorder);
                            g.FillRectangle(brushNormal_Fill, rectInner);
                        }
                        break;

                    // The pressed face skips the inner fill, so the pushed gradient covers the
                    // whole outline.
                    case States.Pushed:
                        g.FillPath(brushPushed, pathBorder);
                        break;

                    // Hover wins over focus: a focused button under the pointer shows the hover
                    // rim.
                    case States.Hover:
                        g.FillPath(brushHover, pathBorder);
                        g.FillRectangle(brushNormal_Fill, rectInner);
                        break;
                }
            }

            // The border is stroked after the fills so that it lies on top of them.
            g.DrawPath(Enabled ? penBorder : penBorderDisabled, pathBorder);

            DrawText(g);

        }
    }
}
