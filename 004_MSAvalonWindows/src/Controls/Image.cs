/*
 * Shows a bitmap. The SOURCE attribute text becomes an ImageData, and drawing scales its Image
 * into the element's Width and Height, or uses the bitmap's own size when either is zero.
 */
namespace MSAvalon.Windows.Controls
{
	public class Image : FrameworkElement
	{
		public static DependencyProperty SourceProperty = new DependencyProperty("SOURCE");
		public Image()
		{
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "SOURCE":
					return SourceProperty;
			}
			return base.DependencyPropertyFromString(DepName);
		}

		public MSAvalon.Windows.Media.ImageData Source
		{
			get { return this.GetValue(SourceProperty) as MSAvalon.Windows.Media.ImageData; }
			set { this.SetValue(SourceProperty, value); }
		}

		/// <summary>
		/// The attribute value is passed straight to the ImageData constructor. Every other
		/// property goes to the base loader, and true is returned either way.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == SourceProperty)
			{
				this.SetValue(SourceProperty, new MSAvalon.Windows.Media.ImageData(AttributeValue));
			}
			else
			{
				base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}

		protected override void ArrangeCore(Size finalSize)
		{
			base.ArrangeCore(finalSize);
			finalSize.Width = this.Width.Value;
			finalSize.Height = this.Height.Value;
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			if (this.Visibility != Visibility.Visible)
				return true;

			// With no source or no loaded bitmap, nothing is drawn and the hit-test area is left
			// as it was.
			if (this.Source == null || this.Source.Image == null)
				return true;

			float Width = (float)this.Width.Value;
			float Height = (float)this.Height.Value;

			System.Drawing.RectangleF r = new System.Drawing.RectangleF(0, 0, (float)Width, (float)Height);
			UpdateHitTestValues(r, g);

			// A zero in either dimension draws the bitmap unscaled; for example, Width 0 and
			// Height 50 draws it at 0,0 at its own size.
			if (Width != 0 && Height != 0)
				g.DrawImage(this.Source.Image, 0, 0, (float)Width, (float)Height);
			else
				g.DrawImage(this.Source.Image, 0, 0);

			return true;
		}

	}
}
