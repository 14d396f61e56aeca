/*
 * A path segment holding a list of points, which PathGeometry draws as connected lines from the
 * first point to the last. LoadAttribute builds Points from a string under the POINTS key, hands
 * other keys to the base, and returns true. Serialize writes an element named Name with a Points
 * attribute.
 */
using System.Xml;

namespace MSAvalon.Windows.Media
{
  public class PolyLineSegment : PathSegment
  {
    PointCollection _points = new PointCollection();
    
    public PolyLineSegment() : base()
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
      XmlElement PolyLineSegmentNode = AddXmlElement( Name, parentNode);
      AddPointsAttribute(PolyLineSegmentNode, "Points", _points);
    }
  }
}
