/*
 * Check box with only checked and unchecked states that draws a cross for the checked state.
 * Indeterminate is stored as Checked. The cross uses the disabled pen when the box is disabled,
 * red under the mouse, and salmon otherwise.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo
{
    public sealed class crossbox : CCheckBox
    {

        static Pen penCross = new Pen(Color.Red);
        static Pen penCrossInactive = new Pen(Color.Salmon);

        public override CState CheckState
        {
            get
            {
                return base.CheckState;
            }
            set
            {
                // Indeterminate is turned into Checked before the comparison, so setting
                // Indeterminate on a box that is already checked returns without reaching the base
                // setter.
                if (value == CState.Indeterminate) value = CState.Checked;
                if (value == base.CheckState) return;
                base.CheckState = value;
            }
        }

        public override bool ThreeStates
        {
            get
            {
                return false;
            }
        }

        protected override void OnDrawChecked(Graphics g, CState state)
        {
            if (Checked) { 
                if (!Enabled)
                {
                    GDI.DrawCheckBoxCross(g, _rectImage.X, _rectImage.Y, CCheckBox.penDisabled);
                    return;
                }

                switch (_MouseState)
                {
                    // Only MouseOver gets the bright pen; every other mouse state falls to
                    // default.
                    case MouseStates.MouseOver:
                        GDI.DrawCheckBoxCross(g, _rectImage.X, _rectImage.Y, penCross);
                        break;
                    default:
                        GDI.DrawCheckBoxCross(g, _rectImage.X, _rectImage.Y, penCrossInactive);
                        break;
                }
            }
        }
    }
    
}
