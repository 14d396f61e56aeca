using System.Windows;                         

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using MSAvalon.Windows.Media;

using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Input;


namespace MSAvalon.Windows.Controls
{
    public class Button : ButtonBase
    {
        

        /// <summary>
        /// This is the public constructor for this class.
        /// </summary>
        public Button()
        {
        }

        internal override bool LoadAttribute(object dp, string AttributeValue)
        {
            return base.LoadAttribute(dp, AttributeValue);
        }

        /// <summary>
        /// ArrangeCore(Size finalSize) positions child elements and determines a size for a UIElement
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children</param>
        protected override void ArrangeCore(Size finalSize)
        {
            base.ArrangeCore(finalSize);
            finalSize.Width = Width.Value;
            finalSize.Height = Height.Value;
            return ;
        }

        internal override bool DrawXAML(Graphics g)
        {
            // Any Visibility but Visible skips drawing, and so the hit-test area is not updated
            // either.
            if (this.Visibility != Visibility.Visible) return true;
            if (this.Background == null) return true;
            System.Drawing.Brush b = GetBrush(Background);

            Pen bp = new Pen(GetBrush(BorderBrush), 0.25f);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            RectangleF newRect = new RectangleF(0, 0, (float)Width.Value, (float)Height.Value);
            
            UpdateHitTestValues(newRect,g);

            // _pressDrawn marks a press already drawn once. The first pressed frame insets the face
            // by 1 and later frames inset it by 2; releasing clears the mark.
            if (_pressed && !_pressDrawn)
            {
                newRect = RectangleF.Inflate(newRect, -1, -1);
                _pressDrawn = true;
            }
            else if (_pressed && _pressDrawn)
            {
                newRect = RectangleF.Inflate(newRect, -2, -2);
            }
            else
            {
                _pressDrawn = false;
            }

            // Corner radius is a tenth of the height, so a 25-high button gets 2.5 corners.
            DrawRoundedRect(g, (float)Height.Value/10f, (float)Height.Value/10f, newRect.Left, newRect.Top, newRect.Width, newRect.Height, b, bp, 270);

            
            if (_isMouseOver)
            {
                // A 30-alpha black layer drawn over the face darkens it while the mouse is over
                // it.
                DrawRoundedRect(g, (float)Height.Value / 10f, (float)Height.Value / 10f, newRect.Left, newRect.Top, newRect.Width, newRect.Height, new System.Drawing.SolidBrush(Color.FromArgb(30, Color.Black)), null, 270);
            }
            if (_isFocused)
            {
                bp = new Pen(Color.FromArgb(100, Color.Blue), 1);
                DrawRoundedRect(g, (float)Height.Value / 10f, (float)Height.Value / 10f, newRect.Left+1f, newRect.Top+1f, newRect.Width-2.25f, newRect.Height-2f, null, bp, 270);
            }

            RectangleF strRect = new RectangleF(0, 0, (float)Width.Value, (float)Height.Value);

            // The label shrinks to 95% while pressed, so a 12-pixel label becomes 11.4 pixels.
            float fsize = (float)FontSize.Pixels;

            if (_pressed) fsize *= 0.95f;

            g.DrawString(Content.ToString(), new System.Drawing.Font("Arial", fsize), System.Drawing.Brushes.Black, strRect, sf);
            return true;
        }
    } // end of Button class
}
