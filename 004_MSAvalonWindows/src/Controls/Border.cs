/*
 * Draws a box with an optional background fill or stretched image and a border outline, and lays
 * out its children inside it. Attribute loading turns the BACKGROUND, BORDERBRUSH and
 * BORDERTHICKNESS texts into brushes and thicknesses stored as dependency values, which the
 * property getters read back. Drawing paints the background and border first, then measures,
 * arranges and draws each element child in the `_bbox` area, so children paint over the border.
 * MeasureCore takes the largest child size and lets an explicit Width or Height replace it.
 */
using System;
using System.Collections;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using MSAvalon.Windows.Serialization;
using MSAvalon.Windows.Input;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;

using Brush = MSAvalon.Windows.Media.Brush;
using Brushes = MSAvalon.Windows.Media.Brushes;

namespace MSAvalon.Windows.Controls
{
    public class Border : Decorator
    {
        /// <summary>
        /// The string keys here match the cases in DependencyPropertyFromString, which is how
        /// attribute names reach these property objects.
        /// </summary>
        public static DependencyProperty BackgroundProperty = new DependencyProperty("BACKGROUND");
        public static DependencyProperty BorderBrushProperty = new DependencyProperty("BORDERBRUSH");
        public static DependencyProperty BorderThicknessProperty = new DependencyProperty("BORDERTHICKNESS");

        public Border()
        {
        }

        /// <summary>
        /// Only the exact upper-case names match; any other name, including a lower-case spelling,
        /// goes to the base lookup.
        /// </summary>
        internal override DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
            {
                case "BACKGROUND":
                    return BackgroundProperty;

                case "BORDERBRUSH":
                    return BorderBrushProperty;

                case "BORDERTHICKNESS":
                    return BorderThicknessProperty;

            }
            return base.DependencyPropertyFromString(DepName);
        }

        public Brush Background
        {
            get
            {
                return GetValue(BackgroundProperty) as Brush;
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        public Brush BorderBrush
        {
            get
            {
                return GetValue(BorderBrushProperty) as Brush;
            }
            set
            {
                SetValue(BorderBrushProperty, value);
            }
        }


        public Thickness BorderThickness
        {
            get
            {
                object obj = GetValue(BorderThicknessProperty);
                // An unset thickness reads as 1.0, so setting a border brush alone already gives a
                // one-unit outline.
                if (obj == null) return new Thickness(1.0);
                return (Thickness)obj;
            }
            set
            {
                SetValue(BorderThicknessProperty, value);
            }
        }


        /// <summary>
        /// Both brush properties try a named colour first and only then parse the text as a solid
        /// colour. The method returns true even for attributes handed to the base, whose result is
        /// ignored.
        /// </summary>
        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            if ((dp == BackgroundProperty) || (dp == BorderBrushProperty))
            {
                Brush b = Brushes.SolidColorBrushFromName(AttributeValue);
                if (b == null) b = new SolidColorBrush(AttributeValue);
                SetValue(dp, b);
            }
            else if (dp == BorderThicknessProperty)
            {
                SetValue(dp, new Thickness(AttributeValue));
            }
            else
            {
                base.LoadAttribute(dp, AttributeValue);
            }
            return true;
        }



        /// <summary>
        /// A child that throws during measure, arrange or draw ends the loop; the exception is
        /// discarded and the method still returns true, so later children are not drawn.
        /// </summary>
        internal override bool DrawXAML(Graphics g)
        {
            DrawBackground(g);
            try
            {
                System.Collections.IEnumerator enu = this.Children;
                enu.Reset();
                while (enu.MoveNext())
                {
                    FrameworkElement fe = enu.Current as FrameworkElement;
                    if (fe == null)
                        continue;

                    // The same object goes to Measure and then to Arrange, so a child is arranged
                    // at whatever size Measure left in it, except for a FlowPanel.
                    Size availableSize = new Size(this._bbox.Width, this._bbox.Height);
                    fe.Measure(availableSize);

                    FlowPanel p = fe as FlowPanel;

                    // A FlowPanel child is arranged at the whole box size rather than at its
                    // measured size.
                    if (p != null)
                    {
                        availableSize.Width = this._bbox.Width;
                        availableSize.Height = this._bbox.Height;
                    }
                    fe.Arrange(availableSize);
                    fe.DrawXAML(g);
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override void Reset()
        {
            System.Collections.IEnumerator enu = this.Children;

            enu.Reset();
            while (enu.MoveNext())
            {
                FrameworkElement fe = enu.Current as FrameworkElement;
                // AddChild takes any object; only elements are reset, measured and drawn.
                if (fe != null)
                    fe.Reset();
            }
        }


        /// <summary>
        /// Example: children measuring 40x10 and 30x20 give 40x20, and with Width set to 100 the
        /// result is 100x20. With no element children the result is 0x0 unless Width or Height is
        /// set.
        /// </summary>
        protected override Size MeasureCore(Size availableSize)
        {
            float width = 0, height = 0;
            Size childSize = new Size();
            System.Collections.IEnumerator enu = this.Children;


            enu.Reset();
            while (enu.MoveNext())
            {
                // This is refilled on each pass because the previous child's Measure left its own
                // size in this object, which the comparisons below read.
                childSize.Height = availableSize.Height;
                childSize.Width = availableSize.Width;
                FrameworkElement fe = enu.Current as FrameworkElement;
                if (fe == null)
                    continue;

                fe.Measure(childSize);
                if (childSize.Width > width)
                {
                    width = (float)childSize.Width;
                }
                if (childSize.Height > height)
                {
                    height = (float)childSize.Height;
                }
            }

            object obj;

            // An explicit Width or Height replaces the value derived from the children outright,
            // even when it is smaller.
            obj = GetValue(FrameworkElement.WidthProperty);
            if (obj != null)
            {
                width = (float)((Length)obj).Value;
            }

            obj = GetValue(FrameworkElement.HeightProperty);
            if (obj != null)
            {
                height = (float)((Length)obj).Value;
            }

            // The caller's availableSize object is changed and returned, not a copy.
            availableSize.Width = width;
            availableSize.Height = height;
            return availableSize;
        }

        /// <summary>
        /// Stretches an ImageBrush image over the whole box, or fills the box with any other brush,
        /// then draws the outline. With no border brush the method returns after the background.
        /// </summary>
        protected void DrawBackground(Graphics g)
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
            System.Drawing.Brush b2 = this.GetBrush(BorderBrush);

            if (b2 == null) return;
            // The pen starts at the Left width, which is also the width used for the single
            // rectangle when th.SameLength() holds.
            Thickness th = BorderThickness;
            Pen pen = new Pen(b2, (float)th.Left.Value);

            if (th.SameLength())
            {
                g.DrawRectangle(pen, 0, 0, _bbox.Width, _bbox.Height);
            }
            else
            {
                // Otherwise each side is drawn as a separate line with its own width, in the order
                // left, top, bottom, right, so later sides paint over earlier ones at the corners.
                g.DrawLine(pen, 0, 0, 0, _bbox.Height);

                pen.Width = (float)th.Top.Value;
                g.DrawLine(pen, 0, 0, _bbox.Width, 0);

                pen.Width = (float)th.Bottom.Value;
                g.DrawLine(pen, 0, _bbox.Height, _bbox.Width, _bbox.Height);

                pen.Width = (float)th.Right.Value;
                g.DrawLine(pen, _bbox.Width, 0, _bbox.Width, _bbox.Height);
            }

        }

        /// <summary>
        /// Every object is stored, but only a FrameworkElement is told its new parent.
        /// </summary>
        public override void AddChild(object o)
        {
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
        public override void AddText(string s)
        {
        }
    }
}
