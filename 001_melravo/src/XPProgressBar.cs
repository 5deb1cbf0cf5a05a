/*
 * Draws a progress bar from bitmap pieces: a left cap, a tiled middle track, a tiled run of
 * progress chunks and a right cap. RecalcRegions lays out the rectangles from the control width,
 * at construction and on every resize, and OnPaint combines them with Percentage. Minimum, Maximum
 * and Value keep Minimum no greater than Value and Value no greater than Maximum, and each change
 * repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace melravo
{
	/// <summary>
	/// create a nice visual software progress bar.
	/// </summary>
	[Designer(typeof(NoHeightResizingDesigner))]
	public class XPProgressBar : ControlBase
	{
		protected Rectangle rectLeft,rectMiddle,rectRight,rectProgress;
		
		/// <summary>
		/// Each bitmap is a copy of its resource image, owned by this control and released in
		/// Dispose.
		/// </summary>
		protected Image imgLeft = new Bitmap(XPProgressBar_images.progressbar_left);
		protected Image imgMiddle = new Bitmap(XPProgressBar_images.progressbar_middle1);
		protected Image imgRight = new Bitmap(XPProgressBar_images.progressbar_right);
		
		protected Image imgProgress = new Bitmap(XPProgressBar_images.BLUE_PROGRESSCHUNK_BMP);
		
		/// <summary>
		/// The defaults give a range of 0 to 100 starting at 0.
		/// </summary>
		private int nMin,nMax = 100,nValue;
		
		/// <summary>
		/// Constructor - calculate the image (background) coordinates, that they dont require modification.
		/// </summary>
		public XPProgressBar() : base()
		{

			this.RecalcRegions();
		}
		public override Size MinimumSize
		{
			get
			{
				return new Size(10,23);
			}
		}
		public virtual double Percentage
		{
			get
			{
				// Gives the position of Value within the range; for example, Minimum 20, Maximum
				// 70 and Value 45 give 25 divided by 50, times 100, which is 50.
				return ( (this.nValue - this.nMin) / ((double)this.nMax - (double)this.nMin) ) * 100;
			}
		}
		public virtual int Minimum
		{
			get
			{
				return this.nMin;
			}
			set
			{
				if (value != this.nMin)
				{
					// A minimum above the maximum raises the maximum with it, and the value
					// follows into the range.
					if (value > this.nMax)
						this.nMax = value;
					this.nMin = value;
					if (this.nValue < this.nMin)
						this.nValue = this.nMin;
					this.Invalidate();
				}
			}
		}
		public virtual int Maximum
		{
			get
			{
				return this.nMax;
			}
			set
			{
				// A maximum below the minimum lowers the minimum with it, and the value
				// follows into the range.
				if (value != this.nMax)
				{
					if (value < this.nMin)
						this.nMin = value;
					this.nMax = value;
					if (this.nValue > this.nMax)
						this.nValue = this.nMax;
					this.Invalidate();
				}
			}
		}
		
		public virtual int Value
		{
			get
			{
				return this.nValue;
			}
			set
			{
				if (value != this.nValue)
				{				
					// An out-of-range value throws and leaves the stored value unchanged; an equal
					// value returns without repainting.
					if (value > this.nMax || value < this.nMin)
					{
						throw new Exception("Integer must be between Minimum and Maximum.");
					}
					else
					{
						this.nValue = value;
					}
					this.Invalidate();
				}
			}
		}
		
		////<summary>
		/// Increment the counter by an amount 
		///</summary>
		/// <param name="amount">
		/// A <see cref="System.Int32"/>
		/// </param>
		public virtual void Increment(int amount)
		{
			// Goes through Value, so an increment that goes past Maximum or Minimum throws instead
			// of clamping.
			this.Value += amount;
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The bitmaps are released before ControlBase disposes its tooltip.
				imgLeft.Dispose();
				imgMiddle.Dispose();
				imgRight.Dispose();
				imgProgress.Dispose();
			}
			base.Dispose(disposing);
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The layout depends on the width, so it is recomputed before the repaint.
			this.RecalcRegions();
			this.Invalidate();
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (Brush brushBG = new SolidBrush(this.BackColor))
			{
				g.FillRectangle(brushBG, this.ClientRectangle);
			}
			// In the designer the layout rectangles are outlined: the caps in red, the track in
			// blue and the progress area in green.
			if (this.DesignMode)
			{
				ControlPaint.DrawBorder(g,rectLeft,Color.Red,ButtonBorderStyle.Solid);
				ControlPaint.DrawBorder(g,rectRight,Color.Red,ButtonBorderStyle.Solid);
				ControlPaint.DrawBorder(g,rectMiddle,Color.Blue,ButtonBorderStyle.Solid);
				ControlPaint.DrawBorder(g,rectProgress,Color.Green,ButtonBorderStyle.Solid);
			}
			g.DrawImage(imgLeft,rectLeft);
			
			// The tile count is a ceiling division so that the track is fully covered; for
			// example, a 94 px track with 10 px tiles needs 9 full tiles plus one for the 4 px
			// left over, 10 in all.
			int max = rectMiddle.Width / imgMiddle.Width;
			if ((rectMiddle.Width % imgMiddle.Width)!= 0)
				max++;
			//draw middle background
			for (int i = 0; i < max; i++)
			{
				g.DrawImage(imgMiddle,
				            i*(imgMiddle.Width) + rectLeft.Width,
				            rectMiddle.Y);
			}
			//draw progress
			double per = (this.Percentage/100.0);
			// The progress width in pixels is truncated; for example, 50 percent of a 94 px track
			// is 47 px, and the chunk count is then rounded up in the same way as the track tiles.
			int temp = (int)(per*rectMiddle.Width);
			max = temp / imgProgress.Width;
			if ( ( temp % imgProgress.Width) != 0)
				max++;
			for (int i = 0; i < max ; i++)
			{
				g.DrawImage(imgProgress,
				            i*(imgProgress.Width) + rectLeft.Width,
				            this.rectProgress.Y);
			}
			
			//draw right hand border
			g.DrawImage(imgRight,rectRight);
		}
		
		/// <summary>
		/// Worked example for width 100: left cap (0,2,3,19), right cap (97,2,3,19), track
		/// (3,2,94,19), progress (3,6,94,13). The track width is (97 - 0) - 3.
		/// </summary>
		protected virtual void RecalcRegions()
		{
			try
			{
				rectLeft     = new Rectangle(
					0,
					2,
					3,
					19
					);
				
				rectRight    = new Rectangle(
					this.Bounds.Width - 3,
					2,
					3,
					19
					);
				rectMiddle   = new Rectangle(
					rectLeft.X + rectLeft.Width,
					2,
					(rectRight.X - rectLeft.X) - rectRight.Width,
					19
					);
				rectProgress = new Rectangle(
					rectMiddle.X,
					6,
					rectMiddle.Width,
					13
					);
			}
			catch (Exception)
			{
				// Rethrows with the control's Name so that the failing instance can be identified.
				throw new Exception("Unknown error occurred calculating rectangles for the progress bar called \""+this.Name+"\"");
			}
		}
		
	}
}
