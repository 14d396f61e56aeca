/*
 * Lays children along the edges of a shrinking free rectangle, in the order they were added. Each
 * child's DOCKPANEL.DOCK value picks Top, Left, Bottom, Right or Fill. The child is measured
 * against the free area, arranged, and drawn at its edge through a temporary translation, and its
 * size is then cut from the free area. Once the free area is empty, the remaining children are
 * skipped.
 */
using System.Collections;
using System.Windows;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;


using MSAvalon.Windows.Serialization;

using MSAvalon.Windows.Media.Animation;



namespace MSAvalon.Windows.Controls
{
    public class DockPanel : Panel
    {
        /// <summary>
        /// Read from each child during drawing, not from the panel itself.
        /// </summary>
        public static DependencyProperty DockProperty = new DependencyProperty("DOCKPANEL.DOCK");
        
        public DockPanel()
        {
        }

        internal override bool DrawXAML(Graphics g)
        {
            DrawBackground(g);
            IEnumerator enu = this.Children;

            Size size = null;
            enu.Reset();

            enu.Reset();
            // The areas left in the DockPanel to be filled. By default it is this entire rect.
            RectangleF oldRect = new RectangleF(0, 0, _bbox.Width, _bbox.Height);
            RectangleF availRect = oldRect;
            
            // The default value of 'Dock'
            Dock lastDock = Dock.Left;


            while (enu.MoveNext())
            {
                FrameworkElement fe = enu.Current as FrameworkElement;

                // Get the top,bot,left or right docking for the current child.
                object obj = fe.GetValue(DockProperty);
                
                // This value is not reset per child. A child with no dock value reuses the
                // previous child's side, so after a Top child, undocked children also stack at the
                // top; only before any docked child does the default Left apply.
                if (obj != null)
                {
                    lastDock = (Dock)obj;
                }

                // RectangleF.IsEmpty is true once the width or height reaches zero or below, so a
                // child that uses up or overruns the remaining space ends drawing for every later
                // child.
                if (!(availRect.IsEmpty))
                {
                    GraphicsState gs = g.Save();
                    
                    Matrix m = new Matrix();

                    switch (lastDock)
                    {
                        case Dock.Top:
                            m.Translate((float)availRect.Left, (float)availRect.Top, MatrixOrder.Append);

                            // Only the width is clamped; the height is taken as measured. Example:
                            // in a 200 by 100 panel, a Top child measuring 30 high is drawn at 0,0
                            // and leaves a free area starting at y 30 with height 70.
                            size = new Size((double)availRect.Width, (double)availRect.Height);
                            fe.Measure(size);

                            if (size.Width > availRect.Width)
                            {
                                size.Width = availRect.Width;
                            }

                            fe.Arrange(size);
                            availRect.Y += (float)size.Height;
                            availRect.Height -= (float)size.Height;
                            break;

                        case Dock.Left:
                            m.Translate((float)availRect.Left, (float)availRect.Top, MatrixOrder.Append);

                            // We go through this to see what the child wants to be.					
                            size = new Size((double)availRect.Width, (double)availRect.Height);
                            fe.Measure(size);

                            // Without an explicit Height the child stretches to the remaining
                            // height and keeps its measured width. Example: after the Top child
                            // above, a Left child 50 wide leaves a free area at x 50 with width
                            // 150.
                            if (fe.GetValue(FrameworkElement.HeightProperty) == null)
                            {
                                size.Height = availRect.Height;
                            }
                            
                            fe.Arrange(size);
                            availRect.X += (float)size.Width;
                            availRect.Width -= (float)size.Width;
                            break;

                        case Dock.Bottom:
                            size = new Size((double)availRect.Width, (double)availRect.Height);
                            fe.Measure(size);

                            // The offset needs the measured height, so unlike Top and Left it is
                            // computed after Measure; the child's top edge sits that far above the
                            // free area's bottom.
                            m.Translate((float)availRect.Left, (float)availRect.Top + (float)availRect.Height - (float)size.Height, MatrixOrder.Append);
                            if (size.Width > availRect.Width)
                            {
                                size.Width = availRect.Width;
                            }
                            fe.Arrange(size);
                            availRect.Height -= (float)size.Height;
                            break;

                        case Dock.Right:
                            size = new Size((double)availRect.Width, (double)availRect.Height);
                            fe.Measure(size);

                            // The child's left edge sits its measured width in from the free
                            // area's right edge, and only the height is clamped.
                            m.Translate((float)availRect.Left + (float)availRect.Width - (float)size.Width, (float)availRect.Top, MatrixOrder.Append);
                            if (size.Height > availRect.Height)
                            {
                                size.Height = availRect.Height;
                            }
                            fe.Arrange(size);
                            availRect.Width -= (float)size.Width;
                            break;


                        case Dock.Fill:
                            m.Translate((float)availRect.Left, (float)availRect.Top, MatrixOrder.Append);
                            // We go through this to see what the child wants to be.					
                            size = new Size((double)availRect.Width, (double)availRect.Height);
                            fe.Measure(size);

                            // Fill takes the whole remaining area in any dimension the child
                            // leaves unset, then empties the free area so no later child is drawn.
                            if (fe.GetValue(FrameworkElement.WidthProperty) == null)
                            {
                                size.Width = availRect.Width;
                            }
                            if (fe.GetValue(FrameworkElement.HeightProperty) == null)
                            {
                                size.Height = availRect.Height;
                            }
                            fe.Arrange(size);
                            // Shouldn't be anything left
                            availRect = new RectangleF(0, 0, 0, 0);
                            break;
                    }
                    // The translation is applied inside the saved state, so each child starts from
                    // the panel's own origin.
                    g.MultiplyTransform(m);
                    fe.DrawXAML(g);
                    g.Restore(gs);
                }
            }
            return true;
        }
    }
}
