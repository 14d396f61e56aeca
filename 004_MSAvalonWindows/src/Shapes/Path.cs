/*
 * Draws a figure described by a Geometry held in the Data property. An attribute named DATA or D
 * is parsed by PathGeometry.ParseCommands into that geometry; DrawXAML fills it with the fill
 * brush, records hit-test values from its graphics path, then outlines it with the fill pen,
 * walking nested GeometryCollection items recursively. Reset gives a path with neither brush nor
 * pen a black fill, and AddXmlAttributes writes the geometry either as a child element or as
 * attributes on the path element.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using MSAvalon.Windows;
using MSAvalon.Windows.Media;
using System.Xml;
using NORROTO;

namespace MSAvalon.Windows.Shapes
{	
	public class Path : MSAvalon.Windows.Shapes.Shape
    {
		public static DependencyProperty DataProperty = new DependencyProperty("DATA");

        public Path()
        {
        }

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "DATA":
				case "D":
					return DataProperty;
			}
			return base.DependencyPropertyFromString(DepName);
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == DataProperty)
				SetValue(dp, LoadData(AttributeValue));
			else
				base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		/// <summary>
		/// Parsing happens once at load; the resulting PathGeometry is stored and reused on each
		/// draw.
		/// </summary>
		private Geometry LoadData(string data)
		{
			PathGeometry geom = new PathGeometry();			
			geom.ParseCommands(data);

			return geom;
		}

		/// <summary>
		/// The path asks for all of the space offered rather than measuring its geometry.
		/// </summary>
		protected override Size MeasureCore(Size availableSize)
		{
			return availableSize;
		}

		protected override void ArrangeCore(Size finalSize)
		{
			base.ArrangeCore(finalSize);
		}

		internal override bool DrawXAML(Graphics g)
		{
			// A path without Data has nothing to draw.
			if(this.Data == null)
				return true;
			System.Drawing.Brush brush = GetFillBrush();
			
			if(brush != null)
			{
				PathGradientBrush pgBrush = brush as PathGradientBrush;
				if(pgBrush != null)
				{
					// This is a remedy for PathGradientBrush and FillPath( ... Path ... ) :
					// temporarely change the Graphics' Clip to our bounding box, fill the
					// shape with a solid brush, then restore the Clip.
					Region origRegion = g.Clip;
					Region newRegion = new Region(this._bbox);
					g.SetClip(newRegion, CombineMode.Intersect);
					DrawGeometry(g, new SolidBrush(pgBrush.InterpolationColors.Colors[0]), this.Data);
					g.Clip = origRegion;
				}
				else
				{
					DrawGeometry(g, brush, this.Data);
					brush.Dispose();
				}

				// Hit-test values come from the geometry's own graphics path and are updated only
				// when a fill brush exists.
				UpdateHitTestValues(this.Data.graphicsPath, g);
			}

			Pen pen = GetFillPen();
			if(pen != null)
			{
				DrawGeometry(g, pen, this.Data);
				pen.Dispose();
			}

			return true;
		}
		
		private void DrawGeometry(Graphics g, System.Drawing.Brush brush, Geometry geometry)
		{
			// A collection is flattened by recursion, so nested collections fill each leaf
			// geometry in order with the same brush.
			GeometryCollection gc = (geometry as GeometryCollection);
			if(gc != null)
			{
				for(int i = 0; i < gc.Count; i++)
					DrawGeometry(g, brush, gc[i]);
				return;
			}
			g.FillPath(brush, geometry.graphicsPath);
		}

		private void DrawGeometry(Graphics g, Pen pen, Geometry geometry)
		{
			GeometryCollection gc = (geometry as GeometryCollection);
			if(gc != null)
			{
				for(int i = 0; i < gc.Count; i++)
					DrawGeometry(g, pen, gc[i]);
				return;
			}
			g.DrawPath(pen, geometry.graphicsPath);
		}

		public Geometry Data
		{
			get
			{
				return GetValue(DataProperty) as MSAvalon.Windows.Media.Geometry;
			}
			set
			{
				SetValue(DataProperty, value);
			}
		}

		public override void Reset()
		{
			base.Reset();
			System.Drawing.Brush fillBrush = GetFillBrush();
			Pen fillPen = GetFillPen();
			
			// A path with neither a fill brush nor a fill pen would draw nothing, so Fill is set
			// to black; Data is reset afterwards only when present.
			if(fillBrush == null && fillPen == null)
				SetValue(MSAvalon.Windows.Shapes.Shape.FillProperty, MSAvalon.Windows.Media.Brushes.Black);

			if(Data != null)
				Data.Reset();
		}
		
		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);

			MSAvalon.Windows.Media.Geometry geometry = GetValue(Path.DataProperty) as MSAvalon.Windows.Media.Geometry;
			MSAvalon.Windows.Media.PathGeometry pathGeometry = geometry as MSAvalon.Windows.Media.PathGeometry;

			// Verbose mode, or a geometry that is not a PathGeometry, is written as a Path.Data
			// child element; a null geometry writes nothing.
			if(MSAvalon.Windows.FrameworkElement.SerializeVerbose || pathGeometry == null)
			{
				if(geometry != null)
				{
					XmlElement geometryElement = AddXmlElement("Path.Data", thisElement);
					geometry.Serialize(geometryElement);
				}
			}
			else
			{
				// Here the geometry is a PathGeometry, so a Data attribute holding one space is
				// written first and then the geometry adds its own attributes to the same element.
				AddAttribute(thisElement, "Data", " ");
				geometry.AddXmlAttributes(thisElement);
			}
		}
	}
}
