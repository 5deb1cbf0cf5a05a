using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace melravo
{
    class GDI
    {
        public const int WM_PAINT = 0xF;
        public const int WM_NCPAINT = 0x85;

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreatePen(int fnPenStyle, int nWidth, uint crColor);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool LineTo(IntPtr hdc, int nXEnd, int nYEnd);

        [DllImport("gdi32.dll")]
        public static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);

        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );



        /// <summary>
        /// Determines the central location of text inside a rectangle.
        /// </summary>
        /// <param name="Text">Text which is to be measured.</param>
        /// <param name="FontStructure">The Font used to measure the text.</param>
        /// <param name="x">Origin x.</param>
        /// <param name="y">Origin y.</param>
        /// <param name="Width">Width of the rectangle in which the text is to be located.</param>
        /// <param name="Height">Height of the rectangle in which the text is to be located.</param>
        /// <param name="g">Graphics object which is used to measure the text.</param>
        /// <returns>The offsets at which should be used to draw the text so that it is central.</returns>
        public static PointF CentralTextF(String Text, Font FontStructure, float x, float y, float Width, float Height, Graphics g)
        {
            // Centres the measured text in Width by Height and offsets it by x,y. Text wider than
            // the box gives a negative offset.
            float textOffsetX, textOffsety;

            SizeF textSize = g.MeasureString(Text, FontStructure);
            textOffsetX = Width / 2 - textSize.Width / 2;
            textOffsety = Height / 2 - textSize.Height / 2;
            return (new PointF(textOffsetX + x, textOffsety + y));
        }

        /// <summary>
        /// Determines the central location of text inside a rectangle.
        /// </summary>
        /// <param name="Text">Text which is to be measured.</param>
        /// <param name="FontStructure">The Font used to measure the text.</param>
        /// <param name="Width">Width of the rectangle in which the text is to be located.</param>
        /// <param name="Height">Height of the rectangle in which the text is to be located.</param>
        /// <param name="g">Graphics object which is used to measure the text.</param>
        /// <returns>The offsets at which should be used to draw the text so that it is central.</returns>
        public static PointF CentralTextF(String Text, Font FontStructure, float Width, float Height, Graphics g)
        {
            return (CentralTextF(Text, FontStructure, 0, 0, Width, Height, g));
        }

        /// <summary>
        /// Determines the central location of text inside a rectangle.
        /// </summary>
        /// <param name="Text">Text which is to be measured.</param>
        /// <param name="FontStructure">The Font used to measure the text.</param>
        /// <param name="Width">Width of the rectangle in which the text is to be located.</param>
        /// <param name="Height">Height of the rectangle in which the text is to be located.</param>
        /// <param name="g">Graphics object which is used to measure the text.</param>
        /// <returns>The offsets at which should be used to draw the text so that it is central.</returns>
        public static Point CentralText(String Text, Font FontStructure, int Width, int Height, Graphics g)
        {
            return CentralText(Text, FontStructure, 0, 0, Width, Height, g);
        }

        /// <summary>
        /// Determines the central location of text inside a rectangle.
        /// </summary>
        /// <param name="Text">Text which is to be measured.</param>
        /// <param name="FontStructure">The Font used to measure the text.</param>
        /// <param name="x">Origin x.</param>
        /// <param name="y">Origin y.</param>
        /// <param name="Width">Width of the rectangle in which the text is to be located.</param>
        /// <param name="Height">Height of the rectangle in which the text is to be located.</param>
        /// <param name="g">Graphics object which is used to measure the text.</param>
        /// <returns>The offsets at which should be used to draw the text so that it is central.</returns>
        public static Point CentralText(String Text, Font FontStructure, int x, int y, int Width, int Height, Graphics g)
        {
            // The offsets are truncated to int after the float subtraction, so the result can be
            // up to a pixel left of or above true centre.
            float textOffsetX, textOffsety;

            SizeF textSize = g.MeasureString(Text, FontStructure);
            textOffsetX = Width / 2 - textSize.Width / 2;
            textOffsety = Height / 2 - textSize.Height / 2;
            return (new Point((int)textOffsetX + x, (int)textOffsety + y));
        }

        /// <summary>
        /// Splits a rectangle in two equal horizontal parts.
        /// </summary>
        /// <param name="region">Rectangle to be split.</param>
        /// <param name="top">Output: Top half of the split.</param>
        /// <param name="bottom">Output: Bottom half of the split.</param>
        public static void SplitRectH(ref Rectangle region, out RectangleF top, out RectangleF bottom)
        {
            // An empty region throws instead of returning zero-height halves.
            if (region.IsEmpty)
            {
                throw new NullReferenceException("region has invalid values");
            }
            // Each half uses integer division, so with an odd height the bottom row is not
            // covered: height 11 gives two halves of 5.
            top = new RectangleF(region.X, region.Y, region.Width, region.Height / 2);
            bottom = new RectangleF(region.X, region.Y + region.Height / 2, region.Width, region.Height / 2);
        }

        /// <summary>
        /// Creates an octagonal point array (This routine is equivalent to creating a RoundRectangle).
        /// </summary>
        /// <param name="AreaWidth">The width of the area to be bounded.</param>
        /// <param name="AreaHeight">The height of the area to be bounded.</param>
        /// <returns>An octagonal region.</returns>
        public static Point[] RoundRectangle(int AreaWidth, int AreaHeight)
        {
            // Builds 12 points with the corners cut by 1-2 pixels, inset by one pixel from the
            // top-left. AreaWidth and AreaHeight must be at least about 6 for the points to stay
            // ordered.
            Point[] points = {};
            int xstart = 1;
            int ystart = 1;
            int width = AreaWidth - 1;
            int height = AreaHeight - 2;
	        int offsetX = 2;
	        int offsetY = 1;

            points = new Point[12];

            points[0].X = xstart + offsetX;
            points[0].Y = ystart;

            points[1].X = width - offsetX;
            points[1].Y = ystart;

            points[2].X = width - offsetY;
            points[2].Y = ystart + offsetY;

            points[3].X = width;
            points[3].Y = ystart + offsetX;

            points[4].X = width;
            points[4].Y = height - offsetX;

            points[5].X = width - offsetY;
            points[5].Y = height - offsetY;

            points[6].X = (width - offsetX) - 1;
            points[6].Y = height + 1;

            points[7].X = xstart + offsetX;
            points[7].Y = height + 1;

            points[8].X = xstart + offsetY;
            points[8].Y = height - offsetY;

            points[9].X = xstart;
            points[9].Y = height - offsetX;

            points[10].X = xstart;
            points[10].Y = ystart + offsetX;

            points[11].X = xstart + offsetY;
            points[11].Y = ystart + offsetY;

            return points;
        }

        /// <summary>
        /// Draws a round rectangle.
        /// </summary>
        /// <param name="g">The Graphics object used to draw this.</param>
        /// <param name="p">The Pen to draw the rectangle with.</param>
        /// <param name="x">The bottom left x-coordinate.</param>
        /// <param name="y">The top left y-coordinate.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        /// <param name="radius">The radius of each corner curve.</param>
        public static void DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
        {
            GraphicsPath gp = DrawRoundRect(x, y, width, height, radius);
            g.DrawPath(p, gp);
            gp.Dispose();
        }

        /// <summary>
        /// Helper function which creates a round rectangle which can be used to draw the same or for bounding fill space.
        /// </summary>
        /// <param name="X">The bottom left x-coordinate.</param>
        /// <param name="Y">The top left y-coordinate.</param>
        /// <param name="width">Width of the rectangle.</param>
        /// <param name="height">Height of the rectangle.</param>
        /// <param name="radius">The radius of each corner curve.</param>
        /// <returns>A new GraphicsPath object which is to be used with Graphics.DrawPath or Graphics.FillPath according 
        /// to the situation.</returns>
        public static GraphicsPath DrawRoundRect(float X, float Y, float width, float height, float radius)
        {
            // The path runs clockwise from the top edge: top, top-right arc, right, bottom-right,
            // bottom, bottom-left, left, top-left. The caller must dispose the returned path.
            GraphicsPath gp = new GraphicsPath();

            gp.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Draws a linear gradient in a specified rectangle.
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="rect">Rectangle which goes through gradient.</param>
        /// <param name="colour1">Colour to start gradient.</param>
        /// <param name="colour2">Colour to end gradient.</param>
        /// <param name="mode">Direction of gradient.</param>
        public static void DrawGradient(Graphics g, Rectangle rect, Color colour1, Color colour2, LinearGradientMode mode)
        {
            LinearGradientBrush lgb = new LinearGradientBrush(rect, colour1, colour2, mode);

            g.FillRectangle(lgb, rect);
            lgb.Dispose();
        }

        /// <summary>
        /// Draws a custom border around a control.
        /// </summary>
        /// <param name="c">The control object on which to draw upon.</param>
        /// <param name="_BorderColour">The colour in which the border should appear.</param>
        public static void DrawControlBorderEx(Control c, Color _BorderColour)
        {
            // Draws directly on the control's window DC, so the border is overwritten by the next
            // repaint and must be redrawn after each paint message.
            IntPtr hDC = GDI.GetDC(c.Handle);
            Graphics g = Graphics.FromHdc(hDC);
            Pen p = new Pen(_BorderColour);

            // Width - 1 and Height - 1 keep the right and bottom strokes inside the client area.
            g.DrawRectangle(p, 0, 0, c.Width - 1, c.Height - 1);
            p.Dispose();
            g.Dispose();
            GDI.ReleaseDC(c.Handle, hDC);
        }

        /// <summary>
        /// Draws a custom border around a control.
        /// </summary>
        /// <param name="c">The control object on which to draw upon. It uses the control given to determine underlying parent.</param>
        /// <param name="_BorderColour">The colour in which the border should appear.</param>
        [Obsolete("Paints on parent window. Use DrawControlBorderEx() instead")]
        public static void DrawControlBorder(Control c, Color _BorderColour)
        {
            // Draws one pixel outside the control on the parent's DC; c.Parent must not be null.
            IntPtr hDC = GDI.GetDC(c.Parent.Handle);
            IntPtr pen = GDI.CreatePen(0, 1, (uint)ColorTranslator.ToWin32(_BorderColour));
            IntPtr oldObject = GDI.SelectObject(hDC, pen);

            GDI.MoveToEx(hDC, c.Left - 1, c.Top - 1, IntPtr.Zero);
            GDI.LineTo(hDC, c.Right + 1, c.Top - 1);
            GDI.MoveToEx(hDC, c.Right, c.Top, IntPtr.Zero);
            GDI.LineTo(hDC, c.Right, c.Bottom + 1);
            GDI.MoveToEx(hDC, c.Right, c.Bottom, IntPtr.Zero);
            GDI.LineTo(hDC, c.Left - 1, c.Bottom);
            GDI.MoveToEx(hDC, c.Left - 1, c.Bottom, IntPtr.Zero);
            GDI.LineTo(hDC, c.Left - 1, c.Top - 1);
            // Restores the previous pen before deleting ours, because a pen still selected into a
            // DC must not be deleted.
            GDI.DeleteObject(GDI.SelectObject(hDC, oldObject));
            GDI.ReleaseDC(c.Parent.Handle, hDC);
        }

        /// <summary>
        /// Draws a tick inside a 8x8 square.
        /// </summary>
        /// <param name="g">A graphics object on which the pemcil is to be applied.</param>
        /// <param name="topLeftX">X-coordinate of the top left corner of the 8x8 drawing square.</param>
        /// <param name="topLeftY">Y-coordinate of the top left corner of the 8x8 drawing square.</param>
        /// <param name="pen">Pen that will paint the tick.</param>
        public static void DrawCheckBoxTick(Graphics g, int topLeftX, int topLeftY, Pen pen)
        {
            g.DrawLine(pen, topLeftX, topLeftY + 2, topLeftX, topLeftY + 4);
            g.DrawLine(pen, topLeftX + 1, topLeftY + 3, topLeftX + 1, topLeftY + 5);
            g.DrawLine(pen, topLeftX + 2, topLeftY + 4, topLeftX + 2, topLeftY + 6);
            g.DrawLine(pen, topLeftX + 3, topLeftY + 3, topLeftX + 3, topLeftY + 5);
            g.DrawLine(pen, topLeftX + 4, topLeftY + 2, topLeftX + 4, topLeftY + 4);
            g.DrawLine(pen, topLeftX + 5, topLeftY + 1, topLeftX + 5, topLeftY + 3);
            g.DrawLine(pen, topLeftX + 6, topLeftY, topLeftX + 6, topLeftY + 2);
        }

        /// <summary>
        /// Draws a cross (x) inside a 8x8 square.
        /// </summary>
        /// <param name="g">A graphics object on which the pemcil is to be applied.</param>
        /// <param name="topLeftX">X-coordinate of the top left corner of the 8x8 drawing square.</param>
        /// <param name="topLeftY">Y-coordinate of the top left corner of the 8x8 drawing square.</param>
        /// <param name="pen">Pen that will paint the cross.</param>
        public static void DrawCheckBoxCross(Graphics g, int topLeftX, int topLeftY, Pen pen)
        {
            g.DrawLine(pen, topLeftX + 1, topLeftY, topLeftX + 1, topLeftY + 2);
            g.DrawLine(pen, topLeftX + 5, topLeftY, topLeftX + 5, topLeftY + 2);

            g.DrawLine(pen, topLeftX, topLeftY + 1, topLeftX + 2, topLeftY + 1);
            g.DrawLine(pen, topLeftX + 4, topLeftY + 1, topLeftX + 6, topLeftY + 1);

            g.DrawLine(pen, topLeftX + 1, topLeftY + 4, topLeftX + 1, topLeftY + 6);
            g.DrawLine(pen, topLeftX + 5, topLeftY + 4, topLeftX + 5, topLeftY + 6);

            g.DrawLine(pen, topLeftX, topLeftY + 5, topLeftX + 2, topLeftY + 5);
            g.DrawLine(pen, topLeftX + 4, topLeftY + 5, topLeftX + 6, topLeftY + 5);

            g.DrawLine(pen, topLeftX + 2, topLeftY + 2, topLeftX + 4, topLeftY + 2);
            g.DrawLine(pen, topLeftX + 2, topLeftY + 3, topLeftX + 4, topLeftY + 3);
            g.DrawLine(pen, topLeftX + 2, topLeftY + 4, topLeftX + 4, topLeftY + 4);
        }

        /// <summary>
        /// Fills a rectangle with a triple colour gradient.
        /// </summary>
        /// <param name="beginColor">The start colour for the gradient.</param>
        /// <param name="middleColor">The intermediate colour for the gradient.</param>
        /// <param name="endColor">The end colour for the gradient.</param>
        /// <param name="g">The graphics object which is used for filling</param>
        /// <param name="bounds">The bounds of the rectangle that is to be filled</param>
        /// <param name="firstGradientWidth">The width of the first gradient, i.e. beginColor and middleColor.</param>
        /// <param name="secondGradientWidth">The width of the second gradient, i.e. middleColor and endColor.</param>
        /// <param name="mode">The type of gradient to be used.</param>
        /// <param name="flipHorizontal">If false, the end colour is to the right side, otherwise the begin colour is to the right side.</param>
        public static void FillWithDoubleGradient(Color beginColor, Color middleColor, Color endColor, Graphics g,
            Rectangle bounds, int firstGradientWidth, int secondGradientWidth, LinearGradientMode mode, bool flipHorizontal)
        {
            // Zero-sized bounds return at once; LinearGradientBrush cannot be built over an empty
            // rectangle.
            if(bounds.Width == 0 || bounds.Height == 0) return;
            Rectangle r1 = bounds; //secondGradientRectangle - use most of the space
            Rectangle r2 = bounds; //firstGradientRectangle - small segment on left
            bool fillEnoughSpace = true;

            // flipHorizontal swaps the colours only in horizontal mode; vertical gradients ignore
            // it.
            if(LinearGradientMode.Horizontal == mode)
            {
                if(flipHorizontal)
                {
                    //swap
                    Color tempColor = endColor;
                    endColor = beginColor;
                    beginColor = tempColor;
                }

                r2.Width = firstGradientWidth;
                // The second gradient rectangle is one pixel wider and sits flush with the right
                // or bottom edge. Example: bounds X 0, Width 100 and secondGradientWidth 20 give
                // r1 X 79, Width 21.
                r1.Width = secondGradientWidth + 1;
                r1.X = bounds.Right - r1.Width;

                // The two-gradient layout is used only when both widths fit strictly inside
                // bounds; otherwise one begin-to-end gradient covers everything.
                fillEnoughSpace = bounds.Width > (firstGradientWidth + secondGradientWidth);
            }
            else
            {
                r2.Height = firstGradientWidth;
                r1.Height = secondGradientWidth + 1;
                r1.Y = bounds.Bottom - r1.Height;

                fillEnoughSpace = bounds.Height > (firstGradientWidth + secondGradientWidth);
            }

            if(fillEnoughSpace)
            {
                //at least for one of the two gradients we have enough space to use a real gradient
                using(Brush brush = new SolidBrush(middleColor))
                {
                    // The middle colour is painted first so any gap between the two gradient
                    // strips shows that colour.
                    g.FillRectangle(brush, bounds);
                }
                using(Brush brush = new LinearGradientBrush(r2, beginColor, middleColor, mode))
                {
                    g.FillRectangle(brush, r2);
                }
                using(LinearGradientBrush brush = new LinearGradientBrush(r1, middleColor, endColor, mode))
                {
                    // The brush is built on the full r1, and r1 is then shrunk by one pixel before
                    // filling. This skips the first column or row, where gradient brushes can draw
                    // a wrapped edge pixel.
                    if(LinearGradientMode.Horizontal == mode)
                    {
                        r1.X += 1;
                        r1.Width -= 1; //the small gradient has to be 1px wider
                    }
                    else
                    {
                        r1.Y += 1;
                        r1.Height -= 1; //the small gradient has to be 1px higher
                    }
                    g.FillRectangle(brush, r1);
                }
            }
            else
            {
                //not enough space for using two gradients -> draw one big
                using(LinearGradientBrush brush = new LinearGradientBrush(bounds, beginColor, endColor, mode))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
        }


        /// <summary>
        /// Tile layout fills only clipRect with a texture brush and returns early, so backColor is
        /// never painted for tiled images; every other layout first fills clipRect with backColor
        /// and then draws the image on top.
        /// </summary>
        internal static void DrawBackgroundImage(Graphics g, Image backgroundImage, Color backColor, ImageLayout backgroundImageLayout, Rectangle bounds, Rectangle clipRect, Point scrollOffset, RightToLeft rightToLeft)
        {
            if(g == null)
            {
                throw new ArgumentNullException("g");
            }

            if(backgroundImageLayout == ImageLayout.Tile)
            {
                using(TextureBrush bgBrush = new TextureBrush(backgroundImage, WrapMode.Tile))
                {
                    if(scrollOffset != Point.Empty)
                    {
                        // The brush transform is read, translated and assigned back because
                        // Transform returns a copy; translating the copy alone would leave the
                        // brush unchanged.
                        Matrix transform = bgBrush.Transform;
                        transform.Translate(scrollOffset.X, scrollOffset.Y);
                        bgBrush.Transform = transform;
                    }
                    g.FillRectangle(bgBrush, clipRect);
                }
                return;
            }

            Rectangle imageBounds = CalculateBackgroundImageRectangle(bounds, backgroundImage, backgroundImageLayout);
            // With right-to-left and no layout, the image is pushed to the right edge of the clip
            // area: a 40px image in a 200px clip moves by 160px.
            if(rightToLeft == RightToLeft.Yes && backgroundImageLayout == ImageLayout.None)
            {
                imageBounds.X += clipRect.Width - imageBounds.Width;
            }

            //Fill in existing rect
            using(SolidBrush b = new SolidBrush(backColor))
            {
                g.FillRectangle(b, clipRect);
            }

            // When the image rectangle lies wholly inside clipRect it is drawn whole; otherwise
            // only the part overlapping clipRect is drawn, with the source rectangle cut to match.
            if(!clipRect.Contains(imageBounds))
            {
                if(backgroundImageLayout == ImageLayout.Stretch || backgroundImageLayout == ImageLayout.Zoom)
                {
                    imageBounds.Intersect(clipRect);
                    g.DrawImage(backgroundImage, imageBounds);
                }
                else
                {
                    //The drawn rectangle is smaller than the ClipRectangle, meaning that
                    //we need to fill the rest of the client rect as either None or Center.
                    //Stretch/Zoom are dealt with above; Tile is dealt with earlier, in the
                    //function.

                    Rectangle subsetRect, extendedRect;
                    if(backgroundImageLayout == ImageLayout.None)
                    {
                        // For ImageLayout.None the image is placed relative to the clip origin,
                        // and the source always starts at the image's top-left pixel.
                        imageBounds.Offset(clipRect.Location);
                        subsetRect = imageBounds;
                        subsetRect.Intersect(clipRect);
                        Rectangle sourceRect = new Rectangle(Point.Empty, subsetRect.Size);
                        g.DrawImage(backgroundImage, subsetRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel);
                    }
                    else
                    {
                        extendedRect = imageBounds;
                        extendedRect.Intersect(clipRect);
                        // For Center the source offset is how far the visible part starts inside
                        // the image, so a centred image cut off on the left still shows its middle
                        // pixels.
                        Rectangle sourceRect = new Rectangle(new Point(extendedRect.X - imageBounds.X, extendedRect.Y - imageBounds.Y), extendedRect.Size);
                        g.DrawImage(backgroundImage, extendedRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                using(ImageAttributes imageAttrib = new ImageAttributes())
                {
                    // TileFlipXY keeps GDI+ from blending transparent edge pixels into the border
                    // when the image is scaled.
                    imageAttrib.SetWrapMode(WrapMode.TileFlipXY);
                    g.DrawImage(backgroundImage, imageBounds, 0, 0, backgroundImage.Width, backgroundImage.Height, GraphicsUnit.Pixel, imageAttrib);
                }
            }
        }

        internal static void DrawBackgroundImage(Graphics g, Image backgroundImage, Color backColor, ImageLayout backgroundImageLayout, Rectangle bounds, Rectangle clipRect)
        {
            DrawBackgroundImage(g, backgroundImage, backColor, backgroundImageLayout, bounds, clipRect, Point.Empty, RightToLeft.No);
        }

        internal static void DrawBackgroundImage(Graphics g, Image backgroundImage, Color backColor, ImageLayout backgroundImageLayout, Rectangle bounds, Rectangle clipRect, Point scrollOffset)
        {
            DrawBackgroundImage(g, backgroundImage, backColor, backgroundImageLayout, bounds, clipRect, scrollOffset, RightToLeft.No);
        }

        /// <summary>
        /// Returns the rectangle the image covers inside bounds. For Tile, or when backgroundImage
        /// is null, it returns bounds unchanged.
        /// </summary>
        internal static Rectangle CalculateBackgroundImageRectangle(Rectangle bounds, Image backgroundImage, ImageLayout imageLayout)
        {
            Rectangle result = bounds;
            if(backgroundImage != null)
            {
                switch(imageLayout)
                {
                    case ImageLayout.None:
                        result.Size = backgroundImage.Size;
                        break;
                    case ImageLayout.Tile:
                        break;
                    case ImageLayout.Center:
                        result.Size = backgroundImage.Size;
                        Size boundsSize = bounds.Size;
                        if(boundsSize.Width > result.Width)
                        {
                            // Centring applies only on an axis where bounds is larger than the
                            // image; otherwise the origin stays at bounds. The offset is relative
                            // to bounds, not absolute.
                            result.X = (boundsSize.Width - result.Width) / 2;
                        }
                        if(boundsSize.Height > result.Height)
                        {
                            result.Y = (boundsSize.Height - result.Height) / 2;
                        }
                        break;
                    case ImageLayout.Stretch:
                        result.Size = bounds.Size;
                        break;
                    case ImageLayout.Zoom:
                        Size imageSize = backgroundImage.Size;
                        // Zoom scales by the smaller ratio so the whole image fits. Example:
                        // bounds 200x100 and image 100x100 give xRatio 2 and yRatio 1, so the
                        // result is 100x100 centred at X 50. A zero-sized image makes both ratios
                        // infinite.
                        float xRatio = (float)bounds.Width / (float)imageSize.Width;
                        float yRatio = (float)bounds.Height / (float)imageSize.Height;
                        if(xRatio >= yRatio)
                        {
                            result.Height = bounds.Height;
                            // Adding 0.5 before the int cast rounds to the nearest pixel instead
                            // of truncating.
                            result.Width = (int)(((float)imageSize.Width) * yRatio + 0.5);
                            // The centring offset is applied only when the bounds origin is not
                            // negative.
                            if(bounds.X >= 0)
                            {
                                result.X = (bounds.Width - result.Width) / 2;
                            }
                        }
                        else
                        {
                            result.Width = bounds.Width;
                            result.Height = (int)(((float)imageSize.Height) * xRatio + 0.5);
                            if(bounds.Y >= 0)
                            {
                                result.Y = (bounds.Height - result.Height) / 2;
                            }
                        }
                        break;
                }
            }
            return result;
        }

        internal static void RenderArrowInternal(Graphics g, Rectangle dropDownRect, ArrowDirection direction, Brush brush)
        {
            // The arrow is a fixed-size triangle of about 5-6 pixels around the rectangle centre,
            // whatever the rectangle size.
            Point middle = new Point(dropDownRect.Left + dropDownRect.Width / 2,
                                     dropDownRect.Top + dropDownRect.Height / 2);

            //if we have an odd width, align with offset

            middle.X += (dropDownRect.Width % 2);

            Point[] arrow = null;

            switch(direction)
            {
                case ArrowDirection.Left:
                    arrow = new Point[] { new Point(middle.X + 2, middle.Y - 3), new Point(middle.X + 2, middle.Y + 3), new Point(middle.X - 1, middle.Y) };
                    break;
                case ArrowDirection.Up:
                    arrow = new Point[] { new Point(middle.X - 2, middle.Y + 1), new Point(middle.X + 3, middle.Y + 1), new Point(middle.X, middle.Y - 2) };
                    break;
                case ArrowDirection.Right:
                    arrow = new Point[] { new Point(middle.X - 2, middle.Y - 3), new Point(middle.X - 2, middle.Y + 3), new Point(middle.X + 1, middle.Y) };
                    break;
                // Any direction other than Left, Up or Right draws a down arrow.
                default: //ArrowDirection.Down:
                    arrow = new Point[] { new Point(middle.X - 2, middle.Y - 1), new Point(middle.X + 3, middle.Y - 1), new Point(middle.X, middle.Y + 2) };
                    break;
            }
            g.FillPolygon(brush, arrow);
        }

        public static void DrawLine(Graphics g, Pen p, melravo.Geometry2D.Line l)
        {
            g.DrawLine(p, l.X1, l.Y1, l.X2, l.Y2);
        }

        public static Color DarkenColor(Color colorIn, int percent)
        {
            if(percent < 0 || percent > 100)
            {
                throw new ArgumentOutOfRangeException("percent");
            }

            int alpha = colorIn.A;
            // Each channel is reduced by percent of itself. R 200 at 16% gives 200 - 32 = 168. The
            // results stay within 0..255 because percent is limited to 0..100.
            int red = colorIn.R - (int)((colorIn.R / 100f) * percent);
            int green = colorIn.G - (int)((colorIn.G / 100f) * percent);
            int blue = colorIn.B - (int)((colorIn.B / 100f) * percent);

            return Color.FromArgb(alpha, red, green, blue);
        }

        public static Color LightenColor(Color colorIn, int percent)
        {
            if(percent < 0 || percent > 100)
            {
                throw new ArgumentOutOfRangeException("percent");
            }

            int alpha = colorIn.A;
            // Each channel moves percent of the way toward 255. R 100 at 50% gives 100 + 77.5,
            // truncated to 177.
            int red = (int)(colorIn.R + ((0xFF - colorIn.R) / 100F) * percent);
            int green = (int)(colorIn.G + ((0xFF - colorIn.G) / 100F) * percent);
            int blue = (int)(colorIn.B + ((0xFF - colorIn.B) / 100F) * percent);

            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// Draws a stone (a three-dimensional sphere reminding of stone which is highlighted at one corner).
        /// </summary>
        /// <param name="graphics">The graphics object to draw in.</param>
        /// <param name="bounds">The boundaries of the sphere.</param>
        /// <param name="color">The base color of the sphere.</param>
        public static void DrawStone(Graphics graphics, RectangleF bounds, Color color)
        {
            // One unit is 1% of the bounds, so the highlight centre sits 20% outside the ellipse
            // whatever its size.
            SizeF unitSize = new SizeF(bounds.Width / 100, bounds.Height / 100);

            using(var graphpath = new GraphicsPath())
            {
                graphpath.AddEllipse(bounds);

                using(var gradient = new PathGradientBrush(graphpath))
                {
                    gradient.CenterPoint = new PointF(bounds.Left - 20 * unitSize.Width, bounds.Top - 20 * unitSize.Height); //point outside, toward upper left

                    gradient.CenterColor = Color.White;

                    gradient.SetSigmaBellShape(0.96f); //make closer to center brighter

                    var darker = color;
                    // Very bright colours are darkened by 16% so the edge still contrasts with the
                    // white centre.
                    if(darker.GetBrightness() >= 0.8)
                    {
                        darker = DarkenColor(darker, 16);
                    }

                    gradient.SurroundColors = new[] { darker }; //darker on the edge

                    graphics.FillEllipse(gradient, bounds);

                    gradient.CenterPoint = new PointF(bounds.Right + 20 * unitSize.Width, bounds.Bottom + 20 * unitSize.Height); //point outside, toward lower right
                    // The second pass puts its centre off the lower-right and uses transparent
                    // edges, adding a faint second light over the first fill.
                    gradient.SurroundColors = new[] { Color.Empty };

                    graphics.FillEllipse(gradient, bounds);
                }
            }

            using(var pen = new Pen(color))
            {
                graphics.DrawEllipse(pen, bounds);
            }
        }

        public static void DrawGlowGradient(Graphics graphics, Rectangle bounds, Color backColor, Color glowColor, ControlState state)
        {
            Color transparentWhite = Color.FromArgb(0x80, Color.White);
            Color transparentBlack = Color.FromArgb(0x80, Color.Black);

            using(Brush erase = new SolidBrush(backColor))
            {
                graphics.FillRectangle(erase, bounds);
            }

            // When pressed, the glow colour replaces the white top and backColor replaces the
            // black bottom, so the pressed button shows a solid glow-to-background gradient.
            if(state == ControlState.Pressed)
            {
                transparentWhite = glowColor;
                transparentBlack = backColor;
            }

            using(LinearGradientBrush linGrBrush = new LinearGradientBrush(bounds, Color.FromArgb(0xC0, transparentWhite), transparentBlack, LinearGradientMode.Vertical))
            {
                linGrBrush.WrapMode = WrapMode.TileFlipX;
                graphics.FillRectangle(linGrBrush, bounds);
            }

            graphics.CompositingMode = CompositingMode.SourceOver;
            if(state == ControlState.Hot)
            {
                // The hot highlight ellipse is moved down by half the height, so only its top half
                // shows inside the bounds, glowing from the bottom edge.
                bounds.Offset(0, bounds.Height / 2);

                using(var gPath = new GraphicsPath())
                {
                    gPath.AddEllipse(bounds);

                    using(var pGBrush = new PathGradientBrush(gPath))
                    {
                        pGBrush.CenterColor = glowColor;
                        pGBrush.SurroundColors = new[] { Color.Transparent };

                        // The fill is clipped to the ellipse and the clip is then reset, clearing
                        // any clip the caller had set.
                        graphics.SetClip(gPath, CombineMode.Replace);
                        graphics.FillPath(pGBrush, gPath);
                        graphics.ResetClip();
                    }
                }
            }
        }
        #region Enums
        /// <summary>
        /// The states which a control can be in.
        /// </summary>
        public enum ControlState
        {
            [Browsable(false)]
            None = 0,
            Normal = 1,
            Hot = 2,
            Pressed = 3,
            Disabled = 4,
            Focused = 5,
        }


        #endregion
    }
}
