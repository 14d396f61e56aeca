/*
 * Keeps a figure's segments in an untyped list and writes them as XML. Serialize appends one
 * PathSegmentCollection element to the parent and has each item, cast to PathSegment, serialize
 * itself under that element. AddXmlElement creates each element with the parent's prefix and
 * appends it.
 */
using System.Collections;
using System.Xml;

namespace MSAvalon.Windows.Media
{
  public class PathSegmentCollection : ArrayList
  {
    public PathSegmentCollection() : base()
    {
    }
  
    internal void Serialize(XmlNode parentNode)
    {
      XmlElement figureNode = AddXmlElement( "PathSegmentCollection", parentNode);
 
      for (int i = 0; i < this.Count; i++)
      {
        PathSegment pSegment = this[i] as PathSegment;
        pSegment.Serialize(figureNode);
      }
    }

    protected XmlElement AddXmlElement(string elementName, XmlNode parentNode)
    {
      XmlElement Element = parentNode.OwnerDocument.CreateElement( parentNode.Prefix, elementName, "http://schemas.microsoft.com/2003/xaml/");
      parentNode.AppendChild(Element);
      return Element;  
    }
  }
}
