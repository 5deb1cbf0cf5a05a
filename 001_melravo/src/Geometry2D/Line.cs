using System;
using System.Drawing;

namespace melravo.Geometry2D
{
	[System.Diagnostics.DebuggerStepThrough]
	public struct Line
	{
		private Point ptStart;
		private Point ptEnd;

		/* Gradiant
		 * Returns the gradient of the line.
		 */
		public double Gradiant
		{
			// For example, (0,0) to (4,2) gives 0.5. When X1 equals X2 the double division gives
			// infinity or NaN instead of throwing.
			get { return ((double)(Y2 - Y1)) / ((double)(X2 - X1)); }
		}

		/* YIntercept
		 * Returns the value of where the line intercepts the
		 * Y axis.
		 */
		public double YIntercept
		{
			// For example, (2,3) to (4,7) has gradient 2, so the intercept is 3 - 2*2 = -1.
			get { return this.Y1 - this.Gradiant * this.X1; }
		}

		public Line(int x1, int y1, int x2, int y2)
		{
			ptStart = new Point(x1, y1);
			ptEnd = new Point(x2, y2);
		}

		public Line(Point pt1, Point pt2)
		{
			ptStart = pt1;
			ptEnd = pt2;
		}


		/* X1 & Y1 properties
		 * Allows us to determine point 1 of the line.
		 */

		public int X1
		{
			get { return ptStart.X; }
		}

		public int X2
		{
			get { return ptEnd.X; }
		}

		public int Y1
		{
			get { return ptStart.Y; }
		}

		public int Y2
		{
			get { return ptEnd.Y; }
		}

		public double Magnitude
		{
			get
			{
				// calculate the distance between the start point and end point.
				double yDiff = Math.Pow(Y2 - Y1, 2);
				double xDiff = Math.Pow(X2 - X1, 2);

				// For example, (0,0) to (3,4) gives sqrt(16 + 9) = 5.
				return Math.Sqrt(xDiff + yDiff);
			}
		}

		public Point Point1
		{
			get { return ptStart; }
		}

		public Point Point2
		{
			get { return ptEnd; }
		}
	}
}
