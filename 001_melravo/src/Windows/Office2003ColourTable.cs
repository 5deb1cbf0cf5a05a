/*
 * A ProfessionalColorTable, the type ToolStripProfessionalRenderer reads its colours from, with
 * many colours overridden as fixed RGB values. Several getters return another property instead of
 * a literal, so changing one source colour also changes the properties built on it. Colours that
 * are not overridden keep the base table's values.
 */
using System.Drawing;
using System.Windows.Forms;

namespace melravo.Windows
{
	/*
	 * This is an implementation of a 'Color Table'.
	 * Implemented: 'Renderer' concept, Microsoft's equivalent: 'ProfessionalToolStripRenderer'.
	 */

	internal sealed class Office2003ColourTable : ProfessionalColorTable
	{
		/// <summary>
		/// The highlight colour for a selected button. ButtonCheckedHighlight below returns this
		/// property as well.
		/// </summary>
		public override Color ButtonSelectedHighlight
		{
			get
			{
				return Color.FromArgb(196, 208, 229);
			}
		}

		/// <summary>
		/// The source colour for ButtonPressedBorder and ButtonSelectedBorder below. MenuItemBorder
		/// repeats the same value as its own literal, so it does not follow changes made here.
		/// </summary>
		public override Color ButtonSelectedHighlightBorder
		{
			get
			{
				return Color.FromArgb(0, 0, 128);
			}
		}

		public override Color ButtonPressedHighlight
		{
			get
			{
				return Color.FromArgb(152, 173, 210);
			}
		}

		/// <summary>
		/// ButtonCheckedHighlightBorder returns this value, so checked and pressed highlights share
		/// one border colour.
		/// </summary>
		public override Color ButtonPressedHighlightBorder
		{
			get
			{
				return Color.FromArgb(51, 94, 168);
			}
		}

		/// <summary>
		/// Reads ButtonSelectedHighlight, so a checked button's highlight matches a selected one.
		/// </summary>
		public override Color ButtonCheckedHighlight
		{
			get
			{
				return ButtonSelectedHighlight;
			}
		}

		public override Color ButtonCheckedHighlightBorder
		{
			get
			{
				return ButtonPressedHighlightBorder;
			}
		}

		/// <summary>
		/// Reads ButtonSelectedHighlightBorder, so pressed and selected borders always match it.
		/// </summary>
		public override Color ButtonPressedBorder
		{
			get
			{
				return ButtonSelectedHighlightBorder;
			}
		}

		public override Color ButtonSelectedBorder
		{
			get
			{
				return ButtonSelectedHighlightBorder;
			}
		}

		/// <summary>
		/// Also used as ButtonPressedGradientEnd, so the pressed gradient ends on the checked
		/// gradient's first colour.
		/// </summary>
		public override Color ButtonCheckedGradientBegin
		{
			get
			{
				return Color.FromArgb(255, 223, 154);
			}
		}

		public override Color ButtonCheckedGradientMiddle
		{
			get
			{
				return Color.FromArgb(255, 195, 116);
			}
		}

		public override Color ButtonCheckedGradientEnd
		{
			get
			{
				return Color.FromArgb(255, 166, 76);
			}
		}

		/// <summary>
		/// MenuItemSelectedGradientBegin and MenuItemSelectedGradientEnd use the same literals as
		/// this begin and ButtonSelectedGradientEnd, but they are separate values and do not follow
		/// changes made here.
		/// </summary>
		public override Color ButtonSelectedGradientBegin
		{
			get
			{
				return Color.FromArgb(255, 255, 222);
			}
		}

		public override Color ButtonSelectedGradientMiddle
		{
			get
			{
				return Color.FromArgb(255, 225, 172);
			}
		}

		public override Color ButtonSelectedGradientEnd
		{
			get
			{
				return Color.FromArgb(255, 203, 136);
			}
		}

		/// <summary>
		/// CheckSelectedBackground and CheckPressedBackground repeat this same literal, each
		/// independently.
		/// </summary>
		public override Color ButtonPressedGradientBegin
		{
			get
			{
				return Color.FromArgb(254, 128, 62);
			}
		}

		public override Color ButtonPressedGradientMiddle
		{
			get
			{
				return Color.FromArgb(255, 177, 109);
			}
		}

		/// <summary>
		/// Reads ButtonCheckedGradientBegin instead of holding its own colour.
		/// </summary>
		public override Color ButtonPressedGradientEnd
		{
			get
			{
				return ButtonCheckedGradientBegin;
			}
		}

		public override Color CheckBackground
		{
			get
			{
				return Color.FromArgb(255, 192, 111);
			}
		}

		public override Color CheckSelectedBackground
		{
			get
			{
				return Color.FromArgb(254, 128, 62);
			}
		}

		public override Color CheckPressedBackground
		{
			get
			{
				return Color.FromArgb(254, 128, 62);
			}
		}

		public override Color GripDark
		{
			get
			{
				return Color.FromArgb(39, 65, 118);
			}
		}

		public override Color GripLight
		{
			get
			{
				return Color.FromArgb(255, 255, 255);
			}
		}

		/// <summary>
		/// ToolStripGradient uses the same three literals, and MenuItemPressedGradient repeats this
		/// begin and end. Each copy is independent.
		/// </summary>
		public override Color ImageMarginGradientBegin
		{
			get
			{
				return Color.FromArgb(227, 239, 255);
			}
		}

		public override Color ImageMarginGradientMiddle
		{
			get
			{
				return Color.FromArgb(203, 225, 252);
			}
		}

		public override Color ImageMarginGradientEnd
		{
			get
			{
				return Color.FromArgb(123, 164, 224);
			}
		}

		public override Color ImageMarginRevealedGradientBegin
		{
			get
			{
				return Color.FromArgb(203, 221, 246);
			}
		}

		public override Color ImageMarginRevealedGradientMiddle
		{
			get
			{
				return Color.FromArgb(161, 197, 249);
			}
		}

		public override Color ImageMarginRevealedGradientEnd
		{
			get
			{
				return Color.FromArgb(114, 155, 215);
			}
		}

		/// <summary>
		/// The MenuStrip, RaftingContainer, StatusStrip, ToolStripContentPanel and ToolStripPanel
		/// gradients all repeat this begin and end pair as separate literals, so changing one
		/// strip's colours needs every copy edited.
		/// </summary>
		public override Color MenuStripGradientBegin
		{
			get
			{
				return Color.FromArgb(158, 190, 245);
			}
		}

		public override Color MenuStripGradientEnd
		{
			get
			{
				return Color.FromArgb(196, 218, 250);
			}
		}

		public override Color MenuItemSelected
		{
			get
			{
				return Color.FromArgb(255, 238, 194);
			}
		}

		public override Color MenuItemBorder
		{
			get
			{
				return Color.FromArgb(0, 0, 128);
			}
		}

		public override Color MenuBorder
		{
			get
			{
				return Color.FromArgb(0, 45, 150);
			}
		}

		public override Color MenuItemSelectedGradientBegin
		{
			get
			{
				return Color.FromArgb(255, 255, 222);
			}
		}

		public override Color MenuItemSelectedGradientEnd
		{
			get
			{
				return Color.FromArgb(255, 203, 136);
			}
		}

		/// <summary>
		/// Shares its begin and end with the image margin gradient, but its middle is the colour of
		/// ImageMarginRevealedGradientMiddle.
		/// </summary>
		public override Color MenuItemPressedGradientBegin
		{
			get
			{
				return Color.FromArgb(227, 239, 255);
			}
		}

		public override Color MenuItemPressedGradientMiddle
		{
			get
			{
				return Color.FromArgb(161, 197, 249);
			}
		}

		public override Color MenuItemPressedGradientEnd
		{
			get
			{
				return Color.FromArgb(123, 164, 224);
			}
		}

		public override Color RaftingContainerGradientBegin
		{
			get
			{
				return Color.FromArgb(158, 190, 245);
			}
		}

		public override Color RaftingContainerGradientEnd
		{
			get
			{
				return Color.FromArgb(196, 218, 250);
			}
		}

		public override Color SeparatorDark
		{
			get
			{
				return Color.FromArgb(106, 140, 203);
			}
		}

		public override Color SeparatorLight
		{
			get
			{
				return Color.FromArgb(241, 249, 255);
			}
		}

		public override Color StatusStripGradientBegin
		{
			get
			{
				return Color.FromArgb(158, 190, 245);
			}
		}

		public override Color StatusStripGradientEnd
		{
			get
			{
				return Color.FromArgb(196, 218, 250);
			}
		}

		public override Color ToolStripBorder
		{
			get
			{
				return Color.FromArgb(59, 97, 156);
			}
		}

		/// <summary>
		/// A single flat colour for drop-down backgrounds; this table overrides no gradient for
		/// them.
		/// </summary>
		public override Color ToolStripDropDownBackground
		{
			get
			{
				return Color.FromArgb(246, 246, 246);
			}
		}

		public override Color ToolStripGradientBegin
		{
			get
			{
				return Color.FromArgb(227, 239, 255);
			}
		}

		public override Color ToolStripGradientMiddle
		{
			get
			{
				return Color.FromArgb(203, 225, 252);
			}
		}

		public override Color ToolStripGradientEnd
		{
			get
			{
				return Color.FromArgb(123, 164, 224);
			}
		}

		public override Color ToolStripContentPanelGradientBegin
		{
			get
			{
				return Color.FromArgb(158, 190, 245);
			}
		}

		public override Color ToolStripContentPanelGradientEnd
		{
			get
			{
				return Color.FromArgb(196, 218, 250);
			}
		}

		public override Color ToolStripPanelGradientBegin
		{
			get
			{
				return Color.FromArgb(158, 190, 245);
			}
		}

		public override Color ToolStripPanelGradientEnd
		{
			get
			{
				return Color.FromArgb(196, 218, 250);
			}
		}

		/// <summary>
		/// The overflow button has its own three-step gradient; no other property here reads these
		/// values.
		/// </summary>
		public override Color OverflowButtonGradientBegin
		{
			get
			{
				return Color.FromArgb(127, 177, 250);
			}
		}

		public override Color OverflowButtonGradientMiddle
		{
			get
			{
				return Color.FromArgb(82, 127, 208);
			}
		}

		public override Color OverflowButtonGradientEnd
		{
			get
			{
				return Color.FromArgb(0, 53, 145);
			}
		}
	}
}
