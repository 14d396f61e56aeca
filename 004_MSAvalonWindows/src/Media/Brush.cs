/*
 * Defines brush and gradient types that are filled in from markup one attribute at a time through
 * LoadAttribute overrides. Each override compares dp.ToString() with an upper-case attribute name
 * and sets its own field on a match. Otherwise it passes the key to its base class, so a key
 * climbs the chain (ImageBrush, TileBrush, Brush) until some level handles it. Gradient brushes
 * keep their stops in a GradientStopCollection, a typed wrapper over a private ArrayList.
 * ImageBrush turns an IMAGESOURCE value into an ImageData, which resolves the text to a Uri and
 * loads a Bitmap from a local file or from a cached copy of a remote resource.
 */
using System;
using System.Drawing;
using System.Collections;


namespace MSAvalon.Windows.Media
{
    /// <summary>
    /// Every instance starts with an empty stop collection, so GradientStops is non-null unless a
    /// caller assigns null through the setter.
    /// </summary>
    public class GradientBrush : Brush
    {
        private MSAvalon.Windows.Media.GradientStopCollection _gradientStops = null;

        public GradientBrush()
        {
            _gradientStops = new GradientStopCollection();
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            return true;
        }

        public MSAvalon.Windows.Media.GradientStopCollection GradientStops
        {
            get { return this._gradientStops; }
            set { this._gradientStops = value; }
        }
 
    }



    public class GradientStop : MSAvalon.Windows.Media.Animation.Animatable
    {
        protected System.Drawing.Color _color;
        /// <summary>
        /// Stays -1 until an OFFSET attribute or the Offset setter supplies a value.
        /// </summary>
        private double _offSet = -1;
        public GradientStop()
        {
        }

        /// <summary>
        /// Attribute names must arrive upper-case because dp.ToString() is matched exactly against
        /// COLOR and OFFSET; unmatched names go to Animatable, and the method returns true whatever
        /// the base call reports.
        /// </summary>
        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            switch (dp.ToString())
            {
                case "COLOR":
                    _color = NORROTO.MiscGraphics.ColorFromString(AttributeValue, 1d);
                    break;
                case "OFFSET":
                    _offSet = Convert.ToDouble(AttributeValue);
                    break;
                default:
                    base.LoadAttribute(dp, AttributeValue);
                    break;
            }
            return true;
        }

        public System.Drawing.Color Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        public double Offset
        {
            get { return this._offSet; }
            set { this._offSet = value; }
        }

    }

    public class GradientStopCollection : MSAvalon.Windows.Media.Animation.Animatable
    {
        /// <summary>
        /// The list is private and the only ways in are the typed Add, Insert and indexer setter,
        /// so every element is a GradientStop or null.
        /// </summary>
        private ArrayList objectList = null;
        public GradientStopCollection()
        {
            objectList = new ArrayList();
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            base.LoadAttribute(dp, AttributeValue);
            return true;
        }

        /// <summary>
        /// Returns the zero-based position of the appended stop, e.g. 2 when two stops were already
        /// present.
        /// </summary>
        public int Add(MSAvalon.Windows.Media.GradientStop value)
        {
            return objectList.Add(value);
        }


        public void Clear()
        {
            objectList.Clear();
        }


        public int Count
        {
            get { return objectList.Count; }
        }

        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from ArrayList; a stored
        /// null comes back as null.
        /// </summary>
        public MSAvalon.Windows.Media.GradientStop this[int Value]
        {
            get { return objectList[Value] as MSAvalon.Windows.Media.GradientStop; }
            set { objectList[Value] = value; }
        }


        public void Insert(int index, MSAvalon.Windows.Media.GradientStop value)
        {
            objectList.Insert(index, value);
        }


        /// <summary>
        /// Removes only the first element equal to value; a stop that is not in the list is ignored
        /// without error.
        /// </summary>
        public void Remove(MSAvalon.Windows.Media.GradientStop value)
        {
            objectList.Remove(value);
        }


        public void RemoveAt(int index)
        {
            objectList.RemoveAt(index);
        }
    }

    /// <summary>
    /// The three public fields hold their enum defaults until LoadAttribute recognises a matching
    /// value.
    /// </summary>
    public class TileBrush : Brush
    {

        public MSAvalon.Windows.Media.Stretch Stretch;
        public MSAvalon.Windows.Media.HorizontalAlignment HorizontalAlignment;
        public MSAvalon.Windows.Media.VerticalAlignment VerticalAlignment;

        public TileBrush()
        {
        }
        /// <summary>
        /// Names must match exactly in upper case, but values are upper-cased before comparison, so
        /// "uniformToFill" and "UNIFORMTOFILL" both select Stretch.UniformToFill. A value outside
        /// the listed ones leaves the field unchanged and is not reported.
        /// </summary>
        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            switch (dp.ToString())
            {
                case "STRETCH":
                    switch (AttributeValue.ToUpper())
                    {
                        case "NONE":
                            Stretch = MSAvalon.Windows.Media.Stretch.None;
                            break;
                        case "FILL":
                            Stretch = MSAvalon.Windows.Media.Stretch.Fill;
                            break;
                        case "UNIFORM":
                            Stretch = MSAvalon.Windows.Media.Stretch.Uniform;
                            break;
                        case "UNIFORMTOFILL":
                            Stretch = MSAvalon.Windows.Media.Stretch.UniformToFill;
                            break;
                        default:
                            break;
                    }
                    break;
                case "HORIZONTALALIGNMENT":
                    switch (AttributeValue.ToUpper())
                    {
                        case "LEFT":
                            HorizontalAlignment = MSAvalon.Windows.Media.HorizontalAlignment.Left;
                            break;
                        case "RIGHT":
                            HorizontalAlignment = MSAvalon.Windows.Media.HorizontalAlignment.Right;
                            break;
                        case "CENTER":
                            HorizontalAlignment = MSAvalon.Windows.Media.HorizontalAlignment.Center;
                            break;
                        default:
                            break;
                    }
                    break;
                case "VERTICALALIGNMENT":
                    switch (AttributeValue.ToUpper())
                    {
                        case "BOTTOM":
                            VerticalAlignment = MSAvalon.Windows.Media.VerticalAlignment.Bottom;
                            break;
                        case "TOP":
                            VerticalAlignment = MSAvalon.Windows.Media.VerticalAlignment.Top;
                            break;
                        case "CENTER":
                            VerticalAlignment = MSAvalon.Windows.Media.VerticalAlignment.Center;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    // Attribute names not handled here fall through to Brush.
                    base.LoadAttribute(dp, AttributeValue);
                    break;
            }
            return true;
        }

    }

    public class ImageBrush : TileBrush
    {
        public MSAvalon.Windows.Media.ImageSource ImageSource;

        public ImageBrush()
        {
        }
        /// <summary>
        /// Only IMAGESOURCE is handled at this level; STRETCH and the alignment names reach
        /// TileBrush through the default branch.
        /// </summary>
        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            switch (dp.ToString())
            {
                case "IMAGESOURCE":
                    // The image is loaded at once inside the ImageData constructor, and a failed
                    // load still yields an ImageData, one whose Image is null.
                    ImageSource = new ImageData(AttributeValue);
                    break;
                default:
                    base.LoadAttribute(dp, AttributeValue);
                    break;
            }
            return true;
        }
    }

    public abstract class ImageSource : Changeable
    {
        /// <summary>
        /// The internal constructor allows only types in this assembly to derive from ImageSource.
        /// </summary>
        internal ImageSource()
        {
        }
    }



    public class ImageData : MSAvalon.Windows.Media.ImageSource
    {
        internal Uri Uri;
        internal Bitmap Image;

        public ImageData()
        {
        }


        /// <summary>
        /// A file URI is opened directly from its LocalPath. Any other scheme goes first through
        /// NORROTO.MiscWeb.CacheURL, and the path it returns is opened. Every exception, whether
        /// from parsing, caching or decoding, is swallowed and leaves Image null, while Uri keeps
        /// whatever was assigned before the failure.
        /// </summary>
        internal ImageData(string imagePath)
        {
            try
            {
                Uri = NORROTO.MiscWeb.URIFromString(imagePath);
                if (Uri.IsFile)
                    Image = new Bitmap(Uri.LocalPath);
                else
                {
                    string cached = NORROTO.MiscWeb.CacheURL(Uri.AbsoluteUri, "", "", "");
                    Image = new Bitmap(cached);
                }
            }
            catch (System.Exception)
            {
                Image = null;
            }

        }
    }

    public class LinearGradientBrush : GradientBrush
    {
        /// <summary>
        /// Start and end points begin as new default Point instances until the properties replace
        /// them.
        /// </summary>
        private MSAvalon.Windows.Point _startPoint = new MSAvalon.Windows.Point();
        private MSAvalon.Windows.Point _endPoint = new MSAvalon.Windows.Point();
        internal System.Drawing.Drawing2D.LinearGradientMode mode;

        public LinearGradientBrush()
        {
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            base.LoadAttribute(dp, AttributeValue);
            return true;
        }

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

    }

}
