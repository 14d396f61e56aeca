/*
 * Holds a mutable X/Y pair of doubles, converts it to a System.Drawing PointF and parses one from
 * text.
 */
using System;

namespace MSAvalon.Windows
{
	public class Point
	{
		double _X;
		double _Y;
		
		public Point()
		{	
		}

		public Point(double x, double y)
		{
			_X = x;
			_Y = y;
		}

		public Point(Point point)
		{
			_X = point.X;
			_Y = point.Y;
		}

		/// <summary>
		/// Narrowing to float can lose precision for very large or finely fractional coordinates.
		/// </summary>
		internal System.Drawing.PointF PointAsPointF()
		{
			return new System.Drawing.PointF((float)_X, (float)_Y);
		}

		/// <summary>
		/// Commas become spaces and empty tokens are skipped, so "10, 20" yields X=10, Y=20; it
		/// returns after the second number, extra numbers are ignored and missing ones stay 0.
		/// </summary>
		internal static Point PointFromString(string value)
		{
			value = value.Replace(',', ' ');
			value = value.Trim();
			string [] words = value.Split(new char[] {' '});
			Point p;
			bool XRead;
			p = new Point();
			XRead = false;
			
			for(int i = 0; i < words.Length; i++)
			{
				value = words[i].Trim();
				if(value.Length > 0)
				{
					if(XRead == false)
					{
						p.X = Convert.ToDouble(value);
						XRead = true;
					}
					else
					{
						p.Y = Convert.ToDouble(value);
						return p;
					}
				}
			}
			return p;
		}

		public double X
		{
			get
			{
				return _X;
			}

			set
			{
				_X = value;
			}
		}

		public double Y
		{
			get
			{
				return _Y;
			}
			set
			{
				_Y = value;
			}
		}
	}
}
