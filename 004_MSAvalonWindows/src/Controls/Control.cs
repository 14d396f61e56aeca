/*
 * Base class for drawable controls: it holds brush and font settings as dependency properties and
 * turns them into System.Drawing objects for painting. Getters fall back to defaults when a value
 * is unset: Normal weight, size 10, family "Arial", and a black border set in the constructor.
 * LoadAttribute parses background and font size text from markup and hands every other attribute
 * to its base class. DrawRoundedRect builds a rounded-rectangle path, fills it (a solid brush
 * becomes a two-colour gradient) and outlines it. GetFont builds a GDI+ font from the font
 * properties.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Serialization;
using NORROTO;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MSAvalon.Windows.Controls
{
	/// <summary>
	/// Summary description for Control.
	/// </summary>
	public class Control : FrameworkElement
	{
		public static DependencyProperty BackgroundProperty=new DependencyProperty("BACKGROUND");
		public static DependencyProperty BorderBrushProperty=new DependencyProperty("BORDERBRUSH");
		public static DependencyProperty FontSizeProperty=new DependencyProperty("FONTSIZE");
		public static DependencyProperty FontWeightProperty=new DependencyProperty("FONTWEIGHT");
		public static DependencyProperty FontFamilyProperty=new DependencyProperty("FONTFAMILY");

		public Control()
		{
			// Every control begins with a black border brush, so BorderBrush is non-null until it
			// is cleared.
			SetValue(BorderBrushProperty,MSAvalon.Windows.Media.Brushes.Black);
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch(DepName)
			{
				case "FONTSIZE":
					return FontSizeProperty;
				case "BACKGROUND":
					return BackgroundProperty;
				case "BORDERBRUSH":
					return BorderBrushProperty;
				case "FONTWEIGHT":
					return FontWeightProperty;
				case "FONTFAMILY":
					return FontFamilyProperty;
				default :
					return base.DependencyPropertyFromString (DepName);
			}
		}
		/// <summary>
		/// public props
		/// </summary>
		public FontWeight FontWeight
		{
			get
			{
				object o=GetValue(FontWeightProperty);
				if(o==null)
					return FontWeight.Normal;
				
				return (FontWeight)o;
			}
			set {SetValue(FontWeightProperty,value);}
		}

		public FontSize FontSize
		{
			get
			{
				object o=GetValue(FontSizeProperty);
				if(o==null)
					return new FontSize(10);
				return (FontSize)o;
			}
			set {SetValue(FontSizeProperty,value);}
		}

		public string FontFamily 
		{
			get
			{
				object o=GetValue(FontFamilyProperty);
				if (o!=null)
					return o.ToString();
				return "Arial";
			}
			set {SetValue(FontFamilyProperty,value);}
		}

		public virtual MSAvalon.Windows.Media.Brush Background
		{
			get {return (MSAvalon.Windows.Media.Brush)GetValue(BackgroundProperty);}
			set {SetValue(BackgroundProperty,value);}
		}

		public MSAvalon.Windows.Media.Brush BorderBrush
		{
			get {return (MSAvalon.Windows.Media.Brush)GetValue(BorderBrushProperty);}
			set {SetValue(BorderBrushProperty,value);}
		}
		
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if(dp==BackgroundProperty)
			{
				// A known colour name is tried first; if none matches, the text goes to the
				// SolidColorBrush constructor.
				MSAvalon.Windows.Media.Brush brush=MSAvalon.Windows.Media.Brushes.SolidColorBrushFromName(AttributeValue);
				if(brush==null)
					brush=new SolidColorBrush(AttributeValue);
				SetValue(BackgroundProperty,brush);
			}
			else if(dp==FontSizeProperty)
				FontSize=new FontSize(AttributeValue);
			else
				return base.LoadAttribute(dp, AttributeValue);

			return true;
		}

		/// <summary>
		/// Draws a Rounded Rectangle based on a Graphics surface
		/// </summary>
		internal void DrawRoundedRect(Graphics g,
			float Rx, float Ry,
			float X, float Y,
			float width, float height,
			System.Drawing.Brush brush,System.Drawing.Pen pen,float gradientAngle)
		{

			System.Drawing.Drawing2D.GraphicsPath gp =
				new System.Drawing.Drawing2D.GraphicsPath();

			// If one radius is zero the other is copied; when both are zero the corners stay
			// square.
			if (Rx == 0)
				Rx = Ry;
			
			if (Ry == 0)
				Ry = Rx;

			// Winding fill, so the region covers the whole shape.
			gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;

			if ( Rx * 2 > Width.Value)
				Rx = width/2;
			if ( Ry * 2 > Height.Value)
				Ry = height/2;


			// Traces clockwise from the top edge: each arc begins at the end point of the line
			// before it. With X=0, Y=0, width=100, height=50, Rx=Ry=10, the top line runs
			// (10,0)-(90,0) and the first arc uses the box at (80,0), 20 by 20, from 270 to 360
			// degrees.
			gp.AddLine(X + Rx, Y, X + width - Rx, Y);
			gp.AddArc(gp.GetLastPoint().X - Rx, gp.GetLastPoint().Y,
				Rx * 2, Ry * 2, 270, 90);
			gp.AddLine(gp.GetLastPoint().X, gp.GetLastPoint().Y,
				X + width, Y + height - Ry);
			gp.AddArc(gp.GetLastPoint().X - Rx*2, gp.GetLastPoint().Y - Ry,
				Rx * 2, Ry * 2, 0, 90);
			gp.AddLine(gp.GetLastPoint().X, gp.GetLastPoint().Y,
				X + Rx, Y + height);
			gp.AddArc(gp.GetLastPoint().X - Rx, gp.GetLastPoint().Y - Ry * 2,
				Rx * 2, Ry * 2, 90, 90);
			gp.AddLine(gp.GetLastPoint().X, gp.GetLastPoint().Y, X, Y + Ry);
			gp.AddArc(gp.GetLastPoint().X, gp.GetLastPoint().Y - Ry,
				Rx * 2, Ry * 2, 180, 90);


			Region reg=new Region(gp);
			
			if((brush as SolidBrush)!=null)
			{
				// Each channel moves 50 toward the middle: a channel at 255 drops to 205 and sets
				// closerToWhite, any other rises by 50, capped at 255. For (255,100,230):
				// (205,150,255).
				bool closerToWhite=false;
				int red=((SolidBrush)brush).Color.R;
				int green=((SolidBrush)brush).Color.G;
				int blue=((SolidBrush)brush).Color.B;
				
				// bringing closer
				if(red==255)
				{
					red-=50;
					closerToWhite=true;
				}
				else
				{
					red+=50;
				}

				if(green==255)
				{
					green-=50;
					closerToWhite=true;
				}
				else
				{
					green+=50;
				}
				
				if(blue==255)
				{
					blue-=50;
					closerToWhite=true;
				}
				else
				{
					blue+=50;
				}
				if(red>255)
					red=255;

				if(green>255)
					green=255;

				if(blue>255)
					blue=255;

				Color newColor=Color.FromArgb(((SolidBrush)brush).Color.A,red,green,blue);
				System.Drawing.Drawing2D.LinearGradientBrush lgb=null;

				// The gradient always runs from the darker colour to the lighter one at
				// gradientAngle: original then lightened, or, when a channel was 255, lightened
				// then original.
				if ( !closerToWhite)
					lgb=new System.Drawing.Drawing2D.LinearGradientBrush(reg.GetBounds(g),((SolidBrush)brush).Color, newColor,gradientAngle);
				else
					lgb=new System.Drawing.Drawing2D.LinearGradientBrush(reg.GetBounds(g),newColor, ((SolidBrush)brush).Color,gradientAngle);

				g.FillRegion(lgb,reg);
			}
			else
				if(brush!=null)
				g.FillRegion(brush,reg);
			
			// The outline is drawn after the fill so it stays on top.
			if(pen!=null)
				g.DrawPath(pen,gp);

		}


		protected Font GetFont()
		{
			StringFormat stringFormat= new StringFormat();
			
			System.Drawing.FontStyle drawingFontStyle=System.Drawing.FontStyle.Regular;
			FontWeight avalonFontWeight=FontWeight;

			// Only Bold is mapped; any other weight gives a Regular font.
			if(avalonFontWeight==MSAvalon.Windows.FontWeight.Bold)
				drawingFontStyle=System.Drawing.FontStyle.Bold;
			
			// The size passed to Font is FontSize.Pixels.
			return  new Font(FontFamily,(float)FontSize.Pixels,drawingFontStyle);
		}

	}
}
