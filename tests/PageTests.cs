using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XAMLView;

namespace Tests
{
	/// <summary>
	/// Pages loaded through XAMLViewControl.src and drawn by Render, as the browser does.
	/// </summary>
	public class PageTests
	{
		internal static string PagePath(string name)
		{
			return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pages"), name);
		}

		/// <summary>
		/// Shows the page in a control of 400 by 300 on a form and returns what Render drew.
		/// </summary>
		internal static Bitmap Render(XAMLViewControl view, string page)
		{
			return Render(view, page, 400, 300);
		}

		internal static Bitmap Render(XAMLViewControl view, string page, int width, int height)
		{
			Form form = new Form();
			form.ClientSize = new Size(width, height);
			view.Dock = DockStyle.Fill;
			form.Controls.Add(view);
			form.Show();
			view.src = PagePath(page);
			view.Render();
			return (Bitmap) Buffer(view);
		}

		[Fact]
		public void ShapesPageDrawsItsColoursInPlace()
		{
			XAMLViewControl view = new XAMLViewControl();
			Bitmap drawn = Render(view, "shapes.xaml");

			Assert.NotNull(view.NavigationApplication);
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(70, 50).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(250, 100).ToArgb());
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(380, 280).ToArgb());
		}
	
		[Fact]
		public void ZoomReachesTheChildrenOfANestedCanvas()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "offset.xaml");
			view.Zoom = 2;
			view.Render();
			Bitmap drawn = (Bitmap) Buffer(view);

			// The square at (100, 50) to (140, 90) of the page lies at (200, 100) to (280, 180).
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(270, 170).ToArgb());
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(120, 70).ToArgb());
		}
	
		[Fact]
		public void ShapesPanelsBrushesAndTransformsDrawWhereThePageSays()
		{
			// Read where a comma is the decimal separator.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			Bitmap drawn = Render(new XAMLViewControl(), "drawing.xaml", 700, 400);
			Thread.CurrentThread.CurrentCulture = culture;

			Assert.Equal(Color.Purple.ToArgb(), drawn.GetPixel(340, 37).ToArgb());    // Polygon
			Assert.Equal(Color.Yellow.ToArgb(), drawn.GetPixel(580, 30).ToArgb());    // Transparent over yellow
			Assert.Equal(Color.Yellow.ToArgb(), drawn.GetPixel(580, 45).ToArgb());    // an unknown colour over yellow
			Assert.Equal(Color.Teal.ToArgb(), drawn.GetPixel(265, 85).ToArgb());      // PathGeometry
			Assert.Equal(Color.Coral.ToArgb(), drawn.GetPixel(590, 160).ToArgb());    // SkewTransform
			Assert.Equal(Color.Maroon.ToArgb(), drawn.GetPixel(337, 91).ToArgb());    // RotateTransform, 45.0
			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(160, 170).ToArgb());      // DockPanel, Left
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(240, 150).ToArgb());    // DockPanel, Top
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(240, 185).ToArgb());     // DockPanel, Fill
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(500, 25).ToArgb());     // Style="{GreenShape}"
			Assert.Equal(Color.Crimson.ToArgb(), drawn.GetPixel(395, 225).ToArgb());  // Style="{Wedge}", one geometry
			Assert.Equal(Color.Crimson.ToArgb(), drawn.GetPixel(435, 225).ToArgb());  // drawn by two paths
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(380, 155).ToArgb());    // FlowPanel, second child
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(420, 155).ToArgb());     // FlowPanel, third child
			Assert.Equal(Color.Navy.ToArgb(), drawn.GetPixel(655, 45).ToArgb());     // 30pt wide and high: 40 pixels
			Assert.Equal(Color.Sienna.ToArgb(), drawn.GetPixel(535, 255).ToArgb());   // scaled, then moved
			Assert.Equal(Color.Gold.ToArgb(), drawn.GetPixel(622, 118).ToArgb());     // Border as large as its Line
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(670, 140).ToArgb());
			Assert.Equal(Color.Indigo.ToArgb(), drawn.GetPixel(505, 280).ToArgb());   // the figure after a zero-radius arc
			Assert.Equal(Color.DarkBlue.ToArgb(), drawn.GetPixel(580, 270).ToArgb()); // Q, then relative lines from its end
			Assert.True(drawn.GetPixel(674, 250).G < 100);                            // red 0.3 out from the centre
			Assert.Equal(Color.Teal.ToArgb(), drawn.GetPixel(150, 340).ToArgb());     // S
			Assert.Equal(Color.Teal.ToArgb(), drawn.GetPixel(257, 345).ToArgb());     // T after Q
			Assert.Equal(Color.Crimson.ToArgb(), drawn.GetPixel(320, 345).ToArgb());  // PolyBezierSegment from the pen
			Assert.Equal(Color.Crimson.ToArgb(), drawn.GetPixel(370, 350).ToArgb());  // PolyQuadraticBezierSegment
		}
	
		/// <summary>
		/// Whether any pixel of the area has the colour.
		/// </summary>
		internal static bool Shows(Bitmap drawn, Rectangle area, Color color)
		{
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					if (drawn.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		[Fact]
		public void TextAndTableRowsDraw()
		{
			Bitmap drawn = Render(new XAMLViewControl(), "text.xaml");

			Assert.True(Shows(drawn, new Rectangle(10, 10, 150, 30), Color.Blue));      // Text, Foreground
			Assert.True(Shows(drawn, new Rectangle(10, 40, 150, 25), Color.Red));       // bold Text
			Assert.True(Shows(drawn, new Rectangle(150, 80, 1, 60), Color.LightGreen)); // first Row
			Assert.True(Shows(drawn, new Rectangle(150, 80, 1, 60), Color.LightBlue));  // second Row
			Assert.True(Shows(drawn, new Rectangle(150, 120, 120, 60), Color.Green));   // a Cell's Rectangle
			Assert.False(Shows(drawn, new Rectangle(150, 80, 50, 100), Color.Green));  // beyond the first row's Image
		}
	
		/// <summary>
		/// A left click at (x, y) of the control, handed on as Windows Forms does.
		/// </summary>
		internal static void Click(XAMLViewControl view, int x, int y)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
			foreach (string handler in new string[] {"OnMouseMove", "OnMouseDown", "OnMouseUp", "OnClick"})
				typeof(XAMLViewControl).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] {e});
			view.Render();
		}

		[Fact]
		public void ControlsFollowTheMouseAndTheKeys()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "controls.xaml");
			MSAvalon.Windows.Application page = view.NavigationApplication;

			Click(view, 15, 62);
			Assert.True(((MSAvalon.Windows.Controls.CheckBox) page.FindResource("check")).Checked);

			Click(view, 155, 94);
			MSAvalon.Windows.Controls.ListBox list = (MSAvalon.Windows.Controls.ListBox) page.FindResource("list");
			Assert.Equal(2, list.SelectedIndex);
			// Pear's row is as wide as Apple's.
			MSAvalon.Windows.Controls.ListItem apple = (MSAvalon.Windows.Controls.ListItem) list.Items[0];
			Click(view, 150 + (int) apple.Width.Value - 1, 60 + (int) (apple.Height.Value * 1.5));
			Assert.Equal(1, list.SelectedIndex);

			// A slider in a Canvas at (250, 230), 10 in from its left: the middle of its track.
			Click(view, 310, 245);
			Assert.Equal(50, ((MSAvalon.Windows.Controls.HorizontalSlider) page.FindResource("nested")).Value);

			Click(view, 50, 180);
			System.Windows.Forms.TextBox keys = (System.Windows.Forms.TextBox) view.Controls[0];
			keys.SelectedText = "!";
			Assert.Equal("Type here!", ((MSAvalon.Windows.Controls.TextBox) page.FindResource("box")).Text);
		}
	
		[Fact]
		public void AnimationsMoveWhileThePageIsShown()
		{
			XAMLViewControl view = new XAMLViewControl();
			Bitmap drawn = Render(view, "animation.xaml");
			Color start = drawn.GetPixel(50, 40);
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(250, 40).ToArgb());

			Thread.Sleep(1000);
			view.Render();
			Assert.Equal(Color.Orange.ToArgb(), drawn.GetPixel(250, 40).ToArgb());  // LengthAnimation
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(290, 250).ToArgb());  // Begin="1": just started
			Assert.Equal(Color.Navy.ToArgb(), drawn.GetPixel(300, 120).ToArgb());   // RepeatCount="1": stays at its end
			Assert.True(drawn.GetPixel(50, 40).B > start.B + 50);                    // ColorAnimation
		}
	
		[Fact]
		public void PageCodeRunsOnItsEventsUnlessSecurityIsHigh()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "code.xaml");
			Click(view, 150, 30);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(150, 30).ToArgb());
			typeof(XAMLViewControl).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] {new KeyEventArgs(Keys.G)});
			view.Render();
			Assert.Equal(Color.Green.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(150, 30).ToArgb());

			view.SecurityLevel = 1;
			view.src = PagePath("code.xaml");
			view.Render();
			Click(view, 150, 30);
			Assert.Equal(Color.Blue.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(150, 30).ToArgb());
		}

		/// <summary>
		/// What the control's last Render drew.
		/// </summary>
		internal static object Buffer(XAMLViewControl view)
		{
			return typeof(XAMLViewControl).GetField("_buffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
		}
	
		[Fact]
		public void HyperLinkOpensItsTargetAndTellsTheHost()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "link.xaml");
			// The page's code hides the second link.
			((MSAvalon.Windows.UIElement) view.NavigationApplication.FindResource("hidden")).Visibility = MSAvalon.Windows.Visibility.Hidden;
			view.Render();
			Assert.False(Shows((Bitmap) Buffer(view), new Rectangle(10, 60, 150, 30), Color.Black));
			string changing = null, changed = null;
			view.SRCChanging += delegate(string url, ref bool cancel) { changing = url; };
			view.SRCChanged += delegate(string url) { changed = url; };

			// A left button press and release, as the window system sends them.
			MethodInfo wndProc = typeof(XAMLViewControl).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (int message in new int[] {0x201, 0x202})
			{
				object m = Message.Create(view.Handle, message, (IntPtr) 1, (IntPtr) ((20 << 16) | 30));
				wndProc.Invoke(view, new object[] {m});
			}

			Assert.Equal(new Uri(PagePath("second.xaml")).AbsoluteUri, changed);
			Assert.Equal(changed, changing);
			Assert.Equal(changed, view.src);
			Assert.NotNull(view.NavigationApplication);
		}
	
		[Fact]
		public void SvgStyleSheetRulesGiveTheirColours()
		{
			Bitmap drawn = Render(new XAMLViewControl(), "styled.svg");

			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(60, 40).ToArgb());     // .warm
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(200, 60).ToArgb());   // circle
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(40, 140).ToArgb());  // fill of g
			Assert.Equal(Color.Purple.ToArgb(), drawn.GetPixel(340, 220).ToArgb()); // relative arc, then lines from its end
		}

		[Fact]
		public void SvgzIsUnzippedAndViewBoxFitsTheWindow()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "styled.svg");
			view.src = new Uri(PagePath("styled.svgz")).AbsoluteUri;
			view.Render();
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(60, 40).ToArgb());

			Bitmap drawn;

			// 100 by 75 fitted to 400 by 300: each half is 200 wide.
			drawn = Render(new XAMLViewControl(), "viewbox.svg");
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(150, 250).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(250, 250).ToArgb());

			// Without its xlink namespace, with a tag over two lines and a comment in a group.
			Assert.Equal(Color.Red.ToArgb(), Render(new XAMLViewControl(), "noxlink.svg").GetPixel(50, 50).ToArgb());
		}
	
		[Fact]
		public void AFetchedFileIsTheOneAtTheAddress()
		{
			// Two addresses whose files have the same name, fetched one after the other.
			MethodInfo cache = typeof(XAMLViewControl).Assembly.GetType("NORROTO.MiscWeb").GetMethod("CacheURL", BindingFlags.NonPublic | BindingFlags.Static);
			foreach (string page in new string[] {"second.xaml", "link.xaml"})
			{
				string folder = Path.Combine(Path.GetTempPath(), "site-" + page);
				Directory.CreateDirectory(folder);
				File.Copy(PagePath(page), Path.Combine(folder, "page.xaml"), true);
				string fetched = (string) cache.Invoke(null, new object[] {new Uri(Path.Combine(folder, "page.xaml")).AbsoluteUri, "", "", ""});
				Assert.Equal(File.ReadAllText(PagePath(page)), File.ReadAllText(fetched));
			}
		}

		[Fact]
		public void SvgSavedAsXamlDrawsTheSame()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "styled.svg");
			string saved = Path.Combine(Path.GetTempPath(), "styled-saved.xaml");
			typeof(MSAvalon.Windows.Navigation.NavigationApplication).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(view.NavigationApplication, new object[] {saved});

			view.src = saved;
			view.Render();
			File.Delete(saved);
			Bitmap drawn = (Bitmap) Buffer(view);
			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(60, 40).ToArgb());
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(200, 60).ToArgb());
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(40, 140).ToArgb());
			Assert.Equal(Color.Purple.ToArgb(), drawn.GetPixel(340, 220).ToArgb());
		}
	
		[Fact]
		public void CodeBehindFromADllRunsOnAClick()
		{
			// The sample page lies beside CodeBehindNS.dll, a level above the test pages.
			XAMLViewControl view = new XAMLViewControl();
			Assert.Equal(Color.Red.ToArgb(), Render(view, "../MyPage.xaml").GetPixel(120, 120).ToArgb());

			Click(view, 120, 120);
			Assert.Equal(Color.Green.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(120, 120).ToArgb());

			// The same page in another folder, naming the library by its full path, runs no code.
			string folder = Path.Combine(Path.GetTempPath(), "elsewhere");
			Directory.CreateDirectory(folder);
			string library = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeBehindNS.dll");
			File.WriteAllText(Path.Combine(folder, "MyPage.xaml"), File.ReadAllText(PagePath("../MyPage.xaml")).Replace("\"CodeBehindNS.dll\"", "\"" + library + "\""));
			Render(view, Path.Combine(folder, "MyPage.xaml"));
			Click(view, 120, 120);
			Assert.Equal(Color.Red.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(120, 120).ToArgb());
		}

		[Fact]
		public void CodeBehindFromACsFileRunsOnAClick()
		{
			XAMLViewControl view = new XAMLViewControl();
			Render(view, "codebehind.xaml");
			Click(view, 70, 70);
			Assert.Equal(Color.Green.ToArgb(), ((Bitmap) Buffer(view)).GetPixel(70, 70).ToArgb());
		}
	}
}
