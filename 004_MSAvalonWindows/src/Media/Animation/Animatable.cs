/*
 * Base for animatable objects that write themselves to XML. Serialize adds an element named after
 * the runtime type's short name under the given parent node, then calls the overridable
 * AddXmlAttributes so that subclasses can fill it. The helper methods write a point as "x,y" text
 * and a point list as space-separated pairs.
 */
using System;
using System.Xml;
using System.Drawing;

namespace MSAvalon.Windows.Media.Animation
{
	public class Animatable : IDisposable
	{
		protected string Name = "";
		public Animatable()
		{
			// Keeps only the text after the last dot. For example,
			// "MSAvalon.Windows.Media.Animation.ColorAnimation" becomes "ColorAnimation". A name
			// with no dot gives -1 from LastIndexOf, so Remove(0, 0) leaves it unchanged.
			Name = GetType().ToString();
			int nIndex = Name.LastIndexOf('.');
			Name = Name.Remove(0, nIndex + 1);
		}

		internal virtual bool LoadAttribute(object dp, string AttributeValue)
		{
			return true;
		}

		public virtual void Dispose()
		{
		}
		protected virtual void OnChanged()
		{
		}
		internal virtual void Reset()
		{
		}

		internal virtual void Serialize(XmlNode parentNode)
		{
			XmlElement thisElement = AddXmlElement(Name, parentNode);
			AddXmlAttributes(thisElement);
		}
		internal virtual void AddXmlAttributes(XmlElement thisElement) {}
		
		protected void AddAttribute(XmlElement thisElement, string attrName, string attrValue)
		{
			XmlAttribute attrib = thisElement.OwnerDocument.CreateAttribute(attrName);
			attrib.Value = attrValue;
			thisElement.Attributes.Append(attrib);
		}
		
		protected void AddPointAttribute(XmlElement thisElement, string attrName, Point pt)
		{
			string sValue = pt.X.ToString();
			sValue += ",";
			sValue += pt.Y.ToString();
			
			AddAttribute(thisElement, attrName, sValue);
		}
		protected void AddPointsAttribute(XmlElement thisElement, string attrName, PointCollection pc)
		{
			// Converted once up front. The loop below then walks pc.Count entries of this array
			// and adds a space after every pair, including the last.
			PointF[] points = pc.PointCollectionAsPointF();
			string sPoints = "";
			for (int i = 0; i < pc.Count; i++)
			{
				sPoints += points[i].X.ToString();
				sPoints += ",";
				sPoints += points[i].Y.ToString();
				sPoints += " ";
			}
			AddAttribute(thisElement, attrName, sPoints);
		}
		
		protected XmlElement AddXmlElement(string elementName, XmlNode parentNode)
		{
			XmlElement newElement = null;
			// An XmlDocument's own OwnerDocument is null, so a document parent has to create the
			// element itself, while any other node uses its owner document.
			if (parentNode is XmlDocument)
			{
				newElement = ((XmlDocument)parentNode).CreateElement(parentNode.Prefix, elementName, "http://schemas.microsoft.com/2003/xaml/");
			}
			else
			{
				newElement = parentNode.OwnerDocument.CreateElement(parentNode.Prefix, elementName, "http://schemas.microsoft.com/2003/xaml/");
			}
			parentNode.AppendChild(newElement);
			return newElement;
		}
	}
}
