/*
 * Describes an ellipse by its center and two radii and turns them into the inherited GraphicsPath
 * for drawing. Values arrive through the constructor, the property setters or LoadAttribute; the
 * setters only store values, and the path is rebuilt from them in OnChanged, before listeners are
 * told, and in Reset. AddXmlAttributes writes the same three values back out.
 */
using System;
using System.Xml;
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Summary description for EllipseGeometry.
	/// </summary>
	public class EllipseGeometry:Geometry
	{
		public EllipseGeometry():base()
		{
		}

		public EllipseGeometry(Point center, double radiusX, double radiusY)
		{
			_center = new Point(center);
			_radiusX = radiusX;
			_radiusY = radiusY;
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			switch(dp.ToString())
			{
				case "CENTER":
					_center = Point.PointFromString(AttributeValue);
					break;
				case "RADIUSX":
					_radiusX = System.Convert.ToDouble(AttributeValue);
					break;
				case "RADIUSY":
					_radiusY = System.Convert.ToDouble(AttributeValue);
					break;
				default:
					base.LoadAttribute (dp, AttributeValue);
					break;
			}
			return true;
		}
		private Point _center;
		private double _radiusX;
		private double _radiusY;

		public Point Center
		{
			get
			{
				return _center;
			}
			set
			{
				_center=value;
			}
		}

		public double RadiusX {
			get
			{
				return _radiusX;
			}
			set
			{
				_radiusX=value;
			}
		}

		public double RadiusY {
			get
			{
				return _radiusY;
			}
			set
			{
				_radiusY=value;
			}
		}

		private void ReloadPathData()
		{
			graphicsPath.Reset();
			// The bounding rectangle starts at center minus radii: center (10, 20) with radii 5
			// and 3 gives a rectangle at (5, 17) of size 10 by 6, narrowed to float.
			graphicsPath.AddEllipse(new System.Drawing.RectangleF((float)(_center.X-_radiusX),(float)(_center.Y-_radiusY),(float)(_radiusX*2), (float)(_radiusY*2)));
		}

		protected override void OnChanged()
		{
			ReloadPathData();
			base.OnChanged();
		}
		internal override void Reset()
		{
			ReloadPathData();
		}

		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);
			// Center is written as X, one space, then Y, using default number formatting.
			string theValue = _center.X+"";
			theValue += " ";
			theValue += _center.Y+"";
			AddAttribute(thisElement, "Center", theValue);
			AddAttribute(thisElement, "RadiusX", _radiusX+"");
			AddAttribute(thisElement, "RadiusY", _radiusY+"");
		}
	}
}
