/*
 * A list of ListItem rows. Drawing measures each item's text, stores that size on the item, fills
 * one box as wide as the widest item, and highlights the row at SelectedIndex. A left click walks
 * the same stored heights down from the list's Canvas position to find the row hit, then sets
 * SelectedIndex and the selected item and raises a selection change. Click handling therefore
 * relies on a prior DrawXAML having sized the items.
 */
namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows.Controls.Primitives;
	using MSAvalon.Windows.Input;

	/// <summary>
	/// A plain ArrayList; ListBox casts each entry to ListItem.
	/// </summary>
	public class ItemCollection : System.Collections.ArrayList
	{
	}

	public class ListBox : Selector
	{
		private ItemCollection _items = new ItemCollection();

		public ListBox()
		{
		}

		public ItemCollection Items
		{
			get { return _items; }
		}

		internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);

			System.Drawing.RectangleF r = new System.Drawing.RectangleF();
			r.X = (float)this.GetDoubleValue(Canvas.LeftProperty);
			r.Y = (float)this.GetDoubleValue(Canvas.TopProperty);
			// Every row is as wide as the list, which DrawXAML makes as wide as its widest item.
			foreach (object o in _items)
				r.Width = System.Math.Max(r.Width, (float)((ListItem)o).Width.Value);

			// Rows are tested top to bottom, each starting where the last one ended. With the list
			// at Top 20 and rows 14 high, a click at y 35 misses row 0 (20 to 34) and hits row 1
			// (34 to 48), so SelectedIndex becomes 1.
			int i = 0;
			foreach (object o in _items)
			{
				ListItem li = o as ListItem;
				r.Height = (float)li.Height.Value;
				if (r.Contains(e.GetPosition(null).PointAsPointF()))
				{
					this.SelectedIndex = i;
					this._selectedItem = li;
					// The event arguments carry only the one clicked item.
					SelectionChangedEventArgs args = new SelectionChangedEventArgs();
					args.SelectedItems.Clear();
					args.SelectedItems.Add(li);
					this.OnSelectionChanged(args);
					break;
				}
				r.Y += r.Height;
				i++;
			}
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			if (this.Visibility != Visibility.Visible)
				return true;

			System.Drawing.Brush Brush = this.GetBrush(this.Background);
			System.Drawing.Pen BorderPen = new System.Drawing.Pen(this.GetBrush(this.BorderBrush), 0.25f);
			System.Drawing.Font FontToUse = this.GetFont();

			System.Drawing.RectangleF r = new System.Drawing.RectangleF();
			foreach (object o in _items)
			{
				ListItem li = o as ListItem;
				System.Drawing.SizeF s = g.MeasureString(li.Content.ToString(), FontToUse);
				r.Height += s.Height;
				if (s.Width > r.Width)
					r.Width = s.Width;
				li.Height = new Length(s.Height);
				li.Width = new Length(s.Width);
			}
			if (Brush != null)
				g.FillRectangle(Brush, 0, 0, r.Width, r.Height);
			if (BorderPen != null)
				g.DrawRectangle(BorderPen, 0, 0, r.Width, r.Height);

			int i = 0;
			// Rows are drawn at equal steps of the total height divided by the item count. With no
			// items this is a float 0/0, which does not throw, and the loop below draws nothing.
			float yOffset = r.Height / _items.Count;
			int n = this.SelectedIndex;
			UpdateHitTestValues(r, g);
			foreach (object o in _items)
			{
				ListItem li = o as ListItem;
				if (i != n)
					g.DrawString(li.Content.ToString(), FontToUse, System.Drawing.Brushes.Black, 0, yOffset * i);
				else
				{
					// The selected row gets a navy band across the full list width, with its text
					// drawn over it.
					g.FillRectangle(System.Drawing.Brushes.Navy, 0, yOffset * i, r.Width, yOffset);
					g.DrawString(li.Content.ToString(), FontToUse, System.Drawing.Brushes.Black, 0, yOffset * i);
					g.DrawString(li.Content.ToString(), FontToUse, System.Drawing.Brushes.White, 0, yOffset * i);
				}
				i++;
			}

			return true;
		}
	}
}
