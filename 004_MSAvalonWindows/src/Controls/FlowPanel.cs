/*
 * Lays children out left to right and starts a new row when the next child would pass the panel's
 * drawn width.
 */
using System.Collections;
using System.Windows;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using MSAvalon.Windows.Media;

using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media.Animation;

using MSAvalon.Windows.Controls;

namespace MSAvalon.Windows.Controls
{
	public class FlowPanel : Panel
	{
		public FlowPanel()
		{
		}

		internal override bool DrawXAML(Graphics g)
		{
            DrawBackground(g);            
			IEnumerator enu = this.Children;
			enu.Reset();
			Size availSize = new Size( (double)_bbox.Width, (double)_bbox.Height);
			
			double x=0,y=0;

			while(enu.MoveNext())
			{
                // Rebuilt on each pass because Measure and Arrange receive this object, and its
                // width and height are then used as the child's size.
                availSize = new Size((double)_bbox.Width, (double)_bbox.Height);

				FrameworkElement fe = enu.Current as FrameworkElement;

                fe.Measure(availSize);
				fe.Arrange(availSize);

				// The row advances by this child's height, not by the tallest child in the row.
				// Example: in a panel 100 wide with children 60 by 20, the first child is drawn at
				// 0,0 and the second wraps to 0,20.
				if( (x+availSize.Width) > _bbox.Width )
				{
					x = 0;
					y = y + availSize.Height;
				}

                GraphicsState gs = g.Save();
                System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                m.Translate((float)x, (float)y, MatrixOrder.Append);
                g.MultiplyTransform(m);

				fe.DrawXAML(g);                
                g.Restore(gs);
				x = x + availSize.Width;
			}
			return true;
		}

	
	}
}
