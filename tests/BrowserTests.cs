/*
 * xUnit tests that drive the browser's MainForm through its private methods and fields, reached by
 * reflection. BrowserFixture saves a settings file with an Austrian German language and
 * shapes.xaml as home page before it makes the form, so the form starts from those settings. One
 * fixture serves every test in BrowserTests, so the form's history and settings carry from one
 * test to the next. The assembly attribute runs the tests one at a time. Dispose closes the form
 * and deletes the settings file.
 */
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
			// Written before MainForm is made, so the new form starts in this language with this
			// home page.
			SaveSettings(settings);
			Form = new MainForm();
			Form.Show();
			// Read right after Show, so this is the page the form opened at start.
			StartPage = ((XAMLViewControl) Field("xamlViewControl")).src;
		}

		internal static void SaveSettings(XamlSettings settings)
		{
			// Overwrites any settings file at that path with the XML form of settings.
			using (TextWriter w = new StreamWriter(XamlSettings.FileFullPath()))
				new System.Xml.Serialization.XmlSerializer(typeof(XamlSettings)).Serialize(w, settings);
		}

		public object Call(string method, params object[] args)
		{
			// Looks up only non-public instance methods, by name, and runs them on the fixture's
			// form.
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
			// The German tooltip shows that the saved language was applied.
			Assert.Equal("Startseite", tooltip.GetToolTip((Control) browser.Field("homeButton")));
			Assert.Equal(PageTests.PagePath("shapes.xaml"), browser.StartPage);
		}

		[Fact]
		public void BackAndForwardCrossXamlPagesAndOtherAddresses()
		{
			XAMLViewControl view = (XAMLViewControl) browser.Field("xamlViewControl");
			AxSHDocVw.AxWebBrowser web = (AxSHDocVw.AxWebBrowser) browser.Field("webBrowser");
			ComboBox address = (ComboBox) browser.Field("mruListBox");
			string red = PageTests.PagePath("second.xaml"), blue = PageTests.PagePath("text.xaml");

			// With the start page, the history is now: start, red, one.example, two.example, blue,
			// with blue current.
			browser.Call("ChangeURL", red);
			browser.Call("ChangeURL", "http://one.example/");
			browser.Call("ChangeURL", "http://two.example/");
			browser.Call("ChangeURL", blue);

			browser.Call("backButton_Click", null, EventArgs.Empty);
			Assert.True(web.Visible);
			Assert.Equal("http://two.example/", web.LocationURL);
			Assert.Equal("http://two.example/", address.Text);
			browser.Call("backButton_Click", null, EventArgs.Empty);
			Assert.Equal("http://one.example/", web.LocationURL);
			browser.Call("backButton_Click", null, EventArgs.Empty);
			// The third Back reaches red, a XAML page, so the XAML view is shown instead of the
			// web browser.
			Assert.True(view.Visible);
			Assert.Equal(red, view.src);
			// The title is checked only after Render.
			browser.Call("Render");
			Assert.EndsWith(" - " + red, browser.Form.Text);

			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.Equal("http://one.example/", web.LocationURL);
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.Equal("http://two.example/", web.LocationURL);
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			// The fourth Forward finds nothing past blue, so blue stays shown.
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.Equal(blue, view.src);
			Assert.Equal(blue, address.Text);

			// A new address ends the forward history.
			browser.Call("backButton_Click", null, EventArgs.Empty);
			// Back went to two.example; red replaces blue as the next entry, so Forward has
			// nothing to go to and red stays shown.
			browser.Call("ChangeURL", red);
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.True(view.Visible);
			Assert.Equal(red, address.Text);

			// Back past the first page leaves it, and Forward then goes to the second.
			for (int i = 0; i < 20; i++)
				browser.Call("backButton_Click", null, EventArgs.Empty);
			// Twenty Back presses are more than the history holds, so it stops at the start page.
			Assert.Equal(browser.StartPage, address.Text);
			// The history is now start, red, one.example, two.example, red, so the second entry is
			// red.
			browser.Call("fwdButton_Click", null, EventArgs.Empty);
			Assert.Equal(red, address.Text);
		}

		[Fact]
		public void LanguageDialogTakesReturnAsOk()
		{
			LanguageDlg dialog = new LanguageDlg();
			dialog.Show();
			// Lets the shown dialog handle its pending messages before the key is sent.
			Application.DoEvents();
			// Sends Return to the protected Form.ProcessDialogKey without a real keyboard.
			typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { Keys.Enter });
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			dialog.Dispose();
		}

		[Fact]
		public void OptionsShowTheLanguagesAndKeepThePortDigitsInTheirOrder()
		{
			OptionsDialog dialog = new OptionsDialog();
			dialog.userSettings = new XamlSettings();
			dialog.userSettings.language = "en-US";
			dialog.Show();
			ComboBox languages = (ComboBox) typeof(OptionsDialog).GetField("cboLanguage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
			Assert.True(RowShowsText(languages));
			Assert.True(RowShowsText((ComboBox) browser.Field("mruListBox")));

			TextBox port = (TextBox) typeof(OptionsDialog).GetField("txtProxyPort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
			// Each character goes in at the caret as a typed key would; the box must drop the x
			// and keep the digits as 3128.
			foreach (char key in "31x28")
				port.SelectedText = key.ToString();
			Assert.Equal("3128", port.Text);
			dialog.Dispose();
		}

		/// <summary>
		/// Mono draws a row's text with LineLimit into a box of ItemHeight: it draws nothing when a
		/// whole line does not fit.
		/// </summary>
		static bool RowShowsText(ComboBox box)
		{
			// A width of zero means no whole line fits in a row of ItemHeight, so the row would
			// stay blank.
			using (Graphics g = box.CreateGraphics())
				return g.MeasureString("English", box.Font, new SizeF(box.Width, box.ItemHeight), new StringFormat(StringFormatFlags.LineLimit)).Width > 0;
		}

		[Fact]
		public void FavoritesAndOptionsSurviveARestart()
		{
			ComboBox address = (ComboBox) browser.Field("mruListBox");
			address.Text = PageTests.PagePath("second.xaml");
			// Adds the address box's text as the newest favorite.
			browser.Call("MenuItemFavoritesAdd_Click", null, EventArgs.Empty);
			XamlSettings settings = (XamlSettings) browser.Field("_userSettings");
			settings.proxy.address = "127.0.0.1";
			settings.proxy.port = "3128";
			browser.Call("SaveUserSettings");

			// Reading the file back replaces _userSettings, so the field is fetched again below.
			browser.Call("LoadUserSettings");
			settings = (XamlSettings) browser.Field("_userSettings");
			Assert.Equal(PageTests.PagePath("second.xaml"), settings.FavoritesIndex(settings.FavoritesCount - 1).url);
			// Url joins the saved address and port.
			Assert.Equal("http://127.0.0.1:3128", settings.proxy.Url());

			// A page still loads with the proxy set.
			browser.Call("SetProxyOnControls");
			XAMLViewControl view = (XAMLViewControl) browser.Field("xamlViewControl");
			// Set outside WndProc, src loads the page at once; a non-null application means the
			// load succeeded.
			view.src = PageTests.PagePath("second.xaml");
			Assert.NotNull(view.NavigationApplication);
		}
	}
}
