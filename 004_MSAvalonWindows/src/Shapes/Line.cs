/*
 * Draws a straight line between (X1, Y1) and (X2, Y2), each coordinate stored as a Length under
 * its own DependencyProperty. Attribute loading maps the names X1, Y1, X2 and Y2 to those
 * properties and parses the text with the Length string constructor; other names go to Shape.
 * MeasureCore turns the endpoints into a bounding box, DrawXAML strokes the segment and records
 * hit-test values, and AddXmlAttributes writes the four coordinates back after the base
 * attributes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using MSAvalon.Windows;

namespace MSAvalon.Windows.Shapes
{	
	public class Line : MSAvalon.Windows.Shapes.Shape
    {
		public static DependencyProperty X1Property = new DependencyProperty("X1");
		public static DependencyProperty X2Property = new DependencyProperty("X2");
		public static DependencyProperty Y1Property = new DependencyProperty("Y1");
		public static DependencyProperty Y2Property = new DependencyProperty("Y2");

        public Line()
        {
        }

		public Length X1
		{
			get
			{
				return (Length)GetValue(X1Property);
			}
			set
			{
				SetValue(X1Property, value);
			}
		}

		public Length Y1
		{
			get
			{
				return (Length)GetValue(Y1Property);
			}
			set
			{
				SetValue(Y1Property, value);
			}
		}

		public Length X2
		{
			get
			{
				return (Length)GetValue(X2Property);
			}
			set
			{
				SetValue(X2Property, value);
			}
		}

		public Length Y2
		{
			get
			{
				return (Length)GetValue(Y2Property);
			}
			set
			{
				SetValue(Y2Property, value);
			}
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "X1":
					return X1Property;

				case "Y1":
					return Y1Property;

				case "X2":
					return X2Property;

				case "Y2":
					return Y2Property;

			}
			return base.DependencyPropertyFromString(DepName);
		}

		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			// Coordinates pass through Length parsing, so "1in" is stored as 96 pixels and "9pt"
			// as 12; the method returns true whichever branch runs.
			if ( (dp == X1Property) || (dp == X2Property) || (dp == Y1Property) || (dp == Y2Property) )
				SetValue(dp, new Length(AttributeValue));
			else
				base.LoadAttribute(dp, AttributeValue);
			return true;
		}

		protected override Size MeasureCore(Size availableSize)
		{
			// The box takes the smaller coordinate as its origin and the difference as its size,
			// so X1=10, X2=4 gives X=4, Width=6; equal ends give zero width.
			if(X1.Value < X2.Value)
			{
				_bbox.X = (float)X1.Value;
				_bbox.Width = (float)(X2.Value - X1.Value);
			}
			else
			{
				_bbox.X = (float)X2.Value;
				_bbox.Width = (float)(X1.Value - X2.Value);
			}

			if(Y1.Value < Y2.Value)
			{
				_bbox.Y = (float)Y1.Value;
				_bbox.Height = (float)(Y2.Value - Y1.Value);
			}
			else
			{
				_bbox.Y = (float)Y2.Value;
				_bbox.Height = (float)(Y1.Value - Y2.Value);
			}

			return new Size(_bbox.Width, _bbox.Height);
		}

		internal override bool DrawXAML(Graphics g)
		{
			float x1 = (float)X1.Value;
			float x2 = (float)X2.Value;
			float y1 = (float)Y1.Value;
			float y2 = (float)Y2.Value;
			Brush brush = GetBrush(Stroke);
			float strokeThickness = (float)StrokeThickness.Value;
			// Only a PathGradientBrush stroke is drawn in this block, using a pen of its first
			// interpolation color and the stroke thickness.
			if(brush != null)
			{
				PathGradientBrush pgBrush = brush as PathGradientBrush;
				if(pgBrush != null)
				{
					Pen p = new Pen(pgBrush.InterpolationColors.Colors[0]);
					p.Width = strokeThickness;
					g.DrawLine(p, new PointF(x1, y1), new PointF(x2, y2));
					p.Dispose();
				}
			}

			UpdateHitTestValues(x1, y1, x2, y2, g);

			// The pen from GetFillPen draws the same segment and is disposed right after use.
			Pen pen = GetFillPen();
			if(pen != null)
			{
				g.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
				pen.Dispose();
			}

			return true;
		}

		internal override void AddXmlAttributes(XmlElement thisElement)
		{
			base.AddXmlAttributes(thisElement);
			AddLengthAttribute(Line.X1Property, thisElement, "X1");
			AddLengthAttribute(Line.X2Property, thisElement, "X2");
			AddLengthAttribute(Line.Y1Property, thisElement, "Y1");
			AddLengthAttribute(Line.Y2Property, thisElement, "Y2");
		}
	}
}
