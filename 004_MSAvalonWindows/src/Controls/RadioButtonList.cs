/*
 * Lays out its children as a vertical stack of radio buttons. Drawing arranges each child, draws
 * it shifted down by the heights of the children before it, and then sets the list's Width, Height
 * and bounding box from the widest child and the total height. SetSelected checks one button and
 * unchecks all the others.
 */
namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows.Controls.Primitives;

	public class RadioButtonList : Selector
	{
		public RadioButtonList()
		{
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			System.Collections.IEnumerator children = this.Children;
			children.Reset();
			Size s = new Size();

			// The parent has already moved the origin to the list's own place.
			double top = 0, left = 0;
			double maxWidth = 0;
			while (children.MoveNext())
			{
				System.Drawing.Drawing2D.GraphicsState gs = g.Save();
				System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
				// Translate takes x then y, so each child moves down by the running total of the
				// earlier heights. Children 15 high are drawn at 0, 15 and 30, giving a list
				// height of 45.
				m.Translate((float)top, (float)left, System.Drawing.Drawing2D.MatrixOrder.Append );
				g.MultiplyTransform(m);
				FrameworkElement lc = children.Current as FrameworkElement;
				// RadioButton.ArrangeCore fills s with the button's width and height.
				lc.Arrange(s);
				lc.DrawXAML(g);
				left += s.Height;
				g.Restore(gs);
				if (s.Width > maxWidth)
					maxWidth = s.Width;
			}
			this.Width = new Length(maxWidth);
			this.Height = new Length(left);
			this._bbox.Width = (float)maxWidth;
			this._bbox.Height = (float)left;
			return true;
		}

		/// <summary>
		/// Scans every child, checks the one that matches ob by reference and unchecks the rest.
		/// The selection change is raised only for the match, with its index.
		/// </summary>
		internal void SetSelected(object ob)
		{
			System.Collections.IEnumerator children = this.Children;
			children.Reset();
			int i = 0;
			while (children.MoveNext())
			{
				RadioButton rb = children.Current as RadioButton;
				if (rb == ob)
				{
					this.SelectedIndex = i;
					rb.Checked = true;
					this._selectedItem = rb;
					SelectionChangedEventArgs args = new SelectionChangedEventArgs();
					args.SelectedItems.Add(rb);
					this.OnSelectionChanged(args);
				}
				else
				{
					rb.Checked = false;
				}
				i++;
			}

		}
	}
}
