/*
 * A radio button whose Checked flag is managed by a parent RadioButtonList. A left click or a key
 * press on an unchecked button asks the parent to select it, and the parent checks it and unchecks
 * its siblings. Height defaults to 15, and drawing sizes the circle and places the label from that
 * height.
 */
namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows;
	using MSAvalon.Windows.Media;
	using MSAvalon.Windows.Input;

	public class RadioButton : ButtonBase
	{
		/// <summary>
		/// Written by RadioButtonList.SetSelected; the button itself only reads it.
		/// </summary>
		public bool Checked = false;
		public RadioButton()
		{
		}

		/// <summary>
		/// RadioButtonList.DrawXAML reads finalSize back after Arrange to stack the buttons, so
		/// this method must report Width and Height.
		/// </summary>
		protected override void ArrangeCore(Size finalSize)
		{
			base.ArrangeCore(finalSize);
			finalSize.Width = this.Width.Value;
			finalSize.Height = this.Height.Value;
		}



		internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			// An already checked button does nothing more, and a button outside a RadioButtonList
			// never changes state.
			if (!this.Checked)
			{
				RadioButtonList rbl = this.Parent as RadioButtonList;
				if (rbl != null)
				{
					rbl.SetSelected(this);
				}
			}
		}

		internal override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!this.Checked)
			{
				RadioButtonList rbl = this.Parent as RadioButtonList;
				if (rbl != null)
				{
					rbl.SetSelected(this);
				}
			}
		}

		public override Length Height
		{
			get
			{
				object o = this.GetValue(FrameworkElement.HeightProperty);
				if (o == null) return new Length(15);
					return (Length)o;
			}
			set
			{ 
				this.SetValue(FrameworkElement.HeightProperty,value); 
			}
		}
		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			base.DrawXAML(g);
			// With no Background, the method returns before the hit-test area is updated.
			if (this.Background == null)
				return true;

			System.Drawing.Brush Brush = this.GetBrush(this.Background);
			System.Drawing.Pen BorderPen = new System.Drawing.Pen(this.GetBrush(this.BorderBrush), 0.25f);
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
			sf.Alignment = System.Drawing.StringAlignment.Near;
			sf.LineAlignment = System.Drawing.StringAlignment.Near;

			bool IsMouseOver = this._isMouseOver;
			bool IsFocused = this._isFocused;

			float spotSize = (float)this.Height.Value;
			float textBoxWidth = (float)this.Width.Value;
			System.Drawing.RectangleF r = new System.Drawing.RectangleF(0, 0, textBoxWidth, spotSize);
			UpdateHitTestValues(r, g);

			// Both circles scale with the height. At 16 the ring is 12 across at the origin and
			// the dot is 8 across starting at 2,2, so both are centred at 6,6.
			if (this.Checked)
				g.FillEllipse(System.Drawing.Brushes.Black, spotSize * 0.125f, spotSize * 0.125f, spotSize * 0.5f, spotSize * 0.5f);
			g.DrawEllipse(System.Drawing.Pens.Black, 0, 0, spotSize * 0.75f, spotSize *0.75f);
			g.DrawEllipse(System.Drawing.Pens.Gray, 1, 1, spotSize * 0.75f, spotSize * 0.75f);

			float FontSize = (float)this.FontSize.Pixels;
			// The label starts one height plus one font size to the right; for example, 16 + 10 =
			// 26.
			g.DrawString(this.Content.ToString(), new System.Drawing.Font("Arial", FontSize), System.Drawing.Brushes.Black, 0 + spotSize + FontSize, 0, sf);

			return true;
		}
	}
}
