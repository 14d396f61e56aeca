/*
 * Abstract range control whose Background falls back to light gray when no brush has been set.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Controls.Primitives
{       
    public abstract class Slider : RangeBase
    {
        public Slider()
        {
        }



        /// <summary>
        /// Stores in the same BackgroundProperty as Control, so a brush set through either class is
        /// read by both.
        /// </summary>
        public override MSAvalon.Windows.Media.Brush Background
        {
            get
            {
                object o=GetValue(Control.BackgroundProperty);
                if(o!=null)
                    return (MSAvalon.Windows.Media.Brush)o;
                return MSAvalon.Windows.Media.Brushes.LightGray;
                
            }
            set
            {
                SetValue(Control.BackgroundProperty,value);
            }
        }

    }
}
