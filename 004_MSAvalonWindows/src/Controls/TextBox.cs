namespace MSAvalon.Windows.Controls
{
	using MSAvalon.Windows.Input;
	using MSAvalon.Windows.Media;

	using System;

	/// <summary>
	/// Editable text field. While it has focus, keystrokes go to a hidden Windows Forms text box
	/// whose text is copied back.
	/// </summary>
	public class TextBox : MSAvalon.Windows.Design.DesignSurface
	{
		public static DependencyProperty TextProperty = new DependencyProperty("TEXT");
		public string SelectedText;
		private System.Windows.Forms.TextBox _textBox;

		public TextBox()
		{
			// Background is white unless the markup sets another.
			this.SetValue(TextBox.BackgroundProperty, Brushes.White);
		}

		internal override DependencyProperty DependencyPropertyFromString(string DepName)
		{
			switch (DepName)
			{
				case "TEXT":
					return TextProperty;
			}
			return base.DependencyPropertyFromString(DepName);
		}

		public string Text
		{
			get { return this.GetValue(TextProperty) as string; }
			set
			{
				SetValue(TextProperty, value);
			}
		}

		/// <summary>
		/// Width defaults to 90 and height to 25 when not set.
		/// </summary>
		public override Length Width
		{
			get
			{
				System.Object o = this.GetValue(FrameworkElement.WidthProperty);
				if (o == null)
					return new Length(90);
				return (Length)o;
			}
			set
			{
				this.SetValue(FrameworkElement.WidthProperty, value);
			}
		}

		public override Length Height
		{
			get
			{
				System.Object o = this.GetValue(FrameworkElement.HeightProperty);
				if (o == null)
					return new Length(25);
				return (Length)o;
			}
			set
			{
				this.SetValue(FrameworkElement.HeightProperty, value);
			}
		}


		internal override bool LoadAttribute(object dp, string AttributeValue)
		{
			if (dp == TextProperty)
			{
				SetValue(TextBox.TextProperty, AttributeValue);
			}
			else
			{
				base.LoadAttribute(dp, AttributeValue);
			}
			return true;
		}

		/// <summary>
		/// Copies the final text back and removes the hidden box. This assumes OnGotFocus ran
		/// first, since _textBox is otherwise null.
		/// </summary>
		internal override void OnLostFocus(FocusChangedEventArgs e)
		{
			Text = _textBox.Text;
			Application.Current.XAMLUserControl.Controls.Remove(_textBox);
			_textBox = null;
			base.OnLostFocus(e);
		}

		internal override void OnGotFocus(FocusChangedEventArgs e)
		{
			// The native box is placed far off screen, so it takes keyboard input without being
			// seen. It has the element's size: Mono's multiline box hangs on a caret move once its
			// text is wider than the box.
			_textBox = new System.Windows.Forms.TextBox();
			_textBox.Left = -1000000;
			_textBox.Top = -1000000;
			_textBox.Width = (int)Width.Value;
			_textBox.Height = (int)Height.Value;
			_textBox.Text = this.Text;
			_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_textBox.Multiline = true;
			Application.Current.XAMLUserControl.Controls.Add(_textBox);
			_textBox.Focus();
			// Keys go where the caret is drawn, after the text: Mono selects the whole text on focus.
			_textBox.Select(_textBox.Text.Length, 0);
			// The handler is attached after the initial text is set, so filling the box does not
			// write Text back.
			_textBox.TextChanged += new EventHandler(_textBox_TextChanged);

			base.OnGotFocus(e);
		}


		protected override void ArrangeCore(Size finalSize)
		{
			base.ArrangeCore(finalSize);
			finalSize.Width = this.Width.Value;
			finalSize.Height = this.Height.Value;
		}

		internal int _blickRate = Environment.TickCount;

		/// <summary>
		/// Draws the box and its text; while it has the focus, a caret after the text blinks
		/// every half second.
		/// </summary>
		internal override bool DrawXAML(System.Drawing.Graphics g)
		{
			if (this.Visibility != Visibility.Visible) return true;
			float w = (float)Width.Value;
			float h = (float)Height.Value;
			UpdateHitTestValues(new System.Drawing.RectangleF(0, 0, w, h), g);

			System.Drawing.Brush b = GetBrush(Background);
			if (b != null)
				g.FillRectangle(b, 0, 0, w, h);
			g.DrawRectangle(System.Drawing.Pens.Black, 0, 0, w, h);

			string text = Text == null ? "" : Text;
			System.Drawing.Font font = GetFont();
			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
			sf.LineAlignment = System.Drawing.StringAlignment.Center;
			g.DrawString(text, font, System.Drawing.Brushes.Black, new System.Drawing.RectangleF(2, 0, w - 4, h), sf);

			if (_isFocused && (Environment.TickCount - _blickRate) / 500 % 2 == 0)
			{
				float x = 2 + g.MeasureString(text, font).Width;
				g.DrawLine(System.Drawing.Pens.Black, x, 4, x, h - 4);
			}
			return true;
		}
		private void _textBox_TextChanged(object sender, EventArgs e)
		{
			Text = (sender as System.Windows.Forms.TextBox).Text;
		}


	}


}
