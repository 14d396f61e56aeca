using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using XAMLBrowser;
using XAMLView;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The browser's main window, started once in German as a saved setting says, and driven
	/// through its own handlers. Its settings file lies beside the test host, and goes at the end.
	/// </summary>
	public class BrowserFixture : IDisposable
	{
		public MainForm Form;
		public string StartPage;

		public BrowserFixture()
		{
			XamlSettings settings = new XamlSettings();
			settings.language = "de-AT";
			settings.homeURL = PageTests.PagePath("shapes.xaml");
			SaveSettings(settings);
			Form = new MainForm();
			Form.Show();
			StartPage = ((XAMLViewControl) Field("xamlViewControl")).src;
		}

		internal static void SaveSettings(XamlSettings settings)
		{
			using (TextWriter w = new StreamWriter(XamlSettings.FileFullPath()))
				new System.Xml.Serialization.XmlSerializer(typeof(XamlSettings)).Serialize(w, settings);
		}

		public object Call(string method, params object[] args)
		{
			return typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
		}

		public object Field(string name)
		{
			return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public void Dispose()
		{
			Form.Dispose();
			File.Delete(XamlSettings.FileFullPath());
		}
	}

	public class BrowserTests : IClassFixture<BrowserFixture>
	{
		BrowserFixture browser;

		public BrowserTests(BrowserFixture browser)
		{
			this.browser = browser;
		}

		[Fact]
		public void StartsInTheSavedLanguageWithTheHomePage()
		{
			ToolTip tooltip = (ToolTip) browser.Field("tooltip");
			Assert.Equal("Startseite", tooltip.GetToolTip((Control) browser.Field("homeButton")));
			Assert.Equal(PageTests.PagePath("shapes.xaml"), browser.StartPage);
		}

		[Fact]
		public void BackAndForwardCrossXamlPagesAndOtherAddresses()
		{
			XAMLViewControl view = (XAMLViewControl) browser.Field("xamlViewControl");
			AxSHDocVw.AxWebBrowser web = (AxSHDocVw.AxWebBrowser) browser.Field("webBrowser");

			browser.Call("ChangeURL", "http://example.org/first");
			browser.Call("ChangeURL", PageTests.PagePath("second.xaml"));
			browser.Call("ChangeURL", "http://example.org/last");
			Assert.True(web.Visible);
			Assert.False(view.Visible);

			browser.Call("backButton_Click", null, EventArgs.Empty);
			Assert.True(view.Visible);
			Assert.Equal(PageTests.PagePath("second.xaml"), view.src);

			browser.Call("backButton_Click", null, EventArgs.Empty);
			Assert.True(web.Visible);
			Assert.Equal("http://example.org/first", web.LocationURL);

			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.True(web.Visible);
			Assert.Equal("http://example.org/last", web.LocationURL);
		}

		[Fact]
		public void FavoritesAndOptionsSurviveARestart()
		{
			ComboBox address = (ComboBox) browser.Field("mruListBox");
			address.Text = PageTests.PagePath("second.xaml");
			browser.Call("MenuItemFavoritesAdd_Click", null, EventArgs.Empty);
			XamlSettings settings = (XamlSettings) browser.Field("_userSettings");
			settings.proxy.address = "127.0.0.1";
			settings.proxy.port = "3128";
			browser.Call("SaveUserSettings");

			browser.Call("LoadUserSettings");
			settings = (XamlSettings) browser.Field("_userSettings");
			Assert.Equal(PageTests.PagePath("second.xaml"), settings.FavoritesIndex(settings.FavoritesCount - 1).url);
			Assert.Equal("http://127.0.0.1:3128", settings.proxy.Url());

			// A page still loads with the proxy set.
			browser.Call("SetProxyOnControls");
			XAMLViewControl view = (XAMLViewControl) browser.Field("xamlViewControl");
			view.src = PageTests.PagePath("second.xaml");
			Assert.NotNull(view.NavigationApplication);
		}
	}
}
