using MSAvalon.Windows;

namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Paints an area with a radial gradient. The colors of the gradient emanate from a single point and radiate outward in all directions. 
	/// The gradient stops define the colors at a particular distance from the origin the gradient is centered on.
	/// </summary>
	public class RadialGradientBrush : GradientBrush
	{
		private double _radiusX;
		private double _radiusY;
		private Point _center = new Point();

		public RadialGradientBrush():base(){}

		/// <summary>
		/// Constructor takes a starting color and an ending color
		/// </summary>
		public RadialGradientBrush(
			System.Drawing.Color startColor, 
			System.Drawing.Color endColor
			)
		{
			GradientStop w = new GradientStop();
			w.Color = startColor;
			GradientStops.Add(w);

			w = new GradientStop();
			w.Color = endColor;
			GradientStops.Add(w);
		}

		/// <summary>
		/// Center and radii are not read from markup here; every attribute goes to the base brush.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{
			base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		public Point Center {get {return _center;} set {_center = value;}}
		public double RadiusX {get {return _radiusX;} set {_radiusX = value;}}
		public double RadiusY {get {return _radiusY;} set {_radiusY = value;}}
	}
}
