/*
 * Sets up a CPanel as a group box: the constructor fixes a curved border, a solid colour, a 95 by
 * 43 size and a default caption, and CurvedBorder shows in the designer and repaints when set.
 */
using System.ComponentModel;

namespace melravo
{
    public class CXPGroupBox : CPanel
    {
        public CXPGroupBox() : base()
        {

            CurvedBorder = true; 
            base.Size = new System.Drawing.Size(95, 43);
            base.GMode_SolidColour = true;
            base.Style = CPanel.PanelStyle.GroupBox;
            base.TextCaption = "GroupBox";
        }
        [Browsable(true)]
        public override bool CurvedBorder
        {

            get
            {
                return (base._CurvedBorder);
            }
            set
            {
                base._CurvedBorder = value;
                base.Invalidate();
            }
        }
    }
}
