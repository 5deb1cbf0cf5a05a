/*
 * A button with a narrow split strip that holds an arrow. A left click in the main area raises
 * Click. A click in the strip first raises OnSplitClick, whose handler can set ShowMenu to false
 * to get a plain Click instead of the menu. Changing the arrow alignment or the text centring
 * rebuilds the rectangles and brushes and repaints; OnPaint then draws the divider line and the
 * arrow from those rectangles.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace melravo
{
	public enum ArrowAlignment
	{
		Left,
		Right,
	}

	public delegate void PreSplitClick(object sender, SplitClick e);

	// Script 2.x Split button
	// This is a lot more advanced and less buggy than the 1.0 SplitButton

	public class SplitClick : EventArgs
	{
		/// <summary>
		/// Stored inverted in bHandled, so a fresh SplitClick reports ShowMenu as true.
		/// </summary>
		public bool ShowMenu
		{
			get
			{
				return !bHandled;
			}
			set
			{
				bHandled = !value;
			}
		}

		public SplitClick()
		{
		}

		private bool bHandled; // inited to false by compiler
	}

	[DefaultEvent("Click")]
	public sealed class SplitButton : Button
	{
		/// <summary>
		/// The split strip is 10 pixels wide and is also taken from the text rectangle's width.
		/// </summary>
		private const int nSplitWidth = 10;

		public SplitButton()
		{
			Width    = 85;
			
			bText_CentreControl = false;

			arrowAlign = ArrowAlignment.Right;
			arrowDir = ArrowDirection.Down;

			// Rectangles are built before brushes here and in every setter that rebuilds them.
			CreateRectangles();
			CreateBrushes();
		}

		public event PreSplitClick OnSplitClick;

		public CContextMenu Menu
		{
			get
			{
				return hMenu;
			}
			set
			{
				hMenu = value;
			}
		}

		public bool RightArrow
		{
			get
			{
				return arrowDir == ArrowDirection.Right;
			}
			// False means Down. The control repaints only when the direction actually changes.
			set
			{
				if (value)
				{
					if (arrowDir != ArrowDirection.Right)
					{
						arrowDir = ArrowDirection.Right;
						Invalidate();
					}
				}
				else
				{
					if (arrowDir != ArrowDirection.Down)
					{
						arrowDir = ArrowDirection.Down;
						Invalidate();
					}
				}
			}
		}

		public ArrowAlignment ArrowAlign
		{
			get
			{
				return arrowAlign;
			}
			set
			{
				arrowAlign = value;
				CreateRectangles();
				CreateBrushes();
				Invalidate();
			}
		}

		/// <summary>
		/// Example: right-aligned with rectInner.Right 80 gives nSplitX 70 and a strip from x 70,
		/// 10 wide. Left-aligned with rectInner.Left 2 gives nSplitX 12, the strip at x 0, and text
		/// moved right by 10. When the text is not centred on the control, it also loses 10 pixels
		/// of width.
		/// </summary>
		protected override void CreateRectangles()
		{
			base.CreateRectangles();

			// And finally the splitter region...

			if (arrowAlign == ArrowAlignment.Right)
			{
				nSplitX = rectInner.Right - nSplitWidth;
				rectSplit = new Rectangle(nSplitX, rectBounds.Y, nSplitWidth, rectBounds.Height);
			}
			else if (arrowAlign == ArrowAlignment.Left)
			{
				nSplitX = rectInner.Left + nSplitWidth;
				if (!bText_CentreControl)
					rectText.X += nSplitWidth;
				rectSplit = new Rectangle(0, rectBounds.Y, nSplitWidth, rectBounds.Height);
			}

			if (!bText_CentreControl)
				rectText.Width -= nSplitWidth;
		}

		/// <summary>
		/// Throws when no menu is set and does nothing when it has no items. A right arrow opens
		/// the menu beside the button (at x = Width, or at minus the menu width when the arrow is
		/// left-aligned); a down arrow opens it below (y = Height).
		/// </summary>
		public void ShowMenu()
		{
			if (hMenu == null)
				throw new NullReferenceException("Menu is null.");

			if (hMenu.Items.Count < 1)
			{
				return; // don't display menu
			}
			else if (arrowAlign == ArrowAlignment.Right)
			{
				if (RightArrow)
				{
					hMenu.Show(this, Width, 0);
					return;
				}
				else
				{
					hMenu.Show(this, 0, Height);
					return;
				}
			}
			else
			{
				if (RightArrow)
				{
					hMenu.Show(this, -hMenu.Width, 0);
					return;
				}
				else
				{
					hMenu.Show(this, 0, Height);
					return;
				}
			}
		}

		/// <summary>
		/// With the default right alignment, the click area is x from rectBounds.X up to but not
		/// including nSplitX. For example, with nSplitX 70, x 69 clicks and x 70 is in the split.
		/// With left alignment, the click area is x above nSplitX up to rectBounds.Right. In both
		/// cases y must lie in [rectBounds.Y, rectBounds.Height).
		/// </summary>
		private bool IsClickArea(int x, int y)
		{
			switch (arrowAlign)
			{
				// X = X position of mouse
				// Y = Y position of mosue (duh)
				// nSplitX = X where split region overlaps text

				case ArrowAlignment.Left:

					if (x > nSplitX)
						if (x <= rectBounds.Right)
							if (rectBounds.Y <= y && y < rectBounds.Height)
								return true;

					return false;

				default:

					if (x < nSplitX)
						if (x >= rectBounds.X)
							if (rectBounds.Y <= y && y < rectBounds.Height)
								return true;
					return false;
			}
		}

		/// <summary>
		/// Every point outside the click area counts as split area, including points outside its y
		/// range.
		/// </summary>
		private bool IsSplitArea(int x, int y)
		{
			return !IsClickArea(x, y);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Only the left button is handled; other buttons do nothing here.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if (IsClickArea(e.X, e.Y))
				{
					PerformClick();
				}
				else if (IsSplitArea(e.X, e.Y))
				{
					// do split log
					SplitClick sc = new SplitClick();

					if (OnSplitClick != null)
						OnSplitClick(this, sc);

					if (sc.ShowMenu)
						ShowMenu();
					else
						PerformClick();
				}
			}
		}

		/// <summary>
		/// An empty sealed override, so the base click path never raises Click; only PerformClick
		/// does, by calling base.OnClick directly.
		/// </summary>
		[Obsolete("NOTE: MouseClick event is never fired by this control. Use Click event instead")]
		sealed protected override void OnClick(EventArgs e)
		{
		}

		public override void PerformClick()
		{
			base.OnClick(EventArgs.Empty);
		}

		/// <summary>
		/// Returns a fixed 20 by 23; nothing set through this property changes it.
		/// </summary>
		public override Size MinimumSize
		{
			get
			{
				return new Size(20, 23);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Color c1 = Enabled ? Palette.nXPSystemMenuBorder : PaletteManager.Current.GroupBox_Border;

			Pen p = new Pen(c1);

			SolidBrush arrow_brush = new SolidBrush(Enabled ? PaletteManager.Current.Control_Text : PaletteManager.Current.Control_Text_Disabled);

			// The divider is inset 4 pixels at top and bottom. For example, a strip 23 high draws
			// the line from y 4 to y 19.
			int nSplitSectionHeight = rectSplit.Height - 8;
			int y = 4 + rectSplit.Y;
			Graphics GFX = e.Graphics;
			GFX.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			GFX.DrawLine(p, nSplitX, y, nSplitX, y + nSplitSectionHeight);
			// A right arrow on a left-aligned strip is drawn pointing left, to match ShowMenu
			// opening the menu on that side.
			ArrowDirection direction = RightArrow && ArrowAlign == ArrowAlignment.Left ? ArrowDirection.Left : arrowDir;
			GDI.RenderArrowInternal(GFX, rectSplit, direction, arrow_brush);

			if (p != null)
				p.Dispose();

			if (arrow_brush != null)
				arrow_brush.Dispose();
		}

		/// <summary>
		/// The layout is rebuilt and repainted only when the value changes.
		/// </summary>
		public bool Text_CentreControl
		{
			get
			{
				return bText_CentreControl;
			}
			set
			{
				if (value != bText_CentreControl)
				{
					bText_CentreControl = value;
					CreateRectangles();
					CreateBrushes();
					Invalidate();
				}
			}
		}

		// internal
		CContextMenu hMenu;
		int nSplitX;
		ArrowAlignment arrowAlign;
		ArrowDirection arrowDir;
		Rectangle rectSplit;
		bool bText_CentreControl;
	}
}
