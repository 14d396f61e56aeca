/*
 * A path segment holding a list of points, which PathGeometry draws as cubic curves starting at
 * the pen, three points per curve. LoadAttribute builds Points from a string under the POINTS key,
 * hands other keys to the base, and returns true. Serialize writes an element named Name with a
 * Points attribute.
 */
using System.Xml;

namespace MSAvalon.Windows.Media
{
  public class PolyBezierSegment : PathSegment
  {
    PointCollection _points = new PointCollection();
    
    public PolyBezierSegment() : base()
    {
    }
    
    internal override bool LoadAttribute(object dp, string AttributeValue)
    {
      switch (dp.ToString())
      {
        case "POINTS":
          Points = PointCollection.PointCollectionFromString(AttributeValue);
          break;
          
        default:
          base.LoadAttribute(dp, AttributeValue);  
          break;
      }
      return true;
    }
    
    public PointCollection Points
    {
      get
      {
        return _points;
      }
      set
      {
        _points = value;
      }
    }

    internal override void Serialize(XmlNode parentNode)
    {
      XmlElement PolyBezierSegmentNode = AddXmlElement( Name, parentNode);
      AddPointsAttribute(PolyBezierSegmentNode, "Points", _points);
    }
  }
}
