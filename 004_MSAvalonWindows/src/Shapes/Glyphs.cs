/*
 * Draws a run of text as a shape whose origin, em size, string and font file come from markup
 * attributes. Reset must run before drawing, because it builds the font (Arial when the font file
 * is missing) and the string format, then measures the text into the bounding box. DrawXAML
 * measures again at the origin, records that rectangle as the hit area and paints the text with
 * the fill brush.
 */
namespace MSAvalon.Windows.Shapes
{
using System;
using System.Xml;
using Drawing=System.Drawing;


public class Glyphs : Shape
{
//FIELDS
public static DependencyProperty OriginXProperty=          new DependencyProperty("ORIGINX");
public static DependencyProperty OriginYProperty=          new DependencyProperty("ORIGINY");
public static DependencyProperty FontRenderingEmSizeProperty=          new DependencyProperty("FONTRENDERINGEMSIZE");
public static DependencyProperty UnicodeStringProperty=          new DependencyProperty("UNICODESTRING");

public static DependencyProperty FontUriProperty=          new DependencyProperty("FONTURI");

/// <summary>
/// This font state is built by Reset and read by MeasureCore and DrawXAML; it stays null until
/// Reset has run.
/// </summary>
Drawing.FontFamily currentFontFamily;Drawing.Font currentFont;
Drawing.Text.PrivateFontCollection privateFontCollection;
Drawing.StringFormat stringFormat;
public Glyphs() 
{
 // The origin starts at (0,0), so text with no X or Y attribute draws at the top-left.
 SetValue(OriginXProperty, new Length(0));
 SetValue(OriginYProperty, new Length(0));
}
//PROPERTIES

#region Attributes
internal override DependencyProperty DependencyPropertyFromString(string DepName)
{
  // Names are matched exactly with no upper-casing here, so only the upper-case spellings and the
  // X, Y and FONT-SIZE aliases are found.
  switch(DepName)
  {
  case "ORIGINX":
  case "X":return Glyphs.OriginXProperty;
  case "ORIGINY":
  case "Y":return Glyphs.OriginYProperty;
  case "FONTRENDERINGEMSIZE":
  case "FONT-SIZE":return Glyphs.FontRenderingEmSizeProperty;
  case "UNICODESTRING":return Glyphs.UnicodeStringProperty;
   case "FONTURI":return Glyphs.FontUriProperty;
  default:  return base.DependencyPropertyFromString(DepName);
  }
}
#endregion
    public Length OriginX{
	 get{ return (Length)GetValue(OriginXProperty);}
	 set{ SetValue(OriginXProperty, value);}}
    public Length OriginY{ get{ return (Length)GetValue(OriginYProperty);}
	 set{ SetValue(OriginYProperty, value);}}
    public FontSize FontRenderingEmSize
    { get 
      { Object o= GetValue(FontRenderingEmSizeProperty); 
        // With no size set, 12 is used.
        if (o!=null) return (FontSize)o;else return new FontSize(12);}
      set {SetValue(FontRenderingEmSizeProperty, value);}
    }

    public String UnicodeString
    { get {return GetValue(UnicodeStringProperty) as String ;}
      set { SetValue(UnicodeStringProperty, value);}
    }
    public System.Uri FontUri
    { get {return GetValue(FontUriProperty)as System.Uri;}
      set { SetValue(FontUriProperty, value);}
    }


internal override bool LoadAttribute(object dp, string AttributeValue)
   {
    if (dp==OriginXProperty||dp==OriginYProperty)
    { SetValue(dp,  new Length(AttributeValue));
    }
    else if (dp==FontRenderingEmSizeProperty)
    { 
      SetValue(dp, new FontSize(AttributeValue));
    }
    else if (dp==UnicodeStringProperty)
    { 
      SetValue(dp, AttributeValue);
    }
    else if(dp==FontUriProperty)
    { string syswindir=Environment.GetFolderPath(Environment.SpecialFolder.System);
      // Turns the system folder into the fonts folder by deleting "System32" in any case and
      // appending "Fonts\", so C:\Windows\System32 becomes C:\Windows\Fonts\. A font file not
      // found there is replaced by Arial.ttf from that folder.
      syswindir=System.Text.RegularExpressions.Regex.Replace(syswindir,"System32","",System.Text.RegularExpressions.RegexOptions.IgnoreCase);
      syswindir+=@"Fonts\";
      if(System.IO.File.Exists(syswindir+AttributeValue))
	SetValue(dp, NORROTO.MiscWeb.URIFromString(syswindir+AttributeValue));
      else	SetValue(dp, NORROTO.MiscWeb.URIFromString(syswindir+"Arial.ttf"));
    }
    else	base.LoadAttribute(dp, AttributeValue);
  
    return true;
   }


protected override Size MeasureCore(Size availableSize)
{
 String str=this.UnicodeString;
 // Without a string, the available size passes through unchanged. Without a font (before Reset has
 // run), the last bounding box is returned as it is.
 if (str==null) return availableSize;
 if(currentFont!=null)
 {
    // A scratch 10x10 bitmap supplies a Graphics object to measure with; both are disposed once
    // the size is read.
    Drawing.Bitmap b = new Drawing.Bitmap(10, 10);
    Drawing.Graphics g = Drawing.Graphics.FromImage(b);
    Drawing.SizeF fSize=g.MeasureString(str,currentFont);
    _bbox.Width=fSize.Width;
    _bbox.Height=fSize.Height;
    g.Dispose();
    b.Dispose();
 }

 return new Size(_bbox.Width, _bbox.Height);
}

public override void Reset()
{base.Reset();
    privateFontCollection=new System.Drawing.Text.PrivateFontCollection();
    Uri fu=this.FontUri;
    // Only the first family of the loaded file is used. A missing URI or file falls back to Arial
    // at the same pixel size.
    if (fu!=null&&System.IO.File.Exists(fu.AbsolutePath))
    {   privateFontCollection.AddFontFile(FontUri.AbsolutePath);
	currentFontFamily=privateFontCollection.Families[0];
	currentFont=new System.Drawing.Font(currentFontFamily, (float)FontRenderingEmSize.Pixels);
    }else
    {
	currentFont=new System.Drawing.Font("Arial", (float)FontRenderingEmSize.Pixels); 
    }

   stringFormat = new Drawing.StringFormat();
   stringFormat.Alignment = Drawing.StringAlignment.Near;
   stringFormat.LineAlignment = Drawing.StringAlignment.Near;
	// Measuring at the end keeps the bounding box in step with the font just built.
	MeasureCore(null);
}

#region Drawing
 internal override bool DrawXAML(Drawing.Graphics g)
 {
   // Measuring with the same origin and format as the draw call gives the rectangle used as the
   // hit area.
   Drawing.SizeF dSize= g.MeasureString(this.UnicodeString, 
				currentFont, 
				new Drawing.PointF((Single)OriginX.Value, (Single)OriginY.Value),
				stringFormat);
   Drawing.RectangleF dRect=new Drawing.RectangleF(
					(Single)OriginX.Value, (Single)OriginY.Value,
					dSize.Width,dSize.Height);

  UpdateHitTestValues(dRect, g);
  Drawing.Brush fillBrush=GetFillBrush();
  // The text is painted only with the fill brush; the stroke settings inherited from Shape are not
  // used here.
  if (fillBrush!=null)
    { g.DrawString(this.UnicodeString, currentFont, fillBrush , (Single)OriginX.Value, (Single)OriginY.Value, stringFormat);
      fillBrush.Dispose();
    }
  
  return true;
 }
#endregion


    #region Serialization
    internal override void AddXmlAttributes(System.Xml.XmlElement thisElement)
    {
     base.AddXmlAttributes(thisElement);
     AddLengthAttribute(OriginXProperty,thisElement  , "OriginX");
     AddLengthAttribute(OriginYProperty,thisElement  , "OriginY");

     AddStringAttribute(UnicodeStringProperty, thisElement, "UnicodeString");
     Object obj=GetValue(FontUriProperty);
     // The file name alone, as the markup names it: loading looks for it in the fonts folder.
     if (obj!=null){AddAttribute(FontUriProperty, thisElement, "FontUri", System.IO.Path.GetFileName(((Uri)obj).LocalPath));}
     obj=GetValue(FontRenderingEmSizeProperty);
     // The em size is written as its pixel value.
     if (obj!=null){AddAttribute(FontRenderingEmSizeProperty, thisElement, "FontRenderingEmSize", ((FontSize)obj).Pixels);}
    }
    #endregion
}
}
