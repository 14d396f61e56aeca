/*
 * Describes a straight line between two points as a geometry and keeps the inherited graphicsPath
 * in step with those points. The points come from the two-point constructor, from STARTPOINT and
 * ENDPOINT attributes parsed by Point.PointFromString, or from the properties. The path is rebuilt
 * only when OnChanged or Reset runs. AddXmlAttributes writes both points back out as
 * space-separated coordinate pairs.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml;

namespace MSAvalon.Windows.Media
{
    public class LineGeometry : Geometry
    {
        private MSAvalon.Windows.Point _startPoint = new MSAvalon.Windows.Point();
        private MSAvalon.Windows.Point _endPoint = new MSAvalon.Windows.Point();

        public LineGeometry()
        {
        }

        /// <summary>
        /// Each argument is wrapped in a new MSAvalon.Windows.Point before it is stored.
        /// </summary>
        public LineGeometry(Point pt1, Point pt2)
        {
            _startPoint = new MSAvalon.Windows.Point(pt1);
            _endPoint = new MSAvalon.Windows.Point(pt2);
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            switch (dp.ToString())
            {
                case "STARTPOINT":
                    _startPoint = MSAvalon.Windows.Point.PointFromString(AttributeValue);
                    break;
                case "ENDPOINT":
                    _endPoint = MSAvalon.Windows.Point.PointFromString(AttributeValue);
                    break;
                default:
                    base.LoadAttribute(dp, AttributeValue);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Setting a point does not rebuild graphicsPath by itself; the path catches up only after
        /// OnChanged or Reset.
        /// </summary>
        public MSAvalon.Windows.Point StartPoint
        {
            get { return this._startPoint; }
            set { this._startPoint = value; }
        }

        public MSAvalon.Windows.Point EndPoint
        {
            get { return this._endPoint; }
            set { this._endPoint = value; }
        }

        /// <summary>
        /// Reset first clears earlier figures so repeated rebuilds do not pile up lines;
        /// CloseFigure then closes the single two-point figure.
        /// </summary>
        private void ReloadPathData()
        {
            graphicsPath.Reset();
            graphicsPath.AddLine(_startPoint.PointAsPointF(), _endPoint.PointAsPointF());
            graphicsPath.CloseFigure();
        }

        /// <summary>
        /// Rebuilds before calling the base, so the path already matches the points when the base
        /// change handling runs.
        /// </summary>
        protected override void OnChanged()
        {
            ReloadPathData();
            base.OnChanged();
        }


        internal override void Reset()
        {
            ReloadPathData();
        }


        internal override void AddXmlAttributes(XmlElement thisElement)
        {
            base.AddXmlAttributes(thisElement);

            // Produces "X Y"; for example, a start point at (10, 20) becomes "10 20", with number
            // formatting following the current culture.
            string tmpStr = _startPoint.X.ToString();
            tmpStr += " ";
            tmpStr += _startPoint.Y.ToString();
            AddAttribute(thisElement, "StartPoint", tmpStr);
            
            tmpStr = _endPoint.X.ToString();
            tmpStr += " ";
            tmpStr += _endPoint.Y.ToString();
            AddAttribute(thisElement, "EndPoint", tmpStr);            

        }
    }
}
