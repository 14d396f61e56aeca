/*
 * Holds a rectangle as X, Y, Width and Height doubles, built from a point and a size, from another
 * Rect, or from the attributes of an XML node. Edge and corner properties are computed on each
 * read from those four fields, with Right = X + Width and Bottom = Y + Height. Location reads and
 * moves the origin without touching the size.
 */
using System;
using System.Xml;

namespace MSAvalon.Windows
{
	public class Rect
	{
		public double X = 0.0;
		public double Y = 0.0;
		public double Width = 0.0;
		public double Height = 0.0;
		
		public Rect()
		{
		}

		public Rect(Point pt, Size sz)
		{
			X = pt.X;
			Y = pt.Y;
			Width = sz.Width;
			Height = sz.Height;
		}

		public Rect(Rect rect)
		{
			X = rect.X;
			Y = rect.Y;
			Width = rect.Width;
			Height = rect.Height;
		}

		internal System.Drawing.RectangleF RectAsRectangleF()
		{
			return new System.Drawing.RectangleF((float)X, (float)Y, (float)Width, (float)Height);
		}

		/// <summary>
		/// Attributes with other names are ignored and absent ones stay 0; names match
		/// case-sensitively, so "width" is not read.
		/// </summary>
		internal static Rect RectFromXML(XmlNode node)
		{
			Rect rect = new Rect();
			foreach(XmlAttribute attrib in node.Attributes)
			{
				switch(attrib.Name)
				{
					case "X":
						rect.X = Convert.ToDouble(attrib.Value);
						break;

					case "Y":
						rect.Y = Convert.ToDouble(attrib.Value);
						break;

					case "Width":
						rect.Width = Convert.ToDouble(attrib.Value);
						break;

					case "Height":
						rect.Height = Convert.ToDouble(attrib.Value);
						break;
				}
			}

			return rect;
		}

		public double Bottom
		{
			get
			{
				return ((double)(this.Y + this.Height));
			}
		}

		/// <summary>
		/// Each corner getter builds a new Point, so changing the returned point leaves the
		/// rectangle unchanged; X=2, Y=3, Width=4, Height=5 gives BottomRight (6, 8).
		/// </summary>
		public Point BottomLeft
		{
			get
			{
				return new Point(this.X, (double)(this.Y + this.Height));
			}
		}

		public Point BottomRight
		{
			get
			{
				return new Point((double)(this.X + this.Width), (double)(this.Y + this.Height));
			}
		}

		public double Left
		{
			get
			{
				return this.X;
			}
		}

		public double Right
		{
			get
			{
				return ((double)(this.X + this.Width));
			}
		}

		public Point Location
		{
			get
			{
				return this.TopLeft;
			}
			// Setting Location moves the rectangle and keeps its Width and Height.
			set
			{
				this.X = value.X;
				this.Y = value.Y;
			}
		}

		public double Top
		{
			get
			{
				return (this.Y);
			}
		}

		private Point TopLeft
		{
			get
			{
				return new Point(this.X, this.Y);
			}
		}

		private Point TopRight
		{
			get
			{
				return new Point((double)(this.X + this.Width), this.Y);
			}
		}
	}			
}
