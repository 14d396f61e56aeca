/*
 * Represents a path segment that holds one target point, read from a POINT attribute and written
 * back as a Point attribute on an element named by the inherited Name.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml;

namespace MSAvalon.Windows.Media
{
    public class LineSegment : MSAvalon.Windows.Media.PathSegment
    {
        private Point _point = new Point();

        public LineSegment()
        {
        }


        internal override bool LoadAttribute(object dp, string AttributeValue)
        {

            switch (dp.ToString())
            {
                case "POINT":
                    _point = MSAvalon.Windows.Point.PointFromString(AttributeValue);
                    break;
                default:
                    base.LoadAttribute(dp, AttributeValue);
                    break;
            }
            return true;
        }

        public Point Point
        {
            get { return _point; }
            set { _point = value; }
        }
        /// <summary>
        /// The element is created under parentNode first, so the inherited AddPointAttribute has a
        /// target to attach the point to.
        /// </summary>
        internal override void Serialize(XmlNode parentNode)
        {
            XmlElement RootHeader = AddXmlElement(Name, parentNode);
            AddPointAttribute(RootHeader, "Point", _point);
        }
    }
}
