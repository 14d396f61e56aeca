/*
 * A path segment holding points as control-then-end pairs, which PathGeometry lifts to cubic
 * curves, the first starting at the pen. LoadAttribute builds Points from a string under the
 * POINTS key, hands other keys to the base, and returns true. Serialize writes an element named
 * Name with a Points attribute.
 */
using System.Xml;

namespace MSAvalon.Windows.Media
{
  public class PolyQuadraticBezierSegment : PathSegment
  {
    PointCollection _points = new PointCollection();
    
    public PolyQuadraticBezierSegment() : base()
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
      XmlElement PolyQuadraticBezierSegmentNode = AddXmlElement( Name, parentNode);
      AddPointsAttribute(PolyQuadraticBezierSegmentNode, "Points", _points);
    }
  }
}
