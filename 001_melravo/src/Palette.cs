/*
 * Holds a fixed set of UI colours as static read-only fields and exposes part of them through
 * virtual instance properties. The fields are set once, when the type is first used, and every
 * instance shares them, so an instance has no state of its own. Code reads a property such as
 * Control_Border and gets back the value of the field that property maps to. Only code in the same
 * assembly can create a Palette or derive from it, and a derived class there can override any
 * property to supply a different colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo
{
    /// <summary>
    /// Provides information about all the UI colours used by the Control framework
    /// </summary>
    public class Palette
    {
        /// <summary>
        /// The three-argument FromArgb leaves alpha at 255, so every colour set this way is fully
        /// opaque. Begin and End fields are paired as the two ends of a gradient. The menu strip,
        /// panel, toolbar, darker-gradient, menu, separator and system-menu colours have no
        /// property below, so only same-assembly code that reads these internal fields directly
        /// gets them.
        /// </summary>
        internal static readonly Color nMenustrip_Background_Begin = System.Drawing.Color.FromArgb(158, 190, 245);
        internal static readonly Color nMenustrip_Background_End = System.Drawing.Color.FromArgb(195, 218, 249);
        /// <summary>
        /// The panel gradient has a third, middle stop, and it goes from light (221, 236, 254) to
        /// darker (129, 169, 226), so the middle value should stay between its two ends.
        /// </summary>
        internal static readonly Color nPanel_gradStart = System.Drawing.Color.FromArgb(221, 236, 254);
        internal static readonly Color nPanel_gradMid = System.Drawing.Color.FromArgb(203, 225, 252);
        internal static readonly Color nPanel_gradEnd = System.Drawing.Color.FromArgb(129, 169, 226);
        internal static readonly Color nToolbar_BorderBottom = System.Drawing.Color.FromArgb(59, 97, 156);
        internal static readonly Color nButton_StateChanged_Border = System.Drawing.Color.FromArgb(0, 0, 128);
        /// <summary>
        /// The hover, checked and mouse-down groups each have Begin, Mid and End stops but are
        /// declared in different orders. Order of declaration does not matter for these fields,
        /// since none of them refers to another.
        /// </summary>
        internal static readonly Color nButtonHover_GradEnd = System.Drawing.Color.FromArgb(255, 208, 145);
        internal static readonly Color nButtonHover_GradMid = System.Drawing.Color.FromArgb(255, 225, 172);
        internal static readonly Color nButtonHover_GradBegin = System.Drawing.Color.FromArgb(255, 244, 204);
        /// <summary>
        /// The checked Mid stop (255, 195, 196) has more blue than either end (140 and 85), so this
        /// gradient does not move steadily between its Begin and End values.
        /// </summary>
        internal static readonly Color nButtonChecked_GradBegin = System.Drawing.Color.FromArgb(255, 213, 140);
        internal static readonly Color nButtonChecked_GradMid = System.Drawing.Color.FromArgb(255, 195, 196);
        internal static readonly Color nButtonChecked_GradEnd = System.Drawing.Color.FromArgb(255, 173, 85);
        internal static readonly Color nButtonMouseDown_GradBegin = System.Drawing.Color.FromArgb(254, 145, 78);
        internal static readonly Color nButtonMouseDown_GradMid = System.Drawing.Color.FromArgb(255, 177, 109);
        internal static readonly Color nButtonMouseDown_GradEnd = System.Drawing.Color.FromArgb(255, 211, 142);
        internal static readonly Color nDarkerGrad_Begin = System.Drawing.Color.FromArgb(117, 166, 241);
        internal static readonly Color nDarkerGrad_End = System.Drawing.Color.FromArgb(0, 53, 145);
        internal static readonly Color nMenuBorder = System.Drawing.Color.FromArgb(0, 45, 150);
        internal static readonly Color nMenuItemSelected = System.Drawing.Color.FromArgb(255, 238, 194);
        internal static readonly Color nSeparatorLight = System.Drawing.Color.FromArgb(241, 249, 255);
        internal static readonly Color nSeparatorDark = System.Drawing.Color.FromArgb(106, 140, 203);
        internal static readonly Color nGroupBoxCaption = System.Drawing.Color.FromArgb(0, 70, 213);
        internal static readonly Color nGroupBoxBorder = System.Drawing.Color.FromArgb(208, 208, 191);
        internal static readonly Color nCheckBoxBorder = System.Drawing.Color.FromArgb(28, 81, 128);
        internal static readonly Color nCheckBoxTick = System.Drawing.Color.FromArgb(33, 161, 33);
        /// <summary>
        /// The command-button and check-box colours below are the ones the public properties
        /// return. The hover, focus, normal and pushed states each have their own Begin/End pair.
        /// </summary>
        internal static readonly Color nCmdButton_Highlight_Begin = System.Drawing.Color.FromArgb(255, 240, 207);
        internal static readonly Color nCmdButton_Highlight_End = System.Drawing.Color.FromArgb(229, 151, 0);
        internal static readonly Color nCmdButton_Focus_Begin = System.Drawing.Color.FromArgb(206, 231, 255);
        internal static readonly Color nCmdButton_Focus_End = System.Drawing.Color.FromArgb(105, 130, 238);
        internal static readonly Color nCmdButton_Normal_Grad_Begin = System.Drawing.Color.FromArgb(254, 254, 254);
        internal static readonly Color nCmdButton_Normal_Grad_End = System.Drawing.Color.FromArgb(213, 207, 195);
        internal static readonly Color nCmdButton_Normal_Inner_Rectangle = System.Drawing.Color.FromArgb(243, 243, 239);
        internal static readonly Color nCmdButton_Pushed_Grad_Begin = System.Drawing.Color.FromArgb(209, 204, 193);
        internal static readonly Color nCmdButton_Pushed_Grad_End = System.Drawing.Color.FromArgb(242, 241, 238);
        internal static readonly Color nCmdButton_Border_Normal = System.Drawing.Color.FromArgb(0, 60, 116);
        /// <summary>
        /// Two form face colours are kept. The Form property returns this one, not nFormFace, so
        /// changing nFormFace alone does not change what Form reports.
        /// </summary>
        internal static readonly Color nFormFace_TrueXPBlue = System.Drawing.Color.FromArgb(236, 233, 216);
        internal static readonly Color nFormFace = System.Drawing.Color.FromArgb(238, 234, 219);
        internal static readonly Color nWindowColour = System.Drawing.Color.FromArgb(244, 243, 238);
        internal static readonly Color nCheckBoxPush_Grad_Begin = System.Drawing.Color.FromArgb(176, 176, 167);
        internal static readonly Color nCheckBoxPush_Grad_End = System.Drawing.Color.FromArgb(241, 239, 223);
        internal static readonly Color nCheckBoxHighlight_Grad_Begin = System.Drawing.Color.FromArgb(255, 240, 207);
        internal static readonly Color nCheckBoxHighlight_Grad_End = System.Drawing.Color.FromArgb(248, 179, 48);
        internal static readonly Color nCheckBoxNormal_Grad_Begin = System.Drawing.Color.FromArgb(220, 220, 215);
        internal static readonly Color nCheckBoxNormal_Grad_End = System.Drawing.Color.FromArgb(255, 255, 255);
        internal static readonly Color nCheckBoxSquareTick_Idle = System.Drawing.Color.FromArgb(115, 193, 114);
        /// <summary>
        /// Static field initializers run in the order they are written, so this copy works only
        /// while nCheckBoxTick is declared above it. If it were moved below, this field would get
        /// the default Color, which is Color.Empty, instead of the green tick.
        /// </summary>
        internal static readonly Color nCheckBoxSquareTick_Selected = nCheckBoxTick;
        internal static readonly Color nCheckBoxUnchecked = System.Drawing.Color.FromArgb(231, 231, 227);
        internal static readonly Color nCheckBoxText_Disabled = System.Drawing.Color.FromArgb(172, 168, 153);
        internal static readonly Color nControlBorder = System.Drawing.Color.FromArgb(127, 157, 185);
        internal static readonly Color nControlBorder_Disabled = System.Drawing.Color.FromArgb(201, 199, 186);
        internal static readonly Color nControl_Fill_Disabled = System.Drawing.Color.FromArgb(245, 244, 234);
        internal static readonly Color nControlText = System.Drawing.Color.FromArgb(0, 0, 0);
        internal static readonly Color nControlText_Disabled = System.Drawing.Color.FromArgb(161, 161, 146);
        internal static readonly Color nXPSystemMenuHover = System.Drawing.Color.FromArgb(49, 106, 197);
        internal static readonly Color nXPSystemMenuBorder = System.Drawing.Color.FromArgb(172, 168, 153);
        /// <summary>
        /// This is the only colour with alpha below 255. It keeps Gray's red, green and blue and
        /// sets alpha to 128, so it shows about half of what lies behind it when drawn.
        /// </summary>
        internal static readonly Color nCtlDisabled = Color.FromArgb(128, Color.Gray);
        internal static readonly Color nToolTipBG = Color.FromArgb(255, 232, 166);
        internal static readonly Color nToolTipText = Color.FromArgb(0, 0, 0);
        internal static readonly Color nSplitterFill = System.Drawing.Color.FromArgb(196, 218, 250);
        internal static readonly Color nSplitterBorder = Color.FromArgb(0, 45, 150);

        /// <summary>
        /// The constructor is internal, so code outside this assembly can neither create a Palette
        /// nor call this constructor from a derived class. It sets nothing, because every value
        /// comes from the shared static fields.
        /// </summary>
        internal Palette()
        {
        }

        //
        // public properties
        // 
        public virtual Color GroupBox_Caption { get { return nGroupBoxCaption; } }
        /// <summary>
        /// Each property returns a Color struct taken from a static read-only field. Callers get
        /// their own copy and cannot change the shared field through it.
        /// </summary>
        public virtual Color GroupBox_Border { get { return nGroupBoxBorder; } }
        public virtual Color Checkbox_Border { get { return nCheckBoxBorder; } }
        public virtual Color Checkbox_Tick { get { return nCheckBoxTick; } }
        public virtual Color Checkbox_Text_Disabled { get { return nCheckBoxText_Disabled; } }
        /// <summary>
        /// The Button hover and focus properties read the nCmdButton Highlight and Focus fields,
        /// and the Button names do not match the field names, so search by field when changing a
        /// colour.
        /// </summary>
        public virtual Color Button_Hover_Gradient_Begin { get { return nCmdButton_Highlight_Begin; } }
        public virtual Color Button_Hover_Gradient_End { get { return nCmdButton_Highlight_End; } }
        public virtual Color Button_Focus_Gradient_Begin { get { return nCmdButton_Focus_Begin; } }
        public virtual Color Button_Focus_Gradient_End { get { return nCmdButton_Focus_End; } }
        public virtual Color Button_Pushed_Gradient_Begin { get { return nCmdButton_Pushed_Grad_Begin; } }
        public virtual Color Button_Normal_Inner_Rectangle { get { return nCmdButton_Normal_Inner_Rectangle; } }
        public virtual Color Button_Pushed_Gradient_End { get { return nCmdButton_Pushed_Grad_End; } }
        public virtual Color Button_Normal_Gradient_Begin { get { return nCmdButton_Normal_Grad_Begin; } }
        public virtual Color Button_Normal_Gradient_End { get { return nCmdButton_Normal_Grad_End; } }
        /// <summary>
        /// Returns nFormFace_TrueXPBlue, (236, 233, 216), not the nearby nFormFace, (238, 234,
        /// 219).
        /// </summary>
        public virtual Color Form { get { return nFormFace_TrueXPBlue; } }
        public virtual Color Window { get { return nWindowColour; } }
        public virtual Color Checkbox_Pushed_Gradient_Begin { get { return nCheckBoxPush_Grad_Begin; } }
        public virtual Color Checkbox_Pushed_Gradient_End { get { return nCheckBoxPush_Grad_End; } }
        /// <summary>
        /// Checkbox hover reads the nCheckBoxHighlight fields, whose Begin value (255, 240, 207)
        /// equals the command-button highlight Begin.
        /// </summary>
        public virtual Color Checkbox_Hover_Gradient_Begin { get { return nCheckBoxHighlight_Grad_Begin; } }
        public virtual Color Checkbox_Hover_Gradient_End { get { return nCheckBoxHighlight_Grad_End; } }
        public virtual Color Checkbox_Normal_Gradient_Begin { get { return nCheckBoxNormal_Grad_Begin; } }
        public virtual Color Checkbox_Normal_Gradient_End { get { return nCheckBoxNormal_Grad_End; } }
        /// <summary>
        /// The indeterminate tick uses the lighter green (115, 193, 114) when idle.
        /// </summary>
        public virtual Color Checkbox_Tick_Indeterminate_Normal { get { return nCheckBoxSquareTick_Idle; } }
        /// <summary>
        /// On hover it resolves through nCheckBoxSquareTick_Selected to nCheckBoxTick, (33, 161,
        /// 33), so unless a subclass overrides one of them it always equals Checkbox_Tick.
        /// </summary>
        public virtual Color Checkbox_Tick_Indeterminate_Hover { get { return nCheckBoxSquareTick_Selected; } }
        public virtual Color Checkbox_Unticked { get { return nCheckBoxUnchecked; } }
        public virtual Color Control_Border { get { return nControlBorder; } }
        public virtual Color Control_Border_Disabled { get { return nControlBorder_Disabled; } }
        public virtual Color Button_Border { get { return nCmdButton_Border_Normal; } }
        public virtual Color Control_Fill_Disabled { get { return nControl_Fill_Disabled; } }
        /// <summary>
        /// Unlike Control_Fill_Disabled, which is opaque, this colour is half-transparent gray, so
        /// what it looks like depends on what is drawn under it.
        /// </summary>
        public virtual Color Control_Disabled { get { return nCtlDisabled; } }
        public virtual Color Control_Text { get { return nControlText; } }
        public virtual Color Control_Text_Disabled { get { return nControlText_Disabled; } }
        public virtual Color Tooltip_Background { get { return nToolTipBG; } }
        public virtual Color Tooltip_Text { get { return nToolTipText; } }
        public virtual Color Splitter_Fill { get { return nSplitterFill; } }
        /// <summary>
        /// The splitter border (0, 45, 150) has the same value as nMenuBorder, but it is a separate
        /// field, so changing one does not change the other.
        /// </summary>
        public virtual Color Splitter_Border { get { return nSplitterBorder; } }
    }
}
