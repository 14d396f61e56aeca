using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MSAvalon.Windows;
using MSAvalon.Windows.Navigation;
using Size = System.Drawing.Size;

namespace XAMLView
{
	public delegate void SRCChangingEventHandler(string url, ref bool bCancel);
	public delegate void SRCChangedEventHandler(string url);

	/// <summary>
	/// Hosts a XAML page: setting src loads it, Render draws it, and the mouse and keys go on to
	/// its elements.
	/// </summary>
	public class XAMLViewControl : UserControl
	{
		private string _src = "";
		private NavigationApplication _navigationApplication = null;
		private Size _loadedSize;
		private Bitmap _buffer = null;
		private bool _inInput = false;

		public long SecurityLevel = 0;
		public string proxyUrl = "";
		public string proxyUserName = "";
		public string proxyPassword = "";
		public bool IsInternetExplorer = false;

		public float Zoom = 1;
		public float TranslateX = 0;
		public float TranslateY = 0;
		public bool StretchToFit = true;

		/// <summary>
		/// Raised before a page loads the page it navigates to; bCancel keeps the current one.
		/// </summary>
		public event SRCChangingEventHandler SRCChanging;
		/// <summary>
		/// Raised after a page has loaded the page it navigated to.
		/// </summary>
		public event SRCChangedEventHandler SRCChanged;

		public XAMLViewControl()
		{
			Console.Listen();
		}

		/// <summary>
		/// The address of the page shown. Setting it loads the page in a new application; a set
		/// made while the control hands its input to the page (NavigationWindow.Navigate) is the
		/// page's own navigation and raises SRCChanging and SRCChanged.
		/// </summary>
		public string src
		{
			get { return _src; }
			set
			{
				if (!_inInput)
				{
					LoadPage(value);
					return;
				}
				bool bCancel = false;
				if (SRCChanging != null) SRCChanging(value, ref bCancel);
				if (bCancel) return;
				LoadPage(value);
				if (SRCChanged != null) SRCChanged(value);
			}
		}

		/// <summary>
		/// The application of the page shown, or null when no page loaded.
		/// </summary>
		public NavigationApplication NavigationApplication
		{
			get { return _navigationApplication; }
		}

		private void LoadPage(string url)
		{
			_src = url;
			Controls.Clear();
			_navigationApplication = null;

			NavigationApplication application = new NavigationApplication();
			application.XAMLUserControl = this;
			MSAvalon.Windows.Application.Current = application;
			application.MainWindow.Width = new Length(ClientSize.Width);
			application.MainWindow.Height = new Length(ClientSize.Height);
			application.proxyUrl = proxyUrl;
			application.proxyUserName = proxyUserName;
			application.proxyPassword = proxyPassword;
			_loadedSize = ClientSize;

			// Markup numbers have a decimal point, whatever the user's culture.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				if (application.Load(url))
					_navigationApplication = application;
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// The scale that fits the page, laid out at the size the control had when it loaded, to
		/// the control's size now; 1 when StretchToFit is off.
		/// </summary>
		public float StretchedToFitRatio
		{
			get
			{
				if (!StretchToFit || _loadedSize.Width == 0 || _loadedSize.Height == 0)
					return 1;
				return Math.Min((float)ClientSize.Width / _loadedSize.Width, (float)ClientSize.Height / _loadedSize.Height);
			}
		}

		/// <summary>
		/// Page to control: scaled by StretchedToFitRatio, moved by TranslateX and TranslateY,
		/// then scaled by Zoom.
		/// </summary>
		private Matrix ViewTransform()
		{
			Matrix m = new Matrix();
			m.Scale(Zoom, Zoom);
			m.Translate(TranslateX, TranslateY);
			m.Scale(StretchedToFitRatio, StretchedToFitRatio);
			return m;
		}

		/// <summary>
		/// Draws the page. The elements rebuild their hit areas in the coordinates they are drawn
		/// in, so the page is drawn under the view transform into a buffer of the control's size,
		/// where they match the mouse positions.
		/// </summary>
		public void Render()
		{
			if (_navigationApplication == null || ClientSize.Width == 0 || ClientSize.Height == 0)
				return;
			if (_buffer == null || _buffer.Size != ClientSize)
				_buffer = new Bitmap(ClientSize.Width, ClientSize.Height);

			Graphics bg = Graphics.FromImage(_buffer);
			bg.Clear(BackColor);
			bg.SmoothingMode = SmoothingMode.AntiAlias;
			bg.Transform = ViewTransform();
			_navigationApplication.DrawXAML(bg);
			bg.Dispose();

			Graphics g = CreateGraphics();
			g.DrawImage(_buffer, 0, 0);
			g.Dispose();
		}

		public void ZoomIn(float x, float y)
		{
			ZoomAt(x, y, 2);
		}

		public void ZoomOut(float x, float y)
		{
			ZoomAt(x, y, 0.5f);
		}

		/// <summary>
		/// Multiplies Zoom by factor and moves the page point under (x, y) to the centre.
		/// </summary>
		private void ZoomAt(float x, float y, float factor)
		{
			float ratio = StretchedToFitRatio;
			float pageX = (x / Zoom - TranslateX) / ratio;
			float pageY = (y / Zoom - TranslateY) / ratio;
			Zoom *= factor;
			TranslateX = ClientSize.Width / (2 * Zoom) - pageX * ratio;
			TranslateY = ClientSize.Height / (2 * Zoom) - pageY * ratio;
		}

		/// <summary>
		/// The mouse and key handlers below run inside WndProc; while they do, a page that sets
		/// src navigates by itself.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			bool inInput = _inInput;
			_inInput = true;
			try
			{
				base.WndProc(ref m);
			}
			finally
			{
				_inInput = inInput;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_navigationApplication != null) _navigationApplication.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (_navigationApplication != null) _navigationApplication.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_navigationApplication != null) _navigationApplication.OnMouseUp(e);
			base.OnMouseUp(e);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (_navigationApplication != null) _navigationApplication.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (_navigationApplication != null) _navigationApplication.OnMouseDoubleClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (_navigationApplication != null) _navigationApplication.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (_navigationApplication != null) _navigationApplication.OnKeyUp(e);
		}

		/// <summary>
		/// Prints the page, on one sheet, to the printer chosen in the print dialog.
		/// </summary>
		public void Print()
		{
			if (_navigationApplication == null) return;
			PrintDocument document = new PrintDocument();
			document.DocumentName = _src;
			document.PrintPage += new PrintPageEventHandler(PrintPage);
			PrintDialog dialog = new PrintDialog();
			dialog.Document = document;
			if (dialog.ShowDialog(this) == DialogResult.OK)
				document.Print();
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			e.Graphics.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
			_navigationApplication.DrawXAML(e.Graphics);
			e.HasMorePages = false;
		}

		/// <summary>
		/// Saves the page, an SVG page too, as XAML.
		/// </summary>
		public void SaveAs()
		{
			if (_navigationApplication == null) return;
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "XAML (*.xaml)|*.xaml";
			dialog.DefaultExt = "xaml";
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			// Written with a decimal point, as pages are read.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				_navigationApplication.Save(dialog.FileName);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>
		/// Shows the markup of the page in a read-only window.
		/// </summary>
		public void ViewSource()
		{
			if (_navigationApplication == null) return;
			Form window = new Form();
			window.Text = _src;
			window.Size = new Size(600, 450);
			TextBox source = new TextBox();
			source.Multiline = true;
			source.ReadOnly = true;
			source.ScrollBars = ScrollBars.Both;
			source.Dock = DockStyle.Fill;
			source.Text = _navigationApplication.RawXml;
			window.Controls.Add(source);
			window.Show();
		}
	}
}
