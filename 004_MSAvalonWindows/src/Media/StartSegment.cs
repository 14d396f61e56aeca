/*
 * A path segment holding one Point, set from a POINT attribute or the property, and written back
 * as a Point attribute on an element named by Name.
 */
using NORROTO;

namespace MSAvalon.Windows.Media
{
	public class StartSegment : PathSegment
	{
		Point _point = new Point();

		public StartSegment() : base(){}

		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			// Only the exact key POINT is taken here, and every other key goes to the base.
			switch(dp.ToString()) 
			{
				case "POINT":
					_point = MSAvalon.Windows.Point.PointFromString(AttributeValue);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			return true;
		}

		public Point Point {get {return _point;} set {_point = value;}}
	
		internal override void Serialize(System.Xml.XmlNode parentNode) 
		{		
			System.Xml.XmlElement newNode;
			newNode = AddXmlElement(Name, parentNode);
			AddPointAttribute(newNode, "Point", _point);
		}		
	}
}
