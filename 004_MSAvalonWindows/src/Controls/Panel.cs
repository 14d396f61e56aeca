/*
 * Base for layout containers. It keeps the child list, a BACKGROUND brush loaded from attribute
 * text, and a drawn box `_bbox` that Reset sets from Width and Height. Canvas, DockPanel and
 * FlowPanel replace DrawXAML but reuse DrawBackground, AddChild and Reset. The base drawing
 * arranges each child with a default-constructed Size and draws it at the panel's origin.
 * MeasureCore reports the declared size where one is set and otherwise passes the offered size
 * through.
 */
using System.Collections;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

using MSAvalon.Windows.Serialization;
using MSAvalon.Windows.Media;

namespace MSAvalon.Windows.Controls
{
    /// <summary>
    /// Derives from FrameworkElement, which allows Childrens to be added to it. It also has a background property.
    /// </summary>
    public class Panel : FrameworkElement, IAddChild
    {     
        /// <summary>
        /// An unset Background reads as null, and DrawBackground then paints nothing.
        /// </summary>
        public static DependencyProperty BackgroundProperty = new DependencyProperty("BACKGROUND");

        public Panel()
        {
        }
   
        /// <value>
        /// Gets or sets the background Brush object for the Panel.
        /// </value>
        public virtual Brush Background
        {
            get
            {
                return (Brush)GetValue(BackgroundProperty);
            }

            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        internal override DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
            {
                case "BACKGROUND":
                    return BackgroundProperty;
            }
            return base.DependencyPropertyFromString(DepName);
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            // A named colour is tried first, and other text is parsed as a solid colour. Other
            // attributes return whatever the base reports.
            if ((dp == BackgroundProperty))
            {
                Brush b = Brushes.SolidColorBrushFromName(AttributeValue);
                if (b == null) b = new SolidColorBrush(AttributeValue);
                SetValue(dp, b);
            }
            else
            {
                return base.LoadAttribute(dp, AttributeValue);
            }
            return true;
        }

        public override Length Width
        {
            get
            {                
                return (GetLengthValue(FrameworkElement.WidthProperty));
            }
            set
            {
                SetValue(FrameworkElement.WidthProperty, value);
            }
        }

        public override Length Height
        {
            get
            {
                return (GetLengthValue(FrameworkElement.HeightProperty));
            }
            set
            {
                SetValue(FrameworkElement.HeightProperty, value);
            }
        }

        internal override bool DrawXAML(System.Drawing.Graphics g)
        {
            DrawBackground(g);
            System.Collections.IEnumerator enu = this.Children;

            // One Size object is shared by every child and no Measure is done, so children are
            // arranged without reference to the panel's size.
            Size size = new Size();
            enu.Reset();
            enu.Reset();
            while (enu.MoveNext())
            {
                FrameworkElement fe = enu.Current as FrameworkElement;

                fe.Arrange(size);
                fe.DrawXAML(g);
            }

            return true;
        }



        /// <summary>
        /// Children are reset before the panel's own box is set, and `_bbox` then takes the
        /// declared Width and Height. DrawBackground and the subclass layouts read `_bbox`, so
        /// drawing at the right size depends on Reset having run first.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            System.Collections.IEnumerator enu = this.Children;

            enu.Reset();
            while (enu.MoveNext())
            {                
                FrameworkElement fe = enu.Current as FrameworkElement;
                fe.Reset();
            }
            _bbox.Width = (float)this.Width.Value;
            _bbox.Height = (float)this.Height.Value;
        }

        /// <summary>
        /// An ImageBrush with image data is stretched over the whole box, and other brushes fill
        /// it. Unlike Border's version, no outline is drawn.
        /// </summary>
        protected void DrawBackground(System.Drawing.Graphics g)
        {
            if (Background != null)
            {
                ImageBrush ib = Background as ImageBrush;
                if (ib != null)
                {
                    ImageData iD = ib.ImageSource as ImageData;
                    if (iD != null)
                    {
                        if (iD.Image != null)
                        {
                            g.DrawImage(iD.Image, 0, 0, _bbox.Width, _bbox.Height);
                        }
                    }
                }
                else
                {
                    System.Drawing.Brush b = this.GetBrush(Background);
                    if (b != null)
                    {
                        g.FillRectangle(b, 0, 0, _bbox.Width, _bbox.Height);
                    }
                }
            }
        }

        // implementing IAddChild
        public void AddChild(object o)
        {
            // Any object is stored, but only a FrameworkElement is told its parent.
            FrameworkElement fe = o as FrameworkElement;
            if (fe != null)
            {
                fe.OnNewParent(this);
            }
            this._children.Add(o);
        }

        /// <summary>
        /// Text content is dropped.
        /// </summary>
        public void AddText(string s)
        {
        }
        
        /// <summary>
        /// Example: offered 300 by 200 with Width set to 50, this returns 50 by 200. The offered
        /// object itself is changed and returned.
        /// </summary>
        protected override Size MeasureCore(Size availableSize)
        {
            object obj;
            
            obj = GetValue(FrameworkElement.WidthProperty);
            if (obj != null)
            {
                availableSize.Width = ((Length)obj).Value;
            }

            obj = GetValue(FrameworkElement.HeightProperty);
            if (obj != null)
            {
                availableSize.Height = ((Length)obj).Value;
            }
            

            return availableSize;
        }

        internal override void AddXmlAttributes(XmlElement thisElement)
        {

            base.AddXmlAttributes(thisElement);

            // Background is written only when it is set.
            object obj = GetValue(BackgroundProperty);
            if (obj != null)
                Brush.AddXmlAttributes("Background", obj as Brush, thisElement);

        }
    }
}
