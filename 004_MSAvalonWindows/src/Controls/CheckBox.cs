/*
 * A check box that flips its Checked value on a left mouse press or an Enter/Return key press and
 * raises CheckedChanged with the old and new values. Checked is stored as the CHECKED dependency
 * value and reads false when unset. Drawing places a square half the control's height at the left,
 * marks it with an X when checked, and writes the Content text to its right.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;


using MSAvalon.Windows.Input;

namespace MSAvalon.Windows.Controls
{
    public class CheckBox : ButtonBase
    {
        public static DependencyProperty CheckedProperty = new DependencyProperty("CHECKED");

    
        public CheckBox()
        {
        }

        /// <summary>
        /// Raised by OnCheckedChanged after Checked has already been changed.
        /// </summary>
        public event CheckedChangedEventHandler CheckedChanged;


        internal override DependencyProperty DependencyPropertyFromString(string DepName)
        {
            switch (DepName)
            {
                case "CHECKED":
                    return CheckedProperty;

            }
            return base.DependencyPropertyFromString(DepName);
        }

        internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // The value toggles on the press, not on the release; the base call has already set
            // `_pressed`.
            bool oldChecked = Checked;
            this.Checked = (!oldChecked);
            OnCheckedChanged(oldChecked, !oldChecked);

        }

        internal override void OnKeyDown(KeyEventArgs e)
        {
            // The key toggle happens before the base handler runs, and the base also marks the
            // control pressed for these keys.
            if ((e.Key == Key.Return) || (e.Key == Key.Enter))
            {
                bool oldChecked = Checked;
                this.Checked = (!oldChecked);
                OnCheckedChanged(oldChecked, !oldChecked);
            }
            base.OnKeyDown(e);
        }

        protected virtual void OnCheckedChanged(bool oldChecked, bool newChecked)
        {
            CheckedChangedEventArgs e = new CheckedChangedEventArgs(oldChecked, newChecked);
            if (CheckedChanged != null)
            {
                CheckedChanged(this, e);
            }
        }

        public bool Checked
        {
            get
            {
                object obj = GetValue(CheckedProperty);
                if (obj == null) return false;
                return (bool)obj;
            }
            
            set
            {
                SetValue(CheckedProperty,value);
            }
        }

        

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            if (dp == CheckedProperty)
            {
                // Convert.ToBoolean accepts "True" or "False" regardless of case and throws a
                // FormatException for other text.
                this.SetValue(dp, Convert.ToBoolean(AttributeValue));
            }
            else if( dp.ToString() == "CHECKEDCHANGED")
            {
                // The event attribute is matched on dp's text. Rather than binding a handler here,
                // the code records a line of C# source, with the attribute value as the handler
                // expression, and adds it to the event list.
                string evt = ".CheckedChanged += new MSAvalon.Windows.Controls.CheckedChangedEventHandler("
                           + AttributeValue + ");\n";
                this.AddStringToEventList(evt);
            }
            else
            {
                base.LoadAttribute(dp, AttributeValue);
            }
            return true;
        }

        /// <summary>
        /// After the base arrangement, finalSize is overwritten with the control's own Width and
        /// Height.
        /// </summary>
        protected override void ArrangeCore(Size finalSize)
        {
            base.ArrangeCore(finalSize);
            finalSize.Width = Width.Value;
            finalSize.Height = Height.Value;
            return;
        }

        internal override bool DrawXAML(Graphics g)
        {
            if (this.Visibility != Visibility.Visible) return true;
            if (this.Background == null) return true;
            Brush b = GetBrush(Background);

            Pen bp = new Pen(GetBrush(BorderBrush), 0.25f);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;

            float sw = (float)this.Width.Value;
            float sh = (float)this.Height.Value;

            RectangleF newRect = new RectangleF(0, 0, sw, sh);

            UpdateHitTestValues(newRect, g);

            // Example: a Height of 25 gives a delta of 12.5. The box is then 12.5 by 12.5,
            // starting at y 6.25 so it sits centred vertically, and the text starts at x 18.75.
            float delta = sh / 2f;

            RectangleF cbRect = new RectangleF(0, delta / 2, delta, delta);
            DrawRoundedRect(g, (float)Height.Value / 15f, (float)Height.Value / 15f, cbRect.Left, cbRect.Top, cbRect.Width, cbRect.Height, b, bp, 90);
            
            // The check mark is drawn as the box's two diagonals.
            if (Checked)
            {
                g.DrawLine(System.Drawing.Pens.Black, cbRect.Left, cbRect.Top, cbRect.Left+delta, cbRect.Top+delta);
                g.DrawLine(System.Drawing.Pens.Black, cbRect.Left+delta, cbRect.Top, cbRect.Left, cbRect.Top+delta);

            }

            RectangleF strRect = new RectangleF( delta*1.5f, 0, (float)Width.Value, (float)Height.Value);

            float fsize = (float)FontSize.Pixels;

            // The label shrinks to 95% while the control is pressed.
            if (_pressed) fsize *= 0.95f;

            g.DrawString(Content.ToString(), new System.Drawing.Font("Arial", fsize), System.Drawing.Brushes.Black, strRect, sf);
            return true;
        }
    } // end of CheckBox class 
}
