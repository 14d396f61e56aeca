/*
 * A single run of styled text. Font size, colour, family and weight come from markup attributes or
 * fall back to 10, black, Arial and Normal. Reset measures the text's outline bounds into the
 * bounding box, and ArrangeCore reports that box or a size estimate. DrawXAML draws the string at
 * the origin and replaces the box with the measured string size before recording it for hit
 * testing.
 */
namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows.Media;
	using MSAvalon.Windows.Documents;
	using System;

	public class Text : FrameworkElement
	{
		/// <summary>
		/// Holds the string that is measured and drawn.
		/// </summary>
		public TextRange TextRange = new TextRange();

		public Text()
		{
		}

		/// <summary>
		/// The four keys are the upper-case attribute names that DependencyPropertyFromString
		/// matches.
		/// </summary>
		public static DependencyProperty FontSizeProperty = new DependencyProperty("FONTSIZE");
		public static DependencyProperty ForegroundProperty = new DependencyProperty("FOREGROUND");
		public static DependencyProperty FontFamilyProperty = new DependencyProperty("FONTFAMILY");
		public static DependencyProperty FontWeightProperty = new DependencyProperty("FONTWEIGHT");

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "FONTSIZE":
					return FontSizeProperty;
				case "FOREGROUND":
					return ForegroundProperty;
				case "FONTFAMILY":
					return FontFamilyProperty;
				case "FONTWEIGHT":
					return FontWeightProperty;
			}
			return base.DependencyPropertyFromString(DepName);
		}



		public FontSize FontSize
		{
			get
			{
				object o = this.GetValue(FontSizeProperty);
				if (o == null) return new FontSize(10);
				return (FontSize)o;
			}
			set
			{
				this.SetValue(FontSizeProperty, value);
			}
		}

		public Brush Foreground
		{
			get { return this.GetValue(ForegroundProperty) as Brush; }
			set
			{
				this.SetValue(ForegroundProperty, value);
			}
		}

		public string FontFamily
		{
			get
			{
				System.Object o = this.GetValue(FontFamilyProperty);
				if (o != null)
					return o.ToString();
				return "Arial";
			}
			set
			{
				this.SetValue(FontFamilyProperty, value);
			}
		}

		public FontWeight FontWeight
		{
			get
			{
				object o = this.GetValue(FontWeightProperty);
				if (o == null) return FontWeight.Normal;
				return (FontWeight)o;
			}
			set
			{
				this.SetValue(FontWeightProperty, value);
			}
		}



		/// <summary>
		/// Each recognised property is parsed from text here so the typed getters can cast the
		/// stored value. Every other property goes to the base loader, and true is returned either
		/// way.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == FontSizeProperty)
			{
				this.SetValue(dp, new FontSize(AttributeValue));
			}
			else if (dp == FontFamilyProperty)
			{
				this.SetValue(dp, AttributeValue);
			}
			else if (dp == FontWeightProperty)
			{
				FontWeight fw = FontWeight.Normal;
				// Only the exact, case-sensitive text Bold gives a bold weight; any other value,
				// such as bold or Light, stores Normal.
				switch (AttributeValue)
				{
					case "Bold":
						fw = FontWeight.Bold;
						break;
				}
				this.SetValue(dp, fw);

			}
			else if (dp == ForegroundProperty)
			{
				// A known colour name is looked up first; any other text is handed to the
				// SolidColorBrush constructor as a colour string.
				Brush b = MSAvalon.Windows.Media.Brushes.SolidColorBrushFromName(AttributeValue);
				if (b == null)
					b = new SolidColorBrush(AttributeValue);
				this.SetValue(dp, b);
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
			// Once Reset or DrawXAML has filled the bounding box, its size is reported as it is.
			if (!this._bbox.IsEmpty)
			{
				finalSize.Width = this._bbox.Width;
				finalSize.Height = this._bbox.Height;
				return;
			}

			// Without measured bounds, the size is estimated as one font-size square per
			// character; 12 pixels and five characters give 60 by 12.
			finalSize.Height = this.FontSize.Pixels;
			finalSize.Width = this.FontSize.Pixels * this.TextRange.Text.Length;

		}

		/// <summary>
		/// The bounds come from glyph outlines laid out at the origin with the current family and
		/// size in the regular style, so weight is ignored here. DrawXAML takes weight into account
		/// when it replaces these bounds.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
			System.Drawing.Font _font = new System.Drawing.Font(this.FontFamily, (float)this.FontSize.Pixels);


			gp.AddString(this.TextRange.Text, _font.FontFamily, 0, (float)this.FontSize.Pixels, new System.Drawing.PointF(0, 0), new System.Drawing.StringFormat());
			this._bbox = gp.GetBounds();
			gp.Dispose();
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			// Null or empty text draws nothing and leaves the bounding box unchanged.
			if (this.TextRange.Text == null || this.TextRange.Text.Length == 0)
				return true;

			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();

			System.Drawing.Brush b = this.GetBrush(this.Foreground);
			if (b == null)
				b = new System.Drawing.SolidBrush(MSAvalon.Windows.Media.Brushes.Black.Color);

			System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
			FontWeight FW = this.FontWeight;
			if (FW == MSAvalon.Windows.FontWeight.Bold)
				fs = System.Drawing.FontStyle.Bold;

			// The font is disposed after drawing; the brush falls back to black when no Foreground
			// is set.
			System.Drawing.Font f = new System.Drawing.Font(this.FontFamily, (float)this.FontSize.Pixels, fs);
			System.Drawing.SizeF s = g.MeasureString(this.TextRange.Text, f);
			this._bbox.X = 0; this._bbox.Y = 0;
			this._bbox.Width = s.Width; this._bbox.Height = s.Height;
			UpdateHitTestValues(this._bbox, g);
			g.DrawString(this.TextRange.Text, f, b, 0, 0);
			f.Dispose();

			return true;
		}
	}


}
