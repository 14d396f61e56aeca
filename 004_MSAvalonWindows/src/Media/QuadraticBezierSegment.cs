/*
 * A quadratic Bezier path segment holds two points, fills them from attribute text and writes them
 * back as Point1 and Point2 attributes on an element named by Name.
 */
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Specifies a curved PathSegment.
	/// </summary>
	public class QuadraticBezierSegment : PathSegment
	{
		private Point _point1 = new Point();
		private Point _point2 = new Point();

		public QuadraticBezierSegment() : base(){}

		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{	
			// Keys are matched exactly on dp.ToString(), so only upper-case POINT1 and POINT2 are
			// taken here. Every other key goes to the base, and true is returned in all cases.
			switch(dp.ToString()) 
			{
				case "POINT1":
					_point1 = Point.PointFromString(AttributeValue);
					break;
				case "POINT2":
					_point2 = Point.PointFromString(AttributeValue);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}

			return true;
		}

		public Point Point1 {get {return _point1;} set {_point1 = value;}}

		public Point Point2 {get {return _point2;} set {_point2 = value;}}	

		internal override void Serialize(System.Xml.XmlNode parentNode) 
		{		
			System.Xml.XmlElement newNode;
			// The segment's Name becomes the element tag, and the two points follow as attributes.
			newNode = AddXmlElement(Name, parentNode);
			AddPointAttribute(newNode, "Point1", _point1);
			AddPointAttribute(newNode, "Point2", _point2);
		}		
	}
}
