/*
 * Draws and drives a small custom check box with a caption. Pens, solid brushes and the static
 * rectangles are shared by every instance and are built from PaletteManager.Current when the type
 * loads. Each instance keeps its own rectangles and gradient brushes, which PositionContent
 * rebuilds whenever the size or text alignment changes. Mouse handlers move _MouseState between
 * Normal, MouseOver and Pushed, and OnPaint draws background, border, inner fill, mark and caption
 * from that state and _CheckState. A click advances the state through Check, which raises
 * CheckStateChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace melravo
{
	[Designer(typeof(NoHeightResizingDesigner))]
	public class CCheckBox : Control
	{
		/// <summary>
		/// When false, Check cycles only between None and Checked; it is changed through
		/// ThreeStates.
		/// </summary>
		protected bool _ThreeStates;
		
		public enum MouseStates {Normal, MouseOver, Pushed}
		public enum TextAlign  {Left,Right}
		/// <summary>
		/// Checked and Indeterminate both read as true through Checked, BOOL and the explicit bool
		/// conversion.
		/// </summary>
		public enum CState     {None,Checked,Indeterminate}
		
		/// <summary>
		/// The caption that OnPaint draws. It is kept apart from Text, which is hidden from the
		/// designer and not drawn here.
		/// </summary>
		protected string pszText= "";
		protected MouseStates _MouseState;
		/// <summary>
		/// A new check box starts checked.
		/// </summary>
		protected CState _CheckState = CState.Checked;
		protected static Rectangle st_rectBorder;
		protected static Rectangle st_rectInner;
		protected static Rectangle st_rectImage;
		/// <summary>
		/// These are client coordinates set by PositionContent and read by every draw method, so
		/// they stay empty until the first resize.
		/// </summary>
		protected Rectangle _rectBorder;
		protected Rectangle _rectInner;
		protected Rectangle _rectImage;
		protected Rectangle _rectText;
		protected Rectangle bounds;
		
		/// <summary>
		/// Each of these brushes is fixed to the _rectInner it was built with, so PositionContent
		/// disposes and recreates them whenever that rectangle moves.
		/// </summary>
		protected LinearGradientBrush brushNormal;
		protected LinearGradientBrush brushPushed;
		protected LinearGradientBrush brushHover;
		
		protected TextAlign nTextAlign = TextAlign.Left;
		/// <summary>
		/// Flips the caption's horizontal alignment inside _rectText without moving the box.
		/// </summary>
		protected bool bReverseTextAlign = false;
		/// <summary>
		/// When false, OnClick does not call Check.
		/// </summary>
		protected bool bCheckOnClick = true;
		
		/// <summary>
		/// These are shared by all instances; InitialisePens and InitialiseBrushes dispose them and
		/// replace them.
		/// </summary>
		protected static Pen penBorder;
		protected static Brush brushFill;
		protected static Brush brushIndeterminate;
		protected static Brush brushIndeterminate_Inactive;
		protected static Pen penTick;
		protected static Pen penDisabled;
		protected static Pen penText;
		protected static Pen penTextDisabled;
		protected static Brush brushDisabled;
		protected static Brush brushDisabled_Fill;
		protected static Brush brushBG;
		
		private MyToolTip toolTip = new MyToolTip();
		public string Hint
		{
			get
			{
				return toolTip.GetToolTip(this);
			}
			set
			{
				toolTip.SetToolTip(this,value);
			}
		}
		
		//Aligning - textboxes
		public virtual TextAlign TextAlignment
		{
			get
			{
				return nTextAlign;
			}
			set
			{
				// PositionContent runs before Invalidate so that the next paint uses the moved
				// rectangles.
				if (nTextAlign != value)
				{
					nTextAlign = value;
					PositionContent();
					this.Invalidate();
				}
			}
		}
		
		public virtual bool TextInverseAlign
		{
			get
			{
				return bReverseTextAlign;
			}
			set
			{
				if (bReverseTextAlign != value)
				{
					bReverseTextAlign = value;
					// Only the text format flags change, so no repositioning is needed.
					this.Invalidate();
				}
			}
		}
		
		public virtual string TextCaption
		{
			get
			{
				return this.pszText;
			}
			set
			{
				if (this.pszText != value)
				{
					this.pszText = value;
					this.Invalidate();
				}
			}
		}
		
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override String Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				return;
				
			}
		}
		
		
		
		///<summary>
		///get required sizing and independent sizing
		///</summary>
		public CCheckBox()
		{
			this.Size = new Size(20,15);
			this.bounds = new Rectangle(0,0,Width,Height);
			// UserPaint, AllPaintingInWmPaint and double buffering send all drawing through
			// OnPaint into an off-screen buffer, which avoids flicker.
			SetStyle(
			ControlStyles.UserPaint,true);
			SetStyle(
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer,true);
			SetStyle(
				ControlStyles.FixedWidth |
				ControlStyles.FixedHeight,true);
			SetStyle(
				ControlStyles.SupportsTransparentBackColor,true);
		}
		
		/// <summary>
		/// Runs once before the type is first used, so the shared pens, brushes and rectangles
		/// exist before any instance paints.
		/// </summary>
		static CCheckBox()
		{
			InitialiseRectanglesPensBrushes();
		}
		
		private static void InitialiseRectangles()
		{

			st_rectBorder  = new Rectangle(1,1,12,12);
			st_rectInner   = new Rectangle(2,2,11,11);
			st_rectImage   = new Rectangle(4,4,7,7);			
		}
		
		/// <summary>
		/// Disposes the previous shared pens before creating new ones from the current palette, so
		/// calling it again recolours every instance at its next repaint. penText is fixed to black
		/// rather than taken from the palette.
		/// </summary>
		internal static void InitialisePens()
		{
			if (penBorder != null)
				penBorder.Dispose();
			if (penTick != null)
				penTick.Dispose();
			if (penDisabled != null)
				penDisabled.Dispose();
			if (penText != null)
				penText.Dispose();
			if (penTextDisabled != null)
				penTextDisabled.Dispose();
			
			penBorder        = new Pen(PaletteManager.Current.Button_Border);
			penTick          = new Pen(PaletteManager.Current.Checkbox_Tick);
			penDisabled      = new Pen(PaletteManager.Current.Control_Border_Disabled);
			penText          = new Pen(Color.FromArgb(0,0,0));
			penTextDisabled  = new Pen(PaletteManager.Current.Checkbox_Text_Disabled);
		}
		
		/// <summary>
		/// Like InitialisePens, this disposes the previous brushes before replacing them.
		/// </summary>
		internal static void InitialiseBrushes()
		{
			if (brushIndeterminate != null)
				brushIndeterminate.Dispose();
			if (brushIndeterminate_Inactive != null)
				brushIndeterminate_Inactive.Dispose();
			if (brushFill != null)
				brushFill.Dispose();
			if (brushDisabled != null)
				brushDisabled.Dispose();
			if (brushDisabled_Fill != null)
				brushDisabled_Fill.Dispose();
			if (brushBG != null)
				brushBG.Dispose();
			
			brushIndeterminate = new SolidBrush(PaletteManager.Current.Checkbox_Tick_Indeterminate_Hover);
			brushIndeterminate_Inactive = new SolidBrush(PaletteManager.Current.Checkbox_Tick_Indeterminate_Normal);
			brushFill          = new SolidBrush(PaletteManager.Current.Checkbox_Unticked);
			brushDisabled      = new SolidBrush(PaletteManager.Current.Control_Border_Disabled);
			brushDisabled_Fill = new SolidBrush(PaletteManager.Current.Control_Fill_Disabled);
			brushBG            = new SolidBrush(PaletteManager.Current.Form);
		}
		
		private static void InitialiseRectanglesPensBrushes()
		{
			InitialiseRectangles();
			InitialisePens();
			InitialiseBrushes();
		}
		
		/// <summary>
		/// each contorl has internal coords, need to do some fancy scaling,
		/// based on text alignment (left,right), then positioning correctly,
		/// 'positoning' refers to where on the control we want to draw our 
		/// graphics, eg checkbox box and - # - graphic.
		/// </summary>
		protected virtual void PositionContent()
		{
			// Worked example for Width 100 and Height 15. Left alignment puts the box at x 1 and
			// the text in (17,1,83,14). Right alignment puts the border at x 87, the inner area at
			// 88, the image at 90 and the text in (0,1,83,14).
			bounds = new Rectangle(0,0,Width,Height);
			switch (nTextAlign)
			{
				case TextAlign.Left:
					
					_rectBorder = new Rectangle(1,1,12,12);
					_rectInner  = new Rectangle(2,2,11,11);
					_rectImage  = new Rectangle(4,4,7,7);
					_rectText = new Rectangle(17,1,Width - 17,Height - 1);
					break;
				case TextAlign.Right:
					_rectBorder = new Rectangle(bounds.Width - 12 - 1,1,12,12);
					_rectInner  = new Rectangle(bounds.Width - 11 - 1,2,11,11);
					_rectImage  = new Rectangle(bounds.Width - 7 - 3,4,7,7);
					_rectText = new Rectangle(0,1,Width - 17,Height - 1);
					break;
			}

			//remove old brushes
			if (brushNormal != null)
				brushNormal.Dispose();
			if (brushHover != null)
				brushHover.Dispose();
			if (brushPushed != null)
				brushPushed.Dispose();
			// Colours are read from PaletteManager.Current here, so a palette change reaches these
			// brushes only at the next resize or alignment change.
			brushNormal  = new LinearGradientBrush(_rectInner,PaletteManager.Current.Checkbox_Normal_Gradient_Begin,PaletteManager.Current.Checkbox_Normal_Gradient_End,LinearGradientMode.ForwardDiagonal);
			brushHover   = new LinearGradientBrush(_rectInner,PaletteManager.Current.Checkbox_Hover_Gradient_Begin,PaletteManager.Current.Checkbox_Hover_Gradient_End,LinearGradientMode.ForwardDiagonal);
			brushPushed  = new LinearGradientBrush(_rectInner,PaletteManager.Current.Checkbox_Pushed_Gradient_Begin,PaletteManager.Current.Checkbox_Pushed_Gradient_End,LinearGradientMode.ForwardDiagonal);
			
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			PositionContent();
			this.Invalidate();
		}
		
		public override Size MaximumSize
		{
			get
			{
				return base.MaximumSize;
			}
			set
			{
				base.MaximumSize = value;
			}
		}
		
		public override Size MinimumSize
		{
			get
			{
				// Always reports 15 by 15, whatever value is assigned.
				return new Size(15,15);
			}
		}
		
		public bool BOOL(CState state)
		{
			
			return (state == CState.Checked || state == CState.Indeterminate);
		}
		
		/// <summary>
		/// Never yields Indeterminate.
		/// </summary>
		public CState CSTATE(bool BOOL)
		{
			
			if (BOOL == true)
				return CState.Checked;
			else
				return CState.None;
			
		}
		
		/// <summary>
		/// Stores any value, Indeterminate included, without consulting ThreeStates and without
		/// raising CheckStateChanged.
		/// </summary>
		public virtual CState CheckState
		{
			get
			{
				return _CheckState;
			}
			set
			{
				if (value == _CheckState)
					return;
				_CheckState = value;
				this.Invalidate();
			}
		}
		
		public bool Checked
		{
			get
			{
				if (_CheckState == CState.None)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			set
			{
				// The comparison goes through BOOL, so an Indeterminate box that is assigned true
				// stays Indeterminate, while assigning false moves it to None.
				if (BOOL(_CheckState) != value)
				{
					if (value == true) {_CheckState = CState.Checked;}
					else {_CheckState = CState.None;}
					this.Invalidate();
				}
			}
		}
		[Browsable(false)]
		public bool IsChecked
		{
			get
			{
				return Checked;
			}
		}
		
		public virtual bool ThreeStates
		{
			get
			{
				return _ThreeStates;
			}
			set
			{
				if (value == _ThreeStates)
					return;
				// Turning three-state mode off drops an Indeterminate box to None, since clicking
				// can no longer reach that state.
				if (!value && _CheckState == CState.Indeterminate)
					_CheckState = CState.None;
				_ThreeStates = value;
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			
			// Clears the whole control with the shared palette background before the layers are
			// drawn on top.
			g.FillRectangle(brushBG,bounds);
			
			// The order matters: border, then inner fill, then mark, so that the mark sits over
			// the fill.
			OnDrawBorder(g);
			OnDrawInnerBG(g,_MouseState,_CheckState);
			OnDrawChecked(g,_CheckState);
			TextFormatFlags format = TextFormatFlags.WordEllipsis;
			// Text is left-aligned when the box is on the left and not reversed, or on the right
			// and reversed; the two other combinations add Right.
			if (((nTextAlign == TextAlign.Left) && !bReverseTextAlign) || ((nTextAlign == TextAlign.Right) && bReverseTextAlign))
			{
				//use left alignment, so do nothing
			}
			else
			{
				format |= TextFormatFlags.Right;
			}
			// Uses ForeColor, or the palette's disabled text colour when the control is disabled.
			// WordEllipsis trims any overflow within _rectText.
			TextRenderer.DrawText(e.Graphics,this.TextCaption, this.Font, _rectText, Enabled ? ForeColor : PaletteManager.Current.Checkbox_Text_Disabled, format);
		}
		
		protected virtual void OnDrawBorder(Graphics g)
		{			
			g.DrawRectangle(Enabled ? penBorder : penDisabled,_rectBorder);						
		}
		
		/// <summary>
		/// Paints the inner gradient for the mouse state and, in some states, the mark area.
		/// OnDrawChecked draws after this and paints the mark again, so changes to one usually need
		/// matching changes in the other.
		/// </summary>
		protected virtual void OnDrawInnerBG(Graphics g,MouseStates mouse,CState state)
		{
			if (!Enabled)
			{
				g.FillRectangle(brushDisabled_Fill,_rectInner);
				return;
			}
			switch (mouse)
			{
				case MouseStates.Normal:
					g.FillRectangle(brushNormal,_rectInner);
					if (_CheckState == CState.Indeterminate)
					{
						g.FillRectangle(brushIndeterminate_Inactive,_rectImage);	
					}
					break;
				case MouseStates.MouseOver:
					
					g.FillRectangle(brushHover,_rectInner);
					
					switch (state)
					{
						case CState.Indeterminate:
							g.FillRectangle(brushIndeterminate,_rectImage);
							break;
						case CState.Checked:
							g.FillRectangle(brushHover,_rectInner);
							g.FillRectangle(brushFill,_rectImage);	
							break;
						default:
							g.FillRectangle(brushFill,_rectImage);
							break;
					}
					break;
				case MouseStates.Pushed:
					g.FillRectangle(brushPushed,_rectInner);
					if (_CheckState == CState.Indeterminate)
					{
						g.FillRectangle(brushIndeterminate,_rectImage);	
					}
					break;
				default:
					//should not be required but plug just in case anyway
					g.FillRectangle(brushNormal,_rectInner);
					break;	
			}
			
		}
		
		protected virtual void OnDrawChecked(Graphics g,CState state)
		{
			// A disabled box gets greyed marks; a disabled box in the None state draws nothing.
			if (!Enabled)
			{
				if (_CheckState == CState.Checked)
				{
					GDI.DrawCheckBoxTick(g,_rectImage.X,_rectImage.Y,penDisabled);
				}
				else if (_CheckState == CState.Indeterminate)
				{
					g.FillRectangle(brushDisabled,_rectImage);
				}
				return;
			}
			switch(_MouseState)
			{
				case MouseStates.Normal:
					switch(_CheckState)
					{
						default:
							break;
						case CState.Indeterminate:
							g.FillRectangle(brushIndeterminate_Inactive,_rectImage);
							break;
						case CState.Checked:

							// The tick is drawn from the top-left corner of the image rectangle.
							GDI.DrawCheckBoxTick(g,_rectImage.X,_rectImage.Y,penTick);
							break;
					}
					break;
				case MouseStates.MouseOver:
					
					switch(_CheckState)
					{
						case CState.Indeterminate:
							g.FillRectangle(brushIndeterminate,_rectImage);
							break;
						case CState.Checked:
							GDI.DrawCheckBoxTick(g,_rectImage.X,_rectImage.Y,penTick);
							break;
						default:
							// An unchecked box under the mouse gets a plain fill in the image area
							// as hover feedback.
							g.FillRectangle(brushFill,_rectImage);
							break;
					}
					break;
				case MouseStates.Pushed:
					switch(_CheckState)
					{
						default:
							break;
						case CState.Indeterminate:
							g.FillRectangle(brushIndeterminate,_rectImage);
							break;
						case CState.Checked:
							GDI.DrawCheckBoxTick(g,_rectImage.X,_rectImage.Y,penTick);
							break;
					}
					break;
				default:
					//should not be required but plug just in case anyway
					g.FillRectangle(brushNormal,_rectInner);
					break;	
			}
		}


		#region event override
		/// <summary>
		/// A move inside bounds while Pushed keeps Pushed, so the pressed look stays during a drag.
		/// Leaving bounds resets the state to Normal, and coming back in gives MouseOver.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!bounds.Contains(e.X,e.Y))
			{
				_MouseState = MouseStates.Normal;
			}
			else if (_MouseState != MouseStates.Pushed)
			{
				_MouseState = MouseStates.MouseOver;
			}
			this.Invalidate(bounds);
			base.OnMouseMove(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			_MouseState = MouseStates.MouseOver;
			this.Invalidate(bounds);
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			_MouseState = MouseStates.Normal;
			this.Invalidate();
			base.OnMouseLeave(e);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only the left button presses the box; other buttons return after the base handler
			// has run.
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return;
			if (bounds.Contains(e.X,e.Y))
			{
				_MouseState = MouseStates.Pushed;
				this.Focus();
			}
			else
			{
				_MouseState = MouseStates.Normal;
			}
			this.Invalidate(bounds);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing the left button ends Pushed; the state change itself happens in OnClick.
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				_MouseState = MouseStates.Normal;
			}
			this.Invalidate(bounds);
			base.OnMouseUp(e);
		}
		#endregion
		
		/// <summary>
		/// Cycles None to Checked, then Checked to Indeterminate or to None depending on
		/// ThreeStates, then Indeterminate to None. Every call changes the state and raises
		/// CheckStateChanged but does not repaint; OnClick invalidates afterwards.
		/// </summary>
		public void Check()
		{
			switch (_CheckState)
			{
				case CState.None:
					_CheckState = CState.Checked;
					break;
				case CState.Checked:
					if (this.ThreeStates == true)
					{
						_CheckState = CState.Indeterminate;
					}
					else
					{
						_CheckState = CState.None;
					}
					break;
				case CState.Indeterminate:
					_CheckState = CState.None;
					break;
			}
			if (CheckStateChanged != null)
			{
				CheckStateChanged(this, EventArgs.Empty);
			}
		}
		
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			//only draw if controlstate is controlling
			//stop this from interfering with optionbuttons etc
			if(this.CheckOnClick == true)
			{
				//if check on click is true
				this.Check();
			}
			
			// Repaints because Check does not invalidate by itself.
			this.Invalidate();
			
		}
		
		public override Font Font
		{
			get
			{
				return base.Font;
			}
		}
		
		/// <summary>
		/// Returns true for Checked and for Indeterminate.
		/// </summary>
		public static explicit operator bool(CCheckBox cbox)
		{
			return (cbox._CheckState != CState.None)? true: false;
		}
		public virtual bool CheckOnClick
		{
			get
			{
				return bCheckOnClick;
			}
			set
			{
				if (value != bCheckOnClick)
						bCheckOnClick = value;
			}
		}
		
		/// <summary>
		/// Raised only by Check, so changes made through CheckState, Checked or ThreeStates do not
		/// fire it.
		/// </summary>
		public event EventHandler CheckStateChanged;
	}
}
