/*
 * A rectangle geometry keeps a Rect and two radii. It rebuilds its drawing path from the Rect
 * whenever the base signals a change or a reset. When written out, the radii become attributes and
 * the Rect becomes a nested property element.
 */
namespace MSAvalon.Windows.Media
{
	public class RectangleGeometry : Geometry 
	{
		private double _radiusX;
		private double _radiusY;
		protected Rect _rect = new Rect();

		public RectangleGeometry() : base(){}

		public RectangleGeometry(Rect rect) : base()
		{
			_rect = new Rect(rect);
		}
		
		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			base.LoadAttribute(dp, AttributeValue);	
			return true;
		}

		/// <summary>
		/// Setting Rect does not touch the path. The path only follows on the next OnChanged or
		/// Reset.
		/// </summary>
		public virtual Rect Rect {get {return _rect;} set {_rect = value;}}
		public double RadiusX {get {return _radiusX;} set {_radiusX = value;}}
		public double RadiusY {get {return _radiusY;} set {_radiusY = value;}}


		/// <summary>
		/// Empties the path and adds the current Rect as a plain rectangle; RadiusX and RadiusY
		/// do not affect the path.
		/// </summary>
		private void ReloadPathData()
		{
			graphicsPath.Reset();

			graphicsPath.AddRectangle(this.Rect.RectAsRectangleF());

		}
		protected override void OnChanged()
		{
			// The path is rebuilt before the base call, so whatever the base does on change
			// already sees the current rectangle.
			ReloadPathData();
			
			base.OnChanged ();
		}
		internal override void Reset()
		{
			ReloadPathData();
		}

		internal override void AddXmlAttributes(System.Xml.XmlElement thisElement) 
		{
			base.AddXmlAttributes(thisElement);

			// NaN radii are left out. The fields start at 0.0, not NaN, so radii that were never
			// set are still written as 0.
			if (!System.Double.IsNaN(_radiusX)) AddAttribute(thisElement, "RadiusX", _radiusX.ToString());
			if (!System.Double.IsNaN(_radiusY)) AddAttribute(thisElement, "RadiusY", _radiusY.ToString());	

			System.Xml.XmlElement propNode;
			// The Rect is nested as RectangleGeometry.Rect containing a Rect element with X, Y,
			// Width and Height attributes, each formatted by ToString in the current culture.
			propNode = AddXmlElement("RectangleGeometry.Rect", thisElement);

			System.Xml.XmlElement dataNode;
			dataNode = AddXmlElement("Rect", propNode);
			AddAttribute(dataNode, "X", _rect.X.ToString());
			AddAttribute(dataNode, "Y", _rect.Y.ToString());
			AddAttribute(dataNode, "Width", _rect.Width.ToString());
			AddAttribute(dataNode, "Height", _rect.Height.ToString());
		}		
	}
}
