/*
 * A horizontal slider whose thumb position and Value run in reverse: the track's left end is
 * Maximum and its right end is zero. Drawing computes the track and thumb rectangles and stores
 * them in fields. Mouse handling maps the pointer back onto the stored track, so a value update
 * uses the layout from the last draw. Value changes are clamped to Minimum and Maximum and
 * reported through OnValueChanged only when the value differs.
 */
using System.Windows;                         
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

using MSAvalon.Windows.Media;

using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Controls.Primitives;
using MSAvalon.Windows.Input;

namespace MSAvalon.Windows.Controls
{
    public class HorizontalSlider : Slider
    {
        RectangleF thumbRect = new RectangleF();
        RectangleF sliderRect = new RectangleF();
                
        public HorizontalSlider() : base()
        {
            // The default size is 100 by 30, set as dependency values at construction.
            SetValue(Panel.WidthProperty, new Length(100.0));
            SetValue(Panel.HeightProperty, new Length(30.0));
        }

        /// <summary>
        /// Example: a Width of 100 gives a track from x 10 that is 80 wide. A point at local x 30
        /// yields 0.25 of Maximum, reversed to 0.75 of Maximum, which drawing puts back at x 30.
        /// </summary>
        private void UpdateValue(MouseEventArgs e)
        {
            // The position is taken relative to the screen and then made relative to where, and
            // how large, the slider was last drawn, inside whatever containers hold it.
            Point p = e.GetPosition(null); // get relative point to screen
            // adjust for top, left of slider.
            p.X = (p.X - _bbox.X) * Width.Value / _bbox.Width;
            p.Y = (p.Y - _bbox.Y) * Height.Value / _bbox.Height;

            double oldVal = Value;
            // The mapping runs from 0 to Maximum; Minimum only takes effect in the clamp below.
            Value = ((p.X - (sliderRect.Left))/sliderRect.Width)*Maximum;
            Value = Maximum - Value; // Since the value goes Max - value when we draw go backwards.
            
            if (Value > Maximum)
            {
                Value = Maximum;
            }
            if (Value < Minimum)
            {
                Value = Minimum;
            }
            // ValueChanged is raised only when the value actually changes.
            if (oldVal != Value)
            {
                OnValueChanged(oldVal, Value);
            }
        }

        internal override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            // A release always sets the value at the release point, even when no drag took place.
            UpdateValue(e);
        }

        internal override void OnMouseMove(MouseEventArgs e)
        {
            // Losing focus ends a drag, so later moves do nothing until the drag state is set
            // again.
            if (!_isFocused)
            {
                _bMouseDown = false;
            }
            if (_bMouseDown)
            {
                UpdateValue(e);
            }
            base.OnMouseMove(e);
        }

        
        internal override bool DrawXAML( Graphics g)
        {
            if( this.Visibility != Visibility.Visible ) return true;
            
            float cw = (float)Width.Value;
            float ch = (float)Height.Value;

            RectangleF newRect = new RectangleF(0,0,(float)cw,(float)ch);
            UpdateHitTestValues(newRect,g);

            System.Drawing.Brush b = GetBrush(Background);
            Pen   p = new Pen(GetBrush(BorderBrush),0.25f);

            // The track is inset by a tenth of the width on each side.
            sliderRect.X = cw/10f;
            sliderRect.Y = 0;
            sliderRect.Width = cw - 2f * cw/10f;
            sliderRect.Height = ch;

            Pen pl = new Pen(System.Drawing.Color.Black, (float)Height.Value/10);
            g.DrawLine(pl, (float)sliderRect.Left, (float)sliderRect.Top+((float)sliderRect.Height/2), (float)sliderRect.Left+((float)sliderRect.Width), (float)sliderRect.Top+((float)sliderRect.Height/2));

            double thumbPercent = this.Value / this.Maximum;

            // This is the thumb's centre. The thumb is a tenth of the track wide and is drawn
            // starting half its width to the left of this x.
            thumbRect.X = (float)sliderRect.Left+(float)sliderRect.Width - (float)(sliderRect.Width * thumbPercent);            
            thumbRect.Y = (float)sliderRect.Top;
            thumbRect.Width = (float)(sliderRect.Width/10);
            thumbRect.Height = (float)(sliderRect.Height);
            
            DrawRoundedRect( g, 2, 2, thumbRect.Left-thumbRect.Width/2, thumbRect.Top, thumbRect.Width, thumbRect.Height, b, p,270);            
            
            return true;
        }
    }
}
