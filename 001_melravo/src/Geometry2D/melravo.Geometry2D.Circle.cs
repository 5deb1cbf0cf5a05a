/*
 * Circle value type that maps an angle to a point on its edge, with helpers for clock-style
 * seconds. x uses sine and y uses cosine, so 0 degrees lies along +y from the centre and 90
 * degrees along +x.
 */
using System;
using System.Drawing;

namespace melravo.Geometry2D
{
    public struct Circle
    {
        public const double PI = 3.141592653589793;
        PointF ptCentre;
        double nRadius;

        public static double DegreesToRad(double degrees) { return (degrees / 180.0) * PI; }
        /// <summary>
        /// One full turn is 60 seconds. For example, 15 seconds gives (15/60)*2*PI = PI/2, which
        /// matches SecondsToDegrees at 6 degrees per second: 90.
        /// </summary>
        public static double SecondsToRad(int seconds) { return ((seconds / 60.0) * 2.0) * PI; }
        public static double SecondsToDegrees(int seconds) { return (6.0 * seconds); }

        public object CalculateXYAt(double degrees, bool bPointF)
        {
            double r = DegreesToRad(degrees);
            double x, y;
            x = Math.Sin(r) * nRadius;
            y = Math.Cos(r) * nRadius;
            if (bPointF) return new PointF((float)x + ptCentre.X, (float)y + ptCentre.Y);
            else return new Point((int)x + (int)ptCentre.X, (int)y + (int)ptCentre.Y);
        }

        public Point CalculateXYAt(double degrees)
        {
            // Integer path. With centre (10,10), radius 5 and 90 degrees, x=5 and y is near 0, so
            // the result is Point(15,10). The offset and the centre are truncated separately.
            return (Point)CalculateXYAt(degrees, false);
        }
        public Circle(PointF Centre, double radius)
        {
            ptCentre = new PointF(Centre.X, Centre.Y);
            nRadius = radius;
        }
        public Circle(float x, float y, double radius)
        {
            ptCentre = new PointF(x, y);
            nRadius = radius;
        }

        public double Radius { get { return nRadius; } }
        public PointF Centre { get { return ptCentre;} }
        public double Circumference { get { return PI * (Radius * 2.0); } }
        public double Area { get { return PI * (Radius * Radius); } }
    }
}
