/*
 * A path segment with no data of its own: attribute loading defers to PathSegment, and serializing
 * writes only an element named by Name.
 */
using System.Xml;
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Summary description for CloseSegment.
	/// </summary>
	public class CloseSegment:PathSegment
	{
		public CloseSegment():base()
		{
		}
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			base.LoadAttribute (dp, AttributeValue);
			return true;
		}
		internal override void Serialize(XmlNode parentNode)
		{
			AddXmlElement(Name, parentNode);
		}
	}
}
