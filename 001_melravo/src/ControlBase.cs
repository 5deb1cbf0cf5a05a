/*
 * Abstract container base that turns on double-buffered user painting and gives each control its
 * own tooltip, which Dispose releases. BackColor is held in clBack, which starts from the
 * palette's Form colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices.ComTypes;

namespace melravo
{
	[System.Diagnostics.DebuggerStepThrough()]
	public abstract class ControlBase : ContainerControl
	{
		protected Color clBack = PaletteManager.Current.Form;
		protected MyToolTip tooltip;
		public ControlBase()
		{
			SetStyle(ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			SetStyle(ControlStyles.UserPaint,true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			tooltip = new MyToolTip();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				tooltip.Dispose();
			base.Dispose(disposing);
		}
		public string Hint
		{
			get
			{
				return tooltip.GetToolTip(this);
			}
			set
			{
				// A null hint is ignored and leaves any existing tip in place.
				if (value != null)
					tooltip.SetToolTip(this,value);
			}
		}
		
		/// <summary>
		/// Stores the colour without calling the base property or invalidating.
		/// </summary>
		public override Color BackColor
		{
			
			get
			{
				return clBack;
			}
			set
			{
				if (clBack != value)
				{
					clBack = value;
				}
			}
		}
		public virtual Rectangle DrawingBounds
		{
			get
			{
				// One pixel smaller in each dimension, so that a Graphics.DrawRectangle outline
				// stays inside the control; for example, 100 by 30 gives (0,0,99,29).
				return new Rectangle(0,0,this.Width - 1,this.Height - 1);
			}
		}
		public virtual Rectangle VirtualBounds
		{
			get
			{
				return new Rectangle(this.Left,this.Top,this.Width - 1,this.Height - 1);
			}
		}
		public void BoundsInfo()
		{
			MBox.InfoBox(String.Format("Left:{0} Top:{1} Width:{2} Height:{3} BoundsX:{4} BoundsY:{5}",
			                           this.Left,
			                           this.Top,
			                           this.Width,
			                           this.Height,
			                           this.Bounds.X,
			                           this.Bounds.Y
			                          ));
		}
	}
}
