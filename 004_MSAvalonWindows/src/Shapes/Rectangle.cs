/*
 * Draws a rectangle, with optionally rounded corners, from Length values for left, top, width,
 * height and the two corner radii. Attribute names, including the short forms X, Y, WIDTH, HEIGHT,
 * RX and RY, map to six DependencyProperty fields and are parsed with the Length string
 * constructor. MeasureCore sets the bounding box from those values and reports its size as the
 * desired size. DrawXAML records hit-test values, fills with the fill brush and outlines with the
 * fill pen, using plain rectangle calls when both radii are zero and DrawRoundedRect otherwise;
 * Reset copies RadiusX into an unset RadiusY.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using MSAvalon.Windows;

namespace MSAvalon.Windows.Shapes
{	
	public class Rectangle : MSAvalon.Windows.Shapes.Shape
    {
		public static DependencyProperty RadiusXProperty = new DependencyProperty("RADIUSX");
		public static DependencyProperty RadiusYProperty = new DependencyProperty("RADIUSY");
		public static DependencyProperty RectangleHeightProperty = new DependencyProperty("RECTANGLEHEIGHT");
		public static DependencyProperty RectangleWidthProperty = new DependencyProperty("RECTANGLEWIDTH");
		public static DependencyProperty RectangleLeftProperty = new DependencyProperty("RECTANGLELEFT");
		public static DependencyProperty RectangleTopProperty = new DependencyProperty("RECTANGLETOP");

        public Rectangle()
        {
             
            
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// Both groups are parsed with the Length string constructor, so "1in" becomes 96
			// pixels; any other property goes to Shape, and the method returns true either way.
			if( dp == RectangleLeftProperty ||
				dp == RectangleTopProperty ||
				dp == RectangleWidthProperty ||
				dp == RectangleHeightProperty)
					SetValue(dp, new Length(AttributeValue));
			else if(dp == RadiusXProperty || dp == RadiusYProperty)
				SetValue(dp, new Length(AttributeValue));
			else
				base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		protected override Size MeasureCore(Size availableSize)
		{
			// Normally this method should call MeasureCore on all the children
			// and either give all of them availableSize or give them space
			// according to their flow. In this XAML implementation, there is no
			// flow processing and we don't really want Rectangles "wasting"
			// space outside the area that they are drawing into, so implicitly, our
			// DesiredSize becomes our availableSize.

			// We still make this call on the off chance that someone has put
			// content inside the Rectangle.
			base.MeasureCore(availableSize);

			// Left and top come through GetLengthValue, while width and height are copied only
			// when their own property holds a value, otherwise _bbox keeps its previous width or
			// height; no fallback to WidthProperty or HeightProperty is made here, unlike the
			// RectangleWidth and RectangleHeight getters.
			_bbox.X = (float )RectangleLeft.Value;
			_bbox.Y = (float )RectangleTop.Value;

			object rw = GetValue(RectangleWidthProperty);
			if(rw != null)
				_bbox.Width = (float)((Length)rw).Value;

			object rh = GetValue(RectangleHeightProperty);
			if(rh != null)
				_bbox.Height = (float)((Length)rh).Value;

			// The desired size is the box size whatever was offered, so RectangleWidth 40 and
			// RectangleHeight 20 give (40, 20).
			availableSize.Width = _bbox.Width;
			availableSize.Height = _bbox.Height;

			return availableSize;
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			// The short names X, Y, WIDTH, HEIGHT, RX and RY map to the same properties as the
			// long ones; any other name is resolved by Shape.
			switch (DepName)
			{
				case "RECTANGLEHEIGHT":
				case "HEIGHT":
					return RectangleHeightProperty;

				case "RECTANGLEWIDTH":
				case "WIDTH":
					return RectangleWidthProperty;

				case "RECTANGLELEFT":
				case "X":
					return RectangleLeftProperty;

				case "RECTANGLETOP":
				case "Y":
					return RectangleTopProperty;

				case "RADIUSX":
				case "RX":
					return RadiusXProperty;

				case "RADIUSY":
				case "RY":
					return RadiusYProperty;

			}
			return base.DependencyPropertyFromString(DepName);
		}


		public Length RectangleLeft
		{
			get
			{
				return GetLengthValue(RectangleLeftProperty);
			}
			set
			{
				SetValue(RectangleLeftProperty, value);
			}
		}

		public Length RectangleTop
		{
			get
			{
				return GetLengthValue(RectangleTopProperty);
			}
			set
			{
				SetValue(RectangleTopProperty, value);
			}
		}

		public Length RectangleWidth
		{
			get
			{
				// Falls back to the shared WidthProperty, then to a zero-pixel Length when neither
				// is set.
				object value = GetValue(RectangleWidthProperty);
				if(value == null)
					value = GetValue(WidthProperty);
				if(value == null)
					return new Length(0.0);
				return (Length)value;
			}
			set
			{
				SetValue(RectangleWidthProperty, value);
			}
		}

		public Length RectangleHeight
		{
			get
			{
				// Same fallback as RectangleWidth: its own property, then HeightProperty, then a
				// zero-pixel Length.
				object value = GetValue(RectangleHeightProperty);
				if(value == null)
					value = GetValue(HeightProperty);
				if(value == null)
					return new Length(0.0);
				return (Length)value;
			}
			set
			{
				SetValue(RectangleHeightProperty, value);
			}
		}

		public Length RadiusX
		{
			get
			{
				return GetLengthValue(RadiusXProperty);
			}
			set
			{
				SetValue(RadiusXProperty, value);
			}
		}

		public Length RadiusY
		{
			get
			{
				return GetLengthValue(RadiusYProperty);
			}
			set
			{
				SetValue(RadiusYProperty, value);
			}
		}

		internal void DrawRoundedRect(Graphics g, float Rx, float Ry, float X, float Y, float width, float height, Brush brush, Pen pen) 
		{
			// A zero radius takes the other one's value, so RX=8 with RY=0 draws 8 by 8 corners;
			// DrawXAML never calls this with both radii zero.
			GraphicsPath graphics = new GraphicsPath();
			// Start at lower left             
			if(Rx == 0)
				Rx = Ry;
			if(Ry == 0)
				Ry = Rx;
			graphics.FillMode = FillMode.Winding;

			// A radius larger than half a side is clamped to half, so width 40 with Rx 30 gives Rx
			// 20; DrawXAML passes RectangleWidth.Value and RectangleHeight.Value as width and
			// height, so each test and its clamp use the same number.
			if(Rx * 2 > RectangleWidth.Value)
				Rx = width / 2.0f;
			if(Ry * 2 > RectangleHeight.Value)
				Ry = height / 2.0f;

			// Line from lower left to lower right 
			graphics.AddLine(X + Rx, Y, X + width - Rx, Y); 
			// Lower right Arc 
			graphics.AddArc(graphics.GetLastPoint().X - Rx, graphics.GetLastPoint().Y, Rx * 2, Ry * 2, 270, 90);
			// Line from lower right to upper right 
			graphics.AddLine(graphics.GetLastPoint().X, graphics.GetLastPoint().Y, X + width, Y + height - Ry); 
			// Upper right Arc 
			graphics.AddArc(graphics.GetLastPoint().X - Rx * 2, graphics.GetLastPoint().Y - Ry, Rx * 2, Ry * 2, 0, 90);  
			// Line From upper right to upper left 
			graphics.AddLine(graphics.GetLastPoint().X, graphics.GetLastPoint().Y, X + Rx, Y + height); 
			// Upper left Arc 
			graphics.AddArc(graphics.GetLastPoint().X - Rx, graphics.GetLastPoint().Y - Ry * 2, Rx * 2, Ry * 2, 90, 90); 
			// Line from upper left to lower left 
			graphics.AddLine(graphics.GetLastPoint().X, graphics.GetLastPoint().Y, X, Y + Ry); 
			// Lower left Arc 
			graphics.AddArc(graphics.GetLastPoint().X, graphics.GetLastPoint().Y - Ry, Rx * 2, Ry * 2, 180, 90); 

			// The outline is traced as four lines and four quarter arcs, each arc in a box of 2Rx
			// by 2Ry with start angles 270, 0, 90 and 180; the brush fills a Region built from the
			// path and the pen draws the path itself.
			Region region = new Region(graphics);

			if(brush != null)
				g.FillRegion(brush, region);
			if(pen != null)
				g.DrawPath(pen, graphics);
		}

		internal override bool DrawXAML(Graphics g)
		{
			float height = (float)RectangleHeight.Value;
			float width = (float)RectangleWidth.Value;
			float top = (float) RectangleTop.Value;
			float left = (float)RectangleLeft.Value;
			float rx = (float)RadiusX.Value;
			float ry = (float)RadiusY.Value;

			// Hit-test values use the plain rectangle even when the corners are rounded.
			UpdateHitTestValues(new RectangleF(left, top, width, height), g);

			Brush brush = GetFillBrush();
			if(brush != null)
			{
				PathGradientBrush pgBrush = brush as PathGradientBrush;
				if(pgBrush != null)
				{
					// This is a remedy for PathGradientBrush and FillRectangle(x) :
					// temporarely change the Graphics' Clip to our bounding box, fill the
					// shape with a solid brush, then restore the Clip.
					Region origRegion = g.Clip;
					Region newRegion = new Region(this._bbox);
					g.SetClip(newRegion, CombineMode.Intersect);
					// With both radii zero the plain GDI+ rectangle call is used; a single nonzero
					// radius is enough to go through DrawRoundedRect, which copies it to the
					// other.
					if(rx == 0 && ry == 0)
						g.FillRectangle(new SolidBrush(pgBrush.InterpolationColors.Colors[0]), left, top, width, height);
					else
						DrawRoundedRect(g, rx, ry, left, top, width, height, new SolidBrush(pgBrush.InterpolationColors.Colors[0]), null);
					g.Clip = origRegion;
				}

				if(rx == 0 && ry == 0)
					g.FillRectangle(brush, left, top, width, height);
				else
					DrawRoundedRect(g, rx, ry, left, top, width, height, brush, null);
			}

			Pen pen = GetFillPen();
			if(pen != null)
			{
				// The outline follows the same plain-or-rounded choice, passing a null brush so
				// DrawRoundedRect only draws the path.
				if(rx == 0 && ry == 0)
					g.DrawRectangle(pen, left, top, width, height);
				else
					DrawRoundedRect(g, rx, ry, left, top, width, height, null, pen);
			}

			return true;
		}

		public override void Reset()
		{
			base.Reset();
			// A rectangle given only RX gets RY equal to it, so RX="5" alone yields 5 by 5
			// corners.
			if(GetValue(RadiusXProperty) != null && GetValue(RadiusYProperty) == null)
				SetValue(RadiusYProperty, RadiusX);
		}

		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);
			// The six Length properties are written after the base attributes, under their long
			// names.
			AddLengthAttribute(Rectangle.RectangleLeftProperty, thisElement, "RectangleLeft");
			AddLengthAttribute(Rectangle.RectangleTopProperty, thisElement, "RectangleTop");
			AddLengthAttribute(Rectangle.RectangleWidthProperty, thisElement, "RectangleWidth");
			AddLengthAttribute(Rectangle.RectangleHeightProperty, thisElement, "RectangleHeight");
			AddLengthAttribute(Rectangle.RadiusXProperty, thisElement, "RadiusX");
			AddLengthAttribute(Rectangle.RadiusYProperty, thisElement, "RadiusY");
		}
	}
}
