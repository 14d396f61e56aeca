/*
 * Draws a closed figure through a list of points read from the POINTS attribute. LoadPointValues
 * pairs the tokens into points and, at the same time, rebuilds the hit-test path and the bounding
 * box from them. DrawXAML builds a closed GraphicsPath from the stored points and hands it to
 * DrawFigure, and AddXmlAttributes writes the points back as space-separated numbers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Xml;
using NORROTO;
using MSAvalon.Windows;
using MSAvalon.Windows.Media;

namespace MSAvalon.Windows.Shapes
{	
	public class Polygon : MSAvalon.Windows.Shapes.Shape
    {
		public static DependencyProperty PointsProperty = new DependencyProperty("POINTS");

        public Polygon()
        {
        }

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "POINTS":
					return PointsProperty;

			}
			return base.DependencyPropertyFromString(DepName);
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == PointsProperty)
				SetValue(dp, LoadPointValues(AttributeValue));
			else
				base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		private PointCollection LoadPointValues(string stringValues)
		{
			_graphicsPathForHitTest = new GraphicsPath();
			StringCollection tokens = MiscStrings.StringListFromString(stringValues);
			// The array holds tokens.Count/2 points and the loop reads x,y pairs, stepping j by
			// two, so an odd last token is dropped: five tokens give two points.
			PointF [] pts = new PointF[tokens.Count/2];
			PointCollection points = new PointCollection();
			int i = 0;

			for(int j = 0; j < tokens.Count-1; j++)
			{
				float x = Convert.ToSingle(tokens[j]);
				float y = Convert.ToSingle(tokens[j+1]);
				pts[i].X = x;
				pts[i].Y = y;

				points.Add(new Point(x, y));
				j++;
				i++;
			}
			// AddPolygon closes the figure back to the first point, and _bbox becomes the bounds
			// of that closed shape.
			_graphicsPathForHitTest.AddPolygon(pts);
			_bbox = _graphicsPathForHitTest.GetBounds();

			return points;
		}

		public PointCollection Points
		{
			get
			{
				return GetValue(PointsProperty) as PointCollection;
			}
			set
			{
				// The setter only stores the collection; unlike LoadPointValues it does not
				// rebuild the hit-test path or _bbox.
				SetValue(PointsProperty, value);
			}
		}

		/// <summary>
		/// Fills and outlines the figure through Points.
		/// </summary>
		internal override bool DrawXAML(Graphics g)
		{
			PointCollection points = Points;
			if (points == null)
				return true;

			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(points.PointCollectionAsPointF());
			DrawFigure(g, path);
			return true;
		}

		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);

			PointCollection points = GetValue(Polygon.PointsProperty) as PointCollection;
			if(points == null)
				return;

			PointF [] pts = points.PointCollectionAsPointF();
			string val = "";
			// Each point adds "x y " in the current culture's number format, so (1,2),(3,4) gives
			// "1 2 3 4 " with a trailing space.
			for(int i = 0; i < points.Count; i++)
			{
				val += pts[i].X.ToString();
				val += " ";
				val += pts[i].Y.ToString();
				val += " ";
			}
			AddAttribute(thisElement, "Points", val);
		}
    }
}
