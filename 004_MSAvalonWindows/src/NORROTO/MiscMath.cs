/*
 * Converts between radians and degrees and measures the signed angle between two 2-D vectors; the
 * inverse trig helpers return degrees.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

/* 
 * Various miscellaneous math functions
 * 
*/
namespace NORROTO
{
	class MiscMath
	{
		public MiscMath()
		{
		}
		private static double OneEightyOverPI = 57.29577951308232;
		
		public static double RadiansToDegrees(double radians)
		{
			return radians * OneEightyOverPI;
		}

		public static double DegreesToRadians(double angle)
		{
			return angle / OneEightyOverPI;
		}
		/// <summary>
		/// Takes acos of the normalised dot product for an unsigned angle from 0 to 180, then
		/// negates it when the cross product is negative, giving -180 to 180: with u=(1,0), v=(0,1)
		/// gives 90 and v=(0,-1) gives -90. A zero-length vector makes the division 0/0 and the
		/// result NaN.
		/// </summary>
		public static double AngleByVectorsInDegrees2(PointF u, PointF v)
		{    
			double ratio = DotProduct2(u, v) / (Magnitude2(u) * Magnitude2(v));
	
			double angle = AcosInDegrees(ratio);
	
			// determine the sign (from the cross product)
			if (u.X * v.Y - u.Y * v.X < 0)
				angle *= -1;
	
			return angle;
		}
 
		public static double DotProduct2(PointF u, PointF v)
		{
			return u.X * v.X + u.Y * v.Y;
		}

		public static double Magnitude2(PointF u)
		{
			return Math.Sqrt(u.X * u.X + u.Y * u.Y);
		}
		public static double AcosInDegrees(double ratio)
		{
			return RadiansToDegrees(Math.Acos(ratio));
		}
		public static double AsinInDegrees(double ratio)
		{
			return RadiansToDegrees(Math.Asin(ratio));
		}
		public static double AtanInDegrees(double ratio)
		{
			return RadiansToDegrees(Math.Atan(ratio));
		}
	}
}
