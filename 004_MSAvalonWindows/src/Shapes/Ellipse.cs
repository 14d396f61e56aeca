/*
 * An ellipse shape placed by a center and two radii, each held as a Length dependency value.
 * Markup attributes are mapped to properties by name or short alias and parsed into Lengths. Reset
 * then fills a missing RadiusY from RadiusX. MeasureCore derives the bounding box from center and
 * radii, and DrawXAML fills, records the hit area and strokes, using the brush and pen built by
 * Shape.
 */
namespace MSAvalon.Windows.Shapes
{
using System;
using System.Xml;
using Drawing=System.Drawing;

public class Ellipse: Shape
{
//FIELDS
public static DependencyProperty CenterXProperty=new DependencyProperty("CENTERX");
public static DependencyProperty CenterYProperty=new DependencyProperty("CENTERY");
public static DependencyProperty RadiusXProperty=new DependencyProperty("RADIUSX");
public static DependencyProperty RadiusYProperty=new DependencyProperty("RADIUSY");

public Ellipse() { }
//PROPERTIES

#region Attributes
internal override DependencyProperty DependencyPropertyFromString(string DepName)
{
  // The name is upper-cased first, so any casing matches. R sets only RadiusX, which still gives a
  // circle because the RadiusY getter and Reset fall back to RadiusX.
  switch(DepName.ToUpper())
  {
  case "CENTERX":
  case "CX":return CenterXProperty;
  case "CENTERY":
  case "CY":return CenterYProperty;
  case "RADIUSX":
  case "R":
  case "RX":return RadiusXProperty;
  case "RADIUSY":
  case "RY":return RadiusYProperty;
  default:  return base.DependencyPropertyFromString(DepName);
  }
}


internal override bool LoadAttribute(object dp, string AttributeValue)
   {
    if (dp==RadiusXProperty||
        dp==RadiusYProperty||
        dp==CenterXProperty||
        dp==CenterYProperty)
    { 
     	SetValue(dp,  new Length(AttributeValue));
    }
    else
    {base.LoadAttribute(dp, AttributeValue);}
    return true;
   }


protected override Size MeasureCore(Size availableSize)
{
 // The box runs from center minus radius to center plus radius. For example, center (50,40) with
 // radii 20 and 10 gives X 30, Y 30, width 40 and height 20. The returned size is that box's size,
 // not the available one.
 _bbox.X=(float)CenterX.Value-(float)RadiusX.Value;
 _bbox.Y=(float)CenterY.Value-(float)RadiusY.Value;
 _bbox.Width= ((float)RadiusX.Value*2);
 _bbox.Height=((float)RadiusY.Value*2);
 availableSize.Height=_bbox.Height;
 availableSize.Width= _bbox.Width;


 
 return availableSize;
}
    #endregion


    public Length CenterX{
		 get{ return  this.GetLengthValue(CenterXProperty);}
		 set{ SetValue(CenterXProperty, value);}}
    public Length CenterY{ get{ return this.GetLengthValue(CenterYProperty);}
		 set{ SetValue(CenterYProperty, value);}}
    public Length RadiusY
    { get { Object val= GetValue(RadiusYProperty); if(val==null){return (Length)GetValue(RadiusXProperty);}else{return (Length)val;}}
						set {SetValue(RadiusYProperty, value);}}
    public  Length RadiusX
    {
      get { return (Length)GetValue(RadiusXProperty);}
      set { SetValue(RadiusXProperty, value);}
    }
    
 #region Drawing
 internal override bool DrawXAML(Drawing.Graphics g)
 {
  Single x=(Single)CenterX.Value;
  Single y=(Single)CenterY.Value;
  Single rx=(Single)RadiusX.Value;
  Single ry=(Single)RadiusY.Value;
  
  // The fill goes first, then the hit area is recorded, then the outline is drawn on top; each
  // brush or pen is disposed right after use.
  Drawing.Brush fillBrush=GetFillBrush();
  if (fillBrush!=null)
    {
    g.FillEllipse(fillBrush, x-rx, y-ry, rx*2, ry*2);
    fillBrush.Dispose();
    }
  UpdateHitTestValues(x ,y, rx, ry, g);
   
  Drawing.Pen fillPen=GetFillPen();
  if (fillPen!=null)
    {
     g.DrawEllipse(fillPen, x-rx, y-ry, rx*2, ry*2);
     fillPen.Dispose();
    }

  return true;
 }
 #endregion

 public override void Reset()
 { base.Reset();
   // Stores RadiusX as an explicit RadiusY when none was given, so serialization later writes both
   // radii.
   if (GetValue(RadiusYProperty)==null)
   {
    SetValue(RadiusYProperty,RadiusX);
   }
 }

 #region Serialization
 internal override void AddXmlAttributes(XmlElement thisElement)
 {
     base.AddXmlAttributes(thisElement);
     AddLengthAttribute(CenterXProperty, thisElement, "CenterX");
     AddLengthAttribute(CenterYProperty, thisElement, "CenterY");     
     AddLengthAttribute(RadiusXProperty, thisElement, "RadiusX");
     AddLengthAttribute(RadiusYProperty, thisElement, "RadiusY");
 }
 #endregion
}
}
