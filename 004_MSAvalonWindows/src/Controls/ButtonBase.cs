/*
 * Holds the press state and default look shared by push-style controls. A left mouse press or an
 * Enter/Return key press sets `_pressed`, and a left mouse release or any key release clears it;
 * Button and CheckBox read it when drawing. An unset Background, Width and Height fall back to
 * light gray, 90 and 25.
 */
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;

using MSAvalon.Windows.Input;

using Brush = MSAvalon.Windows.Media.Brush;
using Brushes = MSAvalon.Windows.Media.Brushes;


namespace MSAvalon.Windows.Controls
{
    public class ButtonBase : ContentControl
    {
        protected bool _pressed = false;
        /// <summary>
        /// Used by Button drawing to tell the first pressed frame from later ones; this class never
        /// changes it.
        /// </summary>
        protected bool _pressDrawn = false;

        public ButtonBase()
        {
        }

        override public Brush Background
        {
            get
            {
                object obj = GetValue(BackgroundProperty);
                if (obj != null)
                    return (Brush)obj;
                return Brushes.LightGray;
            }
            set
            {
                SetValue(BackgroundProperty, value);
            }
        }

        public bool Pressed
        {
            get { return _pressed; }
        }


        internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // This is set after the base handler runs, so the base still sees the state from
            // before the press.
            _pressed = true;
        }

        internal override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            _pressed = false;
        }

        internal override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
        }

        internal override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);
        }

        internal override void OnKeyDown(KeyEventArgs e)
        {
            // This is set before the base handler runs, so the base already sees the pressed
            // state; other keys leave it unchanged.
            if ((e.Key == Key.Return) || (e.Key == Key.Enter))
            {
                _pressed = true;
            }
            base.OnKeyDown(e);
        }

        internal override void OnKeyUp(KeyEventArgs e)
        {
            // Any key release clears the press, not just Enter or Return.
            _pressed = false;
            base.OnKeyUp(e);
        }

        public override Length Width
        {
            get
            {
                object obj;
                obj = GetValue(FrameworkElement.WidthProperty);
                if (obj == null) return new Length(90.0);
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
                object obj;
                obj = GetValue(FrameworkElement.HeightProperty);
                if (obj == null) return new Length(25.0);
                return (Length)obj;
            }
            set
            {
                SetValue(FrameworkElement.HeightProperty, value);
            }
        }

    }
}
