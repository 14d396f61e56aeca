/*
 * The base for drawn shapes: it keeps fill and stroke settings as dependency values, turns markup
 * attribute text into brushes, lengths and enums, and converts these into System.Drawing brushes
 * and pens when a subclass draws. Loading flows from DependencyPropertyFromString, which maps an
 * attribute name to a property, into LoadAttribute, which parses the text. Gradient descriptions
 * go through CreateBrush, and anything it rejects falls back to a single solid colour. The
 * property getters supply defaults for unset values, GetFillPen assembles a pen from them, and
 * DrawFigure shows the fill, hit-test and stroke order.
 */
namespace MSAvalon.Windows.Shapes
{
using System;
using System.Xml;
using Media=MSAvalon.Windows.Media;
using Drawing=System.Drawing;

public class Shape: FrameworkElement
{
//FIELDS
//Brushes
public static DependencyProperty FillProperty=     new DependencyProperty("FILL");
public static DependencyProperty StrokeProperty=   new DependencyProperty("STROKE");
public static DependencyProperty StrokeThicknessProperty=new DependencyProperty("STROKETHICKNESS");
public static DependencyProperty StrokeDashArrayProperty=new DependencyProperty("STROKEDASHARRAY");
public static DependencyProperty StrokeDashCapProperty=new DependencyProperty("STROKEDASHCAP");
public static DependencyProperty StrokeDashOffsetProperty=new DependencyProperty("STROKEDASHOFFSET");
public static DependencyProperty StrokeEndLineCapProperty=  new DependencyProperty("STROKEENDLINECAP");
public static DependencyProperty StrokeLineJoinProperty=    new DependencyProperty("STROKELINEJOIN");
public static DependencyProperty StrokeMiterLimitProperty=     new DependencyProperty("STROKEMITERLIMIT");
public static DependencyProperty StrokeStartLineCapProperty= new DependencyProperty("STROKESTARTLINECAP");

public Shape() { }


internal override DependencyProperty DependencyPropertyFromString(string DepName)
{
  // Names are matched exactly, so callers must pass them upper-case; STROKE-WIDTH is an alias for
  // the thickness.
  switch(DepName)
  {
  case "FILL":     return Shape.FillProperty;
  case "STROKE":       return Shape.StrokeProperty;  
  case "STROKETHICKNESS":
  case "STROKE-WIDTH": return Shape.StrokeThicknessProperty;
  case "STROKEMITERLIMIT":  return Shape.StrokeMiterLimitProperty;
  case "STROKELINEJOIN":   return Shape.StrokeLineJoinProperty;
  case "STROKESTARTLINECAP":return Shape.StrokeStartLineCapProperty;
  case "STROKEENDLINECAP":  return Shape.StrokeEndLineCapProperty;
  default:  return base.DependencyPropertyFromString(DepName);
  }
}


internal override bool LoadAttribute(object dp, string AttributeValue)
   {
    // The value "none" leaves the property unset, so its getter returns null and no brush or pen
    // is built from it.
    if (dp==StrokeProperty)
    { if (AttributeValue!="none"){
     // Gradient descriptions become gradient brushes; any text CreateBrush rejects is read as a
     // plain colour into a new solid brush.
     Media.Brush b=CreateBrush(AttributeValue);
     if(b==null)
     {     b=new Media.SolidColorBrush(); 
           ((Media.SolidColorBrush)b).Color=NORROTO.MiscGraphics.ColorFromString(AttributeValue,1);
     }
     SetValue(dp, b);
    }
    }
    else if (dp==StrokeThicknessProperty)
    { SetValue(StrokeThicknessProperty,new Length(AttributeValue));
    }
    else if (dp==FillProperty)
    { if (AttributeValue!="none"){
     Media.Brush b=CreateBrush(AttributeValue);
     if(b==null)
     {b=new Media.SolidColorBrush();
     ((Media.SolidColorBrush)b).Color=
        NORROTO.MiscGraphics.ColorFromString(AttributeValue,1);
     }
     SetValue(dp, b);
    }
    }
    else if(dp==StrokeMiterLimitProperty)
    { SetValue(dp, Convert.ToDouble(AttributeValue));
    }
    else if(dp==StrokeLineJoinProperty)
    {Media.PenLineJoin mpLineJoin=Media.PenLineJoin.Miter;
	// Matching is case-sensitive: any value other than Bevel or Round, including "round", gives
	// Miter.
	switch(AttributeValue)
	{
	 case "Bevel": mpLineJoin=Media.PenLineJoin.Bevel;break;
	 case "Round": mpLineJoin=Media.PenLineJoin.Round;break;
	 default:break;
	}
     SetValue(StrokeLineJoinProperty, mpLineJoin);
    }
    else if (dp==StrokeStartLineCapProperty || dp==StrokeEndLineCapProperty)
    { Media.PenLineCap penCap=Media.PenLineCap.Square;
	// One parser serves both ends of the line; unknown or differently cased values give Square.
	switch(AttributeValue)
	{
	 case "Flat": penCap=Media.PenLineCap.Flat;break;
	 case "Round": penCap=Media.PenLineCap.Round;break;
	 case "Triangle": penCap=Media.PenLineCap.Triangle;break;
	 default:break;
	}
     SetValue(dp, penCap);
    }
    else
	{base.LoadAttribute(dp, AttributeValue);}
    return true;
   }


/// <summary>
/// Picks the brush kind by searching the text for a gradient keyword, in the order tested below. It
/// returns null when no keyword matches or when a LinearGradient lacks its four coordinates. Commas
/// become spaces and the text is split on single spaces, so fields must be separated by exactly one
/// comma or one space.
/// </summary>
private Media.Brush CreateBrush(string brushAttributes)
{
 Media.Brush mpBrush=null;

	// LinearGradient start_point_x start_point_y end_point_x end_point_y color1 [[offset]] [[color2 [offset]]]+ 
	if (brushAttributes.IndexOf("LinearGradient") != -1) 
	{
	 Media.LinearGradientBrush linearGB=new Media.LinearGradientBrush();
	 mpBrush=linearGB;
	 string[] brushAttrs=brushAttributes.Replace(",", " ").Trim().Split(' ');

	 Media.GradientStop firstColor=new Media.GradientStop();
	 Media.GradientStop secondColor=new Media.GradientStop();
	 // Needs the keyword plus four coordinates. For example, "LinearGradient 0,0 1,1 Red Blue"
	 // splits into seven fields, giving start (0,0), end (1,1), and stops Red at offset 0 and Blue
	 // at offset 1.
	 if (brushAttrs.Length>4) 
	 {  linearGB.StartPoint.X=Convert.ToDouble(brushAttrs[1]);
	    linearGB.StartPoint.Y=Convert.ToDouble(brushAttrs[2]);
	    linearGB.EndPoint.X=Convert.ToDouble(brushAttrs[3]);
	    linearGB.EndPoint.Y=Convert.ToDouble(brushAttrs[4]);
	 } 
	 else return null;
	 if (brushAttrs.Length>5) 
	 {  firstColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[5],1);
	    // Stop offsets come from the X coordinates of the start and end points.
	    firstColor.Offset=linearGB.StartPoint.X;
	    linearGB.GradientStops.Add(firstColor);
	 }
	 if (brushAttrs.Length>6) 
       {  secondColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[6],1);
	    secondColor.Offset=linearGB.EndPoint.X;
	    linearGB.GradientStops.Add(secondColor);
       }
	 // The mode defaults to Vertical. It becomes BackwardDiagonal when start is right of and below
	 // end, Horizontal when both Y values are equal, and ForwardDiagonal when start is left of and
	 // above end. The example above gives ForwardDiagonal, while start (0,1) with end (1,0) stays
	 // Vertical.
	 linearGB.mode=Drawing.Drawing2D.LinearGradientMode.Vertical;

	 if ((linearGB.StartPoint.X>linearGB.EndPoint.X)&&(linearGB.StartPoint.Y>linearGB.EndPoint.Y)) 
	 {linearGB.mode=Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;} 
	 else if (linearGB.StartPoint.Y==linearGB.EndPoint.Y) 
	 {linearGB.mode=Drawing.Drawing2D.LinearGradientMode.Horizontal;} 
	 else if ((linearGB.StartPoint.X<linearGB.EndPoint.X)&&(linearGB.StartPoint.Y<linearGB.EndPoint.Y)) 
	 {linearGB.mode=Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;} 
       }

	// HorizontalGradient color1 color2
	else if (brushAttributes.IndexOf("HorizontalGradient") != -1) 
	{
	 Media.LinearGradientBrush linearGB=new Media.LinearGradientBrush();
	 mpBrush=linearGB;
	 string[] brushAttrs=brushAttributes.Replace(",", " ").Trim().Split(' ');

	 Media.GradientStop firstColor=new Media.GradientStop();
	 Media.GradientStop secondColor=new Media.GradientStop();
	 if (brushAttrs.Length>1) 
	 {  firstColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[1],1);
	    // Offsets are read from the brush's default start and end points, since this form gives no
	    // coordinates.
	    firstColor.Offset=linearGB.StartPoint.X;
	    linearGB.GradientStops.Add(firstColor);
	 }                 
	 if (brushAttrs.Length>2) 
	 {  secondColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[2],1);
	    secondColor.Offset=linearGB.EndPoint.X;
	    linearGB.GradientStops.Add(secondColor);
	 }
	 linearGB.mode=Drawing.Drawing2D.LinearGradientMode.Horizontal;
	}

	// VerticalGradient color1 color2
	else if (brushAttributes.IndexOf("VerticalGradient") != -1) 
	{
	 Media.LinearGradientBrush linearGB=new Media.LinearGradientBrush();
	 mpBrush=linearGB;
	 string[] brushAttrs=brushAttributes.Replace(",", " ").Trim().Split(' ');

	 Media.GradientStop firstColor=new Media.GradientStop();
	 Media.GradientStop secondColor=new Media.GradientStop();
	 if (brushAttrs.Length>1) 
	 {  firstColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[1],1);
	    firstColor.Offset=linearGB.StartPoint.X;
	    linearGB.GradientStops.Add(firstColor);
	 }
	 if (brushAttrs.Length>2) 
	 {  secondColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[2],1);
	    secondColor.Offset=linearGB.EndPoint.X;
	    linearGB.GradientStops.Add(secondColor);
	 }
	 linearGB.mode=Drawing.Drawing2D.LinearGradientMode.Vertical;
	}

	// RadialGradient color1 color2
	else if (brushAttributes.IndexOf("RadialGradient") != -1) 
	{
	 Media.RadialGradientBrush radialGB=new Media.RadialGradientBrush();
	 mpBrush=radialGB;
	 string[] brushAttrs=brushAttributes.Replace(",", " ").Trim().Split(' ');

	 Media.GradientStop firstColor=new Media.GradientStop();
	 Media.GradientStop secondColor=new Media.GradientStop();
	 // Radial stops get no offset. Fields past the second colour are ignored, as are fields past
	 // the first two colours in the other forms.
	 if (brushAttrs.Length>1) 
	 {  firstColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[1],1);
	    radialGB.GradientStops.Add(firstColor);
	 }
	 if (brushAttrs.Length>2) 
	 {  secondColor.Color=NORROTO.MiscGraphics.ColorFromString(brushAttrs[2],1);
	    radialGB.GradientStops.Add(secondColor);
	 }
	}
	return mpBrush;
}
    #region Attributes
    public Media.Brush Fill
    {
     get 
     {
      return GetValue(FillProperty) as Media.Brush;
     }
     set 
     { 
      SetValue(FillProperty, value);
     }
    }
    public Media.Brush Stroke
    {
     get 
     {
      return GetValue(StrokeProperty) as Media.Brush;
     }
     set 
     { 
      SetValue(StrokeProperty, value);
     }
    }
    /// <summary>
    /// The getters below return a default when the value is unset: miter limit 10, thickness 1,
    /// Miter joins and Square caps.
    /// </summary>
    public Double StrokeMiterLimit
    {
     get 
     {Object obj=GetValue(StrokeMiterLimitProperty); if(obj!=null){return(Double)obj;}else{return 10;}}
     set {SetValue(StrokeMiterLimitProperty, value);}
    }
    public Length StrokeThickness
    { get {Object obj=GetValue(StrokeThicknessProperty); if(obj!=null){return(Length)obj;}else{return new Length(1);}}
     set {SetValue(StrokeThicknessProperty, value);}
    }
    public Media.PenLineJoin StrokeLineJoin
    {
     get {Object obj=GetValue(StrokeLineJoinProperty); if(obj!=null){return(Media.PenLineJoin)obj;}else{return Media.PenLineJoin.Miter;}}
     set {SetValue(StrokeLineJoinProperty, value);}
    }
    public Media.PenLineCap StrokeStartLineCap
    {
     get {Object obj=GetValue(StrokeStartLineCapProperty); if(obj!=null){return(Media.PenLineCap)obj;}else{return Media.PenLineCap.Square;}}
     set {SetValue(StrokeStartLineCapProperty, value);}
    }
    public Media.PenLineCap StrokeEndLineCap
    {
     get {Object obj=GetValue(StrokeEndLineCapProperty); if(obj!=null){return(Media.PenLineCap)obj;}else{return Media.PenLineCap.Square;}}
     set {SetValue(StrokeEndLineCapProperty, value);}
    }

    #endregion
    /// <summary>
    /// Maps the media cap to its System.Drawing counterpart; anything unlisted becomes Square.
    /// </summary>
    private Drawing.Drawing2D.LineCap GetLineCap(Media.PenLineCap penCap)
    {
	switch(penCap)
	{
	 case Media.PenLineCap.Round: return Drawing.Drawing2D.LineCap.Round;
	 case Media.PenLineCap.Flat: return Drawing.Drawing2D.LineCap.Flat;
	 case Media.PenLineCap.Triangle: return Drawing.Drawing2D.LineCap.Triangle;
	 default: return Drawing.Drawing2D.LineCap.Square;
	}
    }


    #region Drawing Utility
    /// <summary>
    /// Fills and outlines a figure of the shape, and makes it the shape's hit area.
    /// </summary>
    protected void DrawFigure(Drawing.Graphics g, Drawing.Drawing2D.GraphicsPath path)
    {
	Drawing.Brush fillBrush=GetFillBrush();
	if (fillBrush!=null)
	{
	 g.FillPath(fillBrush, path);
	 // Brushes and pens from GetFillBrush and GetFillPen are disposed by the caller straight after
	 // use.
	 fillBrush.Dispose();
	}
	// The hit area is updated between fill and stroke, whether or not either one is drawn.
	UpdateHitTestValues(path, g);

	Drawing.Pen fillPen=GetFillPen();
	if (fillPen!=null)
	{
	 g.DrawPath(fillPen, path);
	 fillPen.Dispose();
	}
    }

    protected Drawing.Brush GetFillBrush()
    {
      return GetBrush( this.Fill);
    }

    /// <summary>
    /// Returns null when there is no stroke, or when a solid stroke colour is empty or transparent;
    /// callers must dispose the pen.
    /// </summary>
    protected Drawing.Pen GetFillPen()
    {
	Drawing.Brush fillBrush=null;
	Drawing.Pen fillPen=null;

	System.Single strokeThickness=(System.Single)this.StrokeThickness.Value;
	Media.SolidColorBrush scB=this.Stroke as Media.SolidColorBrush;
	if (scB!=null)
	{
	 if((scB.Color!=Drawing.Color.Empty)&&(scB.Color!=Drawing.Color.Transparent))
	 {
	  // Alpha combines the brush's and the shape's opacity: 0.5 and 1 give (int)127.5 = 127. The
	  // product must stay within 0 to 1, because Color.FromArgb only accepts alpha values from 0
	  // to 255.
	  fillBrush=new Drawing.SolidBrush(Drawing.Color.FromArgb((int)(scB.Opacity*this.Opacity*255) ,scB.Color));
	 }
	 if (fillBrush==null) return null;
	 fillPen=new Drawing.Pen(fillBrush,strokeThickness);

	}
	else 
	{
         // Non-solid strokes such as gradients are converted by GetBrush; a null result means no
         // pen.
         fillBrush=GetBrush(this.Stroke);
         if (fillBrush!=null) fillPen=new Drawing.Pen(fillBrush,strokeThickness);
	}
	if (fillPen==null) return fillPen;

	// Miter limit, join and caps are applied only once a pen exists; an unlisted join value leaves
	// the pen's own join.
	fillPen.MiterLimit=(System.Single)this.StrokeMiterLimit;
	switch(this.StrokeLineJoin)
	{
	 case Media.PenLineJoin.Miter: 	fillPen.LineJoin=Drawing.Drawing2D.LineJoin.Miter;break;
	 case Media.PenLineJoin.Bevel: 	fillPen.LineJoin=Drawing.Drawing2D.LineJoin.Bevel;break;
	 case Media.PenLineJoin.Round: 	fillPen.LineJoin=Drawing.Drawing2D.LineJoin.Round;break;
	 default: break;
	}
	fillPen.StartCap=GetLineCap(this.StrokeStartLineCap);
	fillPen.EndCap=GetLineCap(this.StrokeEndLineCap);

	return fillPen;
    }
    #endregion

    
    #region Serialization
    internal override void AddXmlAttributes(System.Xml.XmlElement thisElement)
    {
     base.AddXmlAttributes(thisElement);
     // Fill and Stroke are written only when set, so a value loaded as "none" is omitted; the
     // thickness goes through AddLengthAttribute.
     Object obj=GetValue(FillProperty);
     if (obj!=null)
     {
	Media.Brush.AddXmlAttributes("Fill", obj as Media.Brush, thisElement);
     }
     obj=GetValue(StrokeProperty);
     if (obj!=null)
     {
	Media.Brush.AddXmlAttributes("Stroke", obj as Media.Brush, thisElement);
     }
     AddLengthAttribute(StrokeThicknessProperty,thisElement  , "StrokeThickness");
    }
    #endregion
}
}
