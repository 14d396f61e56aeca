/*
 * A vertical slider whose value rises from bottom to top. DrawXAML lays out the track between 10%
 * and 90% of the height and places the thumb by Value over Maximum. UpdateValue maps a pointer
 * position back through that same track to a value, so clicks and drags depend on a prior draw
 * having set the track rectangle.
 */
namespace MSAvalon.Windows.Controls
{
	using System.Drawing;
	
	using MSAvalon.Windows;
	using MSAvalon.Windows.Media;
	using MSAvalon.Windows.Controls.Primitives;
	using MSAvalon.Windows.Input;

	public class VerticalSlider : Slider
	{
		private RectangleF thumbRect = new RectangleF();
		private RectangleF sliderRect = new RectangleF();

		public VerticalSlider()
		{
			// These defaults give a track 80 units long, from y 10 to y 90.
			this.SetValue(FrameworkElement.WidthProperty, new Length(30));
			this.SetValue(FrameworkElement.HeightProperty, new Length(100));
		}

		private void UpdateValue(MSAvalon.Windows.Input.MouseEventArgs e)
		{
			// Relative to where, and how large, the slider was last drawn, inside whatever
			// containers hold it.
			var p = e.GetPosition(null);
			p.X = (p.X - this._bbox.X) * this.Width.Value / this._bbox.Width;
			p.Y = (p.Y - this._bbox.Y) * this.Height.Value / this._bbox.Height;

			double oldValue = this.Value;
			// The track position is inverted, then clamped. With Height 100 and Maximum 10, a
			// local y of 30 is 20 of the 80 track units down, which gives 2.5 and so a Value of
			// 7.5. Results outside Minimum to Maximum are clamped.
			this.Value = ((p.Y - sliderRect.Top) / (double)sliderRect.Height) * Maximum;
			this.Value = this.Maximum - this.Value;
			if (this.Value > Maximum) this.Value = this.Maximum;
			if (this.Value < Minimum) this.Value = this.Minimum;
			// Listeners are told only when the value actually changes.
			if (oldValue != this.Value)
				this.OnValueChanged(oldValue, this.Value);

		}

		internal override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			// Releasing the button also sets the value at the release point, so a plain click
			// moves the thumb.
			this.UpdateValue(e);
		}

		internal override void OnMouseMove(MSAvalon.Windows.Input.MouseEventArgs e)
		{
			if (!_isFocused) // hack - we are not getting onleftmouseup,so this is to avoid the drag forever...
				_bMouseDown = false;
			if (_bMouseDown)
				this.UpdateValue(e);
				
			base.OnMouseMove(e);
		}






		internal override bool DrawXAML(System.Drawing.Graphics g)
		{

			if (this.Visibility != Visibility.Visible)
				return true;

			float Width = (float)this.Width.Value;
			float Height = (float)this.Height.Value;
			System.Drawing.RectangleF r = new System.Drawing.RectangleF(0, 0, Width, Height);
			UpdateHitTestValues(r, g);

			System.Drawing.Brush Brush = this.GetBrush(this.Background);
			System.Drawing.Pen BorderPen = new System.Drawing.Pen(this.GetBrush(this.BorderBrush), 0.25f);

			this.sliderRect.X = 0;
			this.sliderRect.Y = Height / 10f;
			this.sliderRect.Width = Width;
			this.sliderRect.Height = Height - 2 * Height / 10f;

			System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, (float)Width/10);
			g.DrawLine(p, (float)this.sliderRect.Left + this.sliderRect.Width / 2, (float)this.sliderRect.Top,
								(float)this.sliderRect.Left + this.sliderRect.Width/2, (float)this.sliderRect.Top + this.sliderRect.Height);

			// The thumb's centre sits Value/Maximum of the track up from its bottom. With Value
			// 7.5 of 10 it is at 10 + 80 - 60 = 30, the point that UpdateValue maps back to 7.5.
			double selValuePer = this.Value / this.Maximum;
			thumbRect.X = (float)sliderRect.Left;
			thumbRect.Y = (float)sliderRect.Top + (float)sliderRect.Height- (float)(sliderRect.Height * selValuePer);
			thumbRect.Width = (float)sliderRect.Width ;
			thumbRect.Height = (float)sliderRect.Height / 10f ;
			// The thumb is a track-wide rounded rectangle one tenth of the track high, drawn
			// centred on that point.
			this.DrawRoundedRect(g, 2, 2, thumbRect.Left, thumbRect.Top - thumbRect.Height/2, thumbRect.Width, thumbRect.Height, Brush, BorderPen, 270);
			return true;
		}


	}
}
