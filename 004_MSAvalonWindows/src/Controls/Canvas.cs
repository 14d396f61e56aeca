/*
 * Places each child at the offset given by its LEFT and TOP values and offers it the canvas's full
 * drawn size, with no clipping or wrapping. An unset Width and Height read as 800 and 600. Drawing
 * fills the background, registers the drawn area for hit testing, and measures and arranges the
 * canvas itself. Then, for each child, it shifts the graphics origin, measures, arranges and draws
 * the child, and restores the previous state.
 */
using System.Collections;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using MSAvalon.Windows.Media;

using MSAvalon.Windows.Serialization;
using MSAvalon.Windows.Media.Animation;


namespace MSAvalon.Windows.Controls
{
    public class Canvas : Panel
    {
        public static DependencyProperty TopProperty = new DependencyProperty("TOP");
        public static DependencyProperty LeftProperty = new DependencyProperty("LEFT");

        public Canvas()
        {
        }

        public override Length Width
        {
            get
            {
                object obj = GetValue(FrameworkElement.WidthProperty);
                if (obj == null) return new Length(800.0);
                return (Length)obj;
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
                object obj = GetValue(FrameworkElement.HeightProperty);
                if (obj == null) return new Length(600.0);
                return (Length)obj;
            }
            set
            {
                SetValue(FrameworkElement.HeightProperty, value);
            }
        }

        internal override bool DrawXAML(Graphics g)
        {
            this.DrawBackground(g);

            RectangleF rect = new RectangleF(0, 0, _bbox.Width, _bbox.Height);
            // An area that is zero or negative in either dimension is not registered for hit
            // testing.
            if (!rect.IsEmpty)
            {
                UpdateHitTestValues(rect, g);
            }

            System.Collections.IEnumerator enu = this.Children;
            enu.Reset();

            Size size = new Size(rect.Width,rect.Height);
            this.Measure(size);
            Arrange(size);

            enu.Reset();
            while (enu.MoveNext())
            {
                FrameworkElement fe = enu.Current as FrameworkElement;

                // The size is rebuilt for each child so that every child is measured against the
                // whole canvas.
                size = new Size(rect.Width,rect.Height);
                double x = fe.GetDoubleValue (Canvas.LeftProperty);
                double y = fe.GetDoubleValue (Canvas.TopProperty);

                // A child at 0,0 is drawn without touching the transform. Otherwise the
                // translation is applied inside a saved state, so offsets do not add up across
                // children.
                if ((x != 0.0) || (y != 0.0))
                {
                    GraphicsState gs = g.Save();

                    System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                    m.Translate((float)x, (float)y, MatrixOrder.Append);
                    g.MultiplyTransform(m);

                    fe.Measure(size);
                    fe.Arrange(size);
                    fe.DrawXAML(g);
                    g.Restore(gs);
                }
                else
                {
                    fe.Measure(size);
                    fe.Arrange(size);
                    fe.DrawXAML(g);
                }
            }

            return true;

        }

        /// <summary>
        /// Adds nothing beyond the base attributes.
        /// </summary>
        internal virtual void AddXmlAttributes(XmlElement thisElement)
        {
            base.AddXmlAttributes(thisElement);
        }
    }
}
