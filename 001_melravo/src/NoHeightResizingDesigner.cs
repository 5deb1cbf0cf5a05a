using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace melravo
{
	/// <summary>
	/// Lets the designer move a control and drag its left and right edges, but offers no top or
	/// bottom sizing handles.
	/// </summary>
	public class NoHeightResizingDesigner : ParentControlDesigner
	{
		public override SelectionRules SelectionRules
		{
			get
			{
				return SelectionRules.Moveable | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
			}
		}
	}
}
