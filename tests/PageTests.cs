using System;
using System.Drawing;
using System.IO;
using System.Reflection;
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
			return (Bitmap) typeof(XAMLViewControl).GetField("_buffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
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
			Bitmap drawn = (Bitmap) typeof(XAMLViewControl).GetField("_buffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

			// The square at (100, 50) to (140, 90) of the page lies at (200, 100) to (280, 180).
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(270, 170).ToArgb());
			Assert.Equal(Color.White.ToArgb(), drawn.GetPixel(120, 70).ToArgb());
		}
	
		[Fact]
		public void ShapesPanelsBrushesAndTransformsDrawWhereThePageSays()
		{
			Bitmap drawn = Render(new XAMLViewControl(), "drawing.xaml", 700, 300);

			Assert.Equal(Color.Purple.ToArgb(), drawn.GetPixel(340, 37).ToArgb());    // Polygon
			Assert.Equal(Color.Yellow.ToArgb(), drawn.GetPixel(580, 30).ToArgb());    // Transparent over yellow
			Assert.Equal(Color.Teal.ToArgb(), drawn.GetPixel(265, 85).ToArgb());      // PathGeometry
			Assert.Equal(Color.Coral.ToArgb(), drawn.GetPixel(590, 160).ToArgb());    // SkewTransform
			Assert.Equal(Color.Red.ToArgb(), drawn.GetPixel(160, 170).ToArgb());      // DockPanel, Left
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(240, 150).ToArgb());    // DockPanel, Top
			Assert.Equal(Color.Blue.ToArgb(), drawn.GetPixel(240, 185).ToArgb());     // DockPanel, Fill
			Assert.Equal(Color.Green.ToArgb(), drawn.GetPixel(500, 25).ToArgb());     // Style="{GreenShape}"
		}
	}
}
