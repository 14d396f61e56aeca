/*
 * Builds path figures as ordered lists of segments and writes them out as nested XML. PathFigure
 * appends through AddSegment, StartAt or BezierTo, each adding to the end of its
 * PathSegmentCollection, so call order becomes segment order. PathFigureCollection is an ArrayList
 * that serialises each figure under a PathFigureCollection element. Each figure emits a PathFigure
 * element with a PathFigure.Segments child, which its segment collection then fills.
 */
using System;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Collections;


namespace MSAvalon.Windows.Media
{
    /// <summary>
    /// We extend the ArrayList class so that the PathFigureCollection can be populated from within XAML.
    /// </summary>
    [Serializable]
    public class PathFigureCollection : ArrayList
    {
        public PathFigureCollection()
        { }

        internal void Serialize(XmlNode parentNode)
        {
            XmlElement RootHeader = AddXmlElement("PathFigureCollection", parentNode);

            // Every item must be a PathFigure; any other item makes the as-cast yield null, and
            // the Serialize call on it throws.
            for (int i = 0; i < Count; i++)
            {
                PathFigure thisChild = this[i] as MSAvalon.Windows.Media.PathFigure;
                thisChild.Serialize(RootHeader);
            }
        }

        protected XmlElement AddXmlElement(string elementName, XmlNode parentNode)
        {
            // The new element reuses the parent's prefix with a fixed namespace and is appended
            // before it is returned, so callers can nest further children under it.
            XmlElement child = parentNode.OwnerDocument.CreateElement(parentNode.Prefix, elementName, "http://schemas.microsoft.com/2003/xaml/");
            parentNode.AppendChild(child);
            return child;
        }

        protected void AddAttribute(XmlElement thisElement, string attrName, string attrValue)
        {
            XmlAttribute newattr = thisElement.OwnerDocument.CreateAttribute(attrName);
            newattr.Value = attrValue;
            thisElement.Attributes.Append(newattr);
        }
    }

    public class PathFigure : MSAvalon.Windows.Media.Animation.Animatable
    {
        private PathSegmentCollection _segments = new PathSegmentCollection();

        public PathFigure()
        {
        }
        public PathSegmentCollection Segments
        {
            get { return this._segments; }
            set { this._segments = value; }
        }
        public void AddSegment(MSAvalon.Windows.Media.PathSegment segment)
        {
            _segments.Add(segment);
        }

        public void StartAt(MSAvalon.Windows.Point pt)
        {
            // Coordinates are copied into the new StartSegment's Point one at a time and then
            // appended, so the start lands after any segments already present.
            MSAvalon.Windows.Media.StartSegment startKey = new StartSegment();
            startKey.Point.X = pt.X; startKey.Point.Y = pt.Y;
            _segments.Add(startKey);
        }

        public void BezierTo(MSAvalon.Windows.Point pt1, MSAvalon.Windows.Point pt2, MSAvalon.Windows.Point pt3)
        {
            // The three arguments become Point1, Point2 and Point3 in that order, copied
            // coordinate by coordinate.
            MSAvalon.Windows.Media.BezierSegment bezier = new BezierSegment();
            bezier.Point1.X = pt1.X; bezier.Point2.X = pt2.X; bezier.Point3.X = pt3.X;
            bezier.Point1.Y = pt1.Y; bezier.Point2.Y = pt2.Y; bezier.Point3.Y = pt3.Y;
            _segments.Add(bezier);
        }

        internal override void Serialize(XmlNode parentNode)
        {
            XmlElement RootHeader = AddXmlElement("PathFigure", parentNode);

            // Segments are nested one level deeper, inside a PathFigure.Segments element, not
            // directly under PathFigure.
            XmlElement SegmentHeader = AddXmlElement("PathFigure.Segments", RootHeader);
            _segments.Serialize(SegmentHeader);
        }
    }
}
