/*
 * A clickable text control. A URI loaded from markup is stored under NavigateUriProperty, and a
 * click, after the base handling, passes that URI to the main window to navigate. Drawing centres
 * the Content text in the element's box and records that box through UpdateHitTestValues.
 */
namespace MSAvalon.Windows.Controls
{
	using System;

	public class HyperLink : ButtonBase
	{
		public static DependencyProperty NavigateUriProperty = new DependencyProperty("NAVIGATEURI");
		public HyperLink()
		{
		}

		/// <summary>
		/// Maps the upper-case attribute name to the shared property object, so LoadAttribute later
		/// receives this exact instance and can compare by reference. Other names fall through to
		/// the base lookup.
		/// </summary>
		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			if (DepName == "NAVIGATEURI")
				return NavigateUriProperty;
			return base.DependencyPropertyFromString(DepName);
		}

		/// <summary>
		/// A click opens NavigateUri in the window of the page.
		/// </summary>
		internal override void OnClick()
		{
			base.OnClick();
			// A link without a URI still runs the base click. The cast requires the application's
			// main window to be a NavigationWindow; any other window type makes it throw
			// InvalidCastException.
			if (NavigateUri != null)
				((MSAvalon.Windows.Navigation.NavigationWindow)Application.Current.MainWindow).Navigate(NavigateUri);
		}

		public Uri NavigateUri
		{
			get { return this.GetValue(NavigateUriProperty) as Uri; }
			set { this.SetValue(NavigateUriProperty, value); }
		}

		/// <summary>
		/// The raw attribute text goes through URIFromString before it is stored, so the
		/// NavigateUri getter's as-cast finds a Uri. Other properties go to the base loader, and
		/// true is returned either way.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == NavigateUriProperty)
			{
				this.SetValue(dp, NORROTO.MiscWeb.URIFromString(AttributeValue));
			}
			else
			{
				base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}

		/// <summary>
		/// Reports the control's own Width and Height back through finalSize after the base
		/// arrange, whatever size was offered.
		/// </summary>
		protected override void ArrangeCore(Size finalSize)
		{
			base.ArrangeCore(finalSize);
			finalSize.Width = this.Width.Value;
			finalSize.Height = this.Height.Value;
		}

		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			// Nothing is drawn, and nothing can be clicked, while hidden.
			if (this.Visibility != Visibility.Visible)
				return true;
			System.Drawing.Brush Brush = this.GetBrush(this.Background);
			System.Drawing.Pen BorderPen = new System.Drawing.Pen(this.GetBrush(this.BorderBrush), 0.25f);

			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
			sf.Alignment = System.Drawing.StringAlignment.Center;
			sf.LineAlignment = System.Drawing.StringAlignment.Center;

			// The text rectangle and the hit-test area are both the full Width by Height box at
			// the element's origin. The string is centred in it both ways, in black Arial at
			// FontSize pixels.
			System.Drawing.RectangleF r = new System.Drawing.RectangleF(0, 0, (float)this.Width.Value, (float)this.Height.Value);
			UpdateHitTestValues(r, g);
			g.DrawString(this.Content.ToString(), new System.Drawing.Font("Arial", (float)this.FontSize.Pixels), System.Drawing.Brushes.Black, r, sf);

			return true;
		}


	}


}
