/*
 * Hosts a browser window with two overlapping views in one area: a web browser control and a XAML
 * view control. Every navigation goes through the web browser's Navigate call. Its BeforeNavigate2
 * handler then decides which view shows the URL, cancelling the web navigation for XAML and "res:"
 * addresses. Typed, favorite, home and command-line URLs all follow this path, and an MRU manager
 * tracks back/forward over both views. User settings are read from an XML file before the UI is
 * built and written back on Dispose. Main drives a manual loop that renders the XAML view between
 * DoEvents calls.
 */
namespace XAMLBrowser
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Resources;
	using System.Reflection;
	using System.Diagnostics;
	using System.Security;
	using System.Security.Policy;
	using System.Security.Permissions;
	using System.Xml.Serialization;

	public class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Looks up localized UI strings (tooltips, favorites menu text, error messages) by key
        /// from the embedded Strings resources of this assembly.
        /// </summary>
        private ResourceManager rm = new ResourceManager("XAMLBrowser.Strings",Assembly.GetExecutingAssembly());		
		private XamlSettings	_userSettings = new XamlSettings();
		/// <summary>
		/// Chooses what a left click on the XAML view does in xamlViewControl_MouseUp; reset to
		/// None whenever the XAML view starts a new navigation.
		/// </summary>
		private enum ZoomMode :int{
			None,
			ZoomIn,
			ZoomOut
		}
		/// <summary>
		/// Holds the part before the first '=' of the last command-line argument; if it is
		/// non-empty, MainForm_Load navigates there instead of to the home URL.
		/// </summary>
		private static string commandLine = "";
		/// <summary>
		/// Created here but only added to Controls in MainForm_Load, where ArrangeControls sizes it
		/// to cover the web browser exactly.
		/// </summary>
		private XAMLView.XAMLViewControl xamlViewControl= new XAMLView.XAMLViewControl();
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItemFile;
		private System.Windows.Forms.MenuItem menuItemFileOpen;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.Button buttonGO;
		private System.Windows.Forms.MenuItem menuItem2;		
		private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.StatusBar m_statusBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.MenuItem menuItemTools;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemCut;
		private System.Windows.Forms.MenuItem menuItemCopy;
		private System.Windows.Forms.MenuItem menuItemPaste;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Receives both views in MainForm_Load and records each visited URL with a flag for which
		/// view showed it, so Back, Forward and Refresh can replay it in the right view.
		/// </summary>
		private MRUManager			_mruManager = new MRUManager();
		private System.Windows.Forms.ComboBox mruListBox;
		private System.Windows.Forms.MenuItem menuItemHome;
		private System.Windows.Forms.MenuItem menuItemRefresh;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.MenuItem menuItemFwd;
		private System.Windows.Forms.MenuItem menuSaveAs;
		private System.Windows.Forms.MenuItem menuItemFavorites;
		private SVGBrowser.PictureBoxButton homeButton;
		private SVGBrowser.PictureBoxButton backButton;
		private SVGBrowser.PictureBoxButton fwdButton;
		private SVGBrowser.PictureBoxButton refreshButton;
		private System.Windows.Forms.MenuItem menuItemSource;
		private AxSHDocVw.AxWebBrowser webBrowser;
		private System.Windows.Forms.ToolTip tooltip;
		private System.Windows.Forms.MenuItem menuStretched;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.Button buttonZoomIn;
		private System.Windows.Forms.Button buttonZoomOut;
		private System.Windows.Forms.Button buttonZoomModeNone;
		private System.Windows.Forms.Button buttonZeroZoom;
		ZoomMode _zoomMode =ZoomMode.None;
		public MainForm()
		{
			// Settings must load first because the UI culture comes from the stored language, and
			// InitializeComponent reads culture-specific resources.
			LoadUserSettings();
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(_userSettings.Language);
			InitializeComponent();
			RefreshFavorites();
			SetToolTips();
			CoronaBrowser.Splash splash = new CoronaBrowser.Splash(this);
			splash.ShowDialog();
		}
		internal static void ProtectFromEvilCode()
		{
			PolicyLevel policy = PolicyLevel.CreateAppDomainLevel();
			PermissionSet permissionSet = new PermissionSet(PermissionState.None);
			SecurityPermissionFlag flags =
				SecurityPermissionFlag.Execution			|
				SecurityPermissionFlag.ControlThread
				
				;

			permissionSet.AddPermission(new SecurityPermission(flags));
			permissionSet.AddPermission(new UIPermission(PermissionState.Unrestricted));
			permissionSet.Demand();
			
			policy.RootCodeGroup.PolicyStatement = new PolicyStatement(permissionSet);
			// Runtimes without code access security policy (.NET 4, Mono) refuse the policy; the
			// program goes on without it.
			try { AppDomain.CurrentDomain.SetAppDomainPolicy(policy); }
			catch (SystemException) {}
		}
		/// <summary>
		/// Rebuilds the whole Favorites menu: an "add" entry, a separator, then one
		/// FavoriteMenuItem per stored favorite in settings order. It is called again after each
		/// addition.
		/// </summary>
		public void RefreshFavorites()
		{
			String addFavorites = rm.GetString("menuItemFavoritesAdd");
			MenuItem menuItemFavoritesAdd = new MenuItem(addFavorites,new EventHandler(MenuItemFavoritesAdd_Click));

			menuItemFavorites.MenuItems.Clear();
			menuItemFavorites.MenuItems.Add(menuItemFavoritesAdd); 
			menuItemFavorites.MenuItems.Add(new MenuItem("-"));

			for(int i=0; i<_userSettings.FavoritesCount;i++)
			{
				MenuItem menuItemFavoritesGo = new FavoriteMenuItem(_userSettings.FavoritesIndex(i),new EventHandler(MenuItemFavoritesGo_Click));
				menuItemFavorites.MenuItems.Add(menuItemFavoritesGo);
			}
		}
		private void MenuItemFavoritesAdd_Click(Object sender, EventArgs ea)
		{
			// Stores whatever text is in the address box, typed or selected, without checking it.
			_userSettings.AddFavorite(mruListBox.Text);
			RefreshFavorites();
		}

		private void MenuItemFavoritesGo_Click(Object sender, EventArgs ea)
		{
			// The cast relies on this handler being attached only to FavoriteMenuItem instances,
			// as RefreshFavorites does.
			FavoriteMenuItem item = (FavoriteMenuItem)sender;

			try
			{
				ChangeURL(item.url);
			}
			catch (Exception e)
			{
				String unableToLoad = rm.GetString("UnableToLoadDocument");
				String caption = rm.GetString("VelvotoXAMLBrowser");
				MessageBox.Show(unableToLoad+item.url,caption);
				MessageBox.Show(e.Message,caption);
			}
		}
		private void SaveUserSettings()
		{
			XmlSerializer s = new XmlSerializer(typeof(XamlSettings));
			TextWriter w = new StreamWriter(XamlSettings.FileFullPath());
			s.Serialize(w, _userSettings);
			w.Close();
		}
		private void LoadUserSettings()
		{
			XmlSerializer s = new XmlSerializer(typeof(XamlSettings));
			// On first run, the defaults from the field initializer are written out, so the read
			// below always finds a file.
			if( ! File.Exists(XamlSettings.FileFullPath()))
			{
				SaveUserSettings();
			}
			TextReader r = new StreamReader(XamlSettings.FileFullPath());
			_userSettings = (XamlSettings) s.Deserialize(r);
			r.Close();
		}
		private void SetToolTips()
		{
			tooltip = new ToolTip();
			tooltip.SetToolTip(homeButton,rm.GetString("homeButton.Text"));
			tooltip.SetToolTip(backButton,rm.GetString("backButton.Text"));
			tooltip.SetToolTip(fwdButton,rm.GetString("fwdButton.Text"));
			tooltip.SetToolTip(refreshButton,rm.GetString("refreshButton.Text"));
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Settings are written on every Dispose call, whatever the disposing flag, so changes
			// from the options dialog and favorites persist on close.
			SaveUserSettings();
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.menuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemCut = new System.Windows.Forms.MenuItem();
			this.menuItemCopy = new System.Windows.Forms.MenuItem();
			this.menuItemPaste = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemHome = new System.Windows.Forms.MenuItem();
			this.menuItemRefresh = new System.Windows.Forms.MenuItem();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.menuItemFwd = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemSource = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuStretched = new System.Windows.Forms.MenuItem();
			this.menuItemFavorites = new System.Windows.Forms.MenuItem();
			this.menuItemTools = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.buttonGO = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.m_statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.mruListBox = new System.Windows.Forms.ComboBox();
			this.homeButton = new SVGBrowser.PictureBoxButton();
			this.backButton = new SVGBrowser.PictureBoxButton();
			this.fwdButton = new SVGBrowser.PictureBoxButton();
			this.refreshButton = new SVGBrowser.PictureBoxButton();
			this.webBrowser = new AxSHDocVw.AxWebBrowser();
			this.buttonZoomIn = new System.Windows.Forms.Button();
			this.buttonZoomOut = new System.Windows.Forms.Button();
			this.buttonZeroZoom = new System.Windows.Forms.Button();
			this.buttonZoomModeNone = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemFile,
																					  this.menuItemEdit,
																					  this.menuItem3,
																					  this.menuItemFavorites,
																					  this.menuItemTools,
																					  this.menuItemHelp});
			this.mainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainMenu.RightToLeft")));
			// 
			// menuItemFile
			// 
			this.menuItemFile.Enabled = ((bool)(resources.GetObject("menuItemFile.Enabled")));
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemFileOpen,
																						  this.menuSaveAs,
																						  this.menuItem1,
																						  this.menuItemPrint,
																						  this.menuItem12,
																						  this.menuItem2});
			this.menuItemFile.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFile.Shortcut")));
			this.menuItemFile.ShowShortcut = ((bool)(resources.GetObject("menuItemFile.ShowShortcut")));
			this.menuItemFile.Text = resources.GetString("menuItemFile.Text");
			this.menuItemFile.Visible = ((bool)(resources.GetObject("menuItemFile.Visible")));
			// 
			// menuItemFileOpen
			// 
			this.menuItemFileOpen.Enabled = ((bool)(resources.GetObject("menuItemFileOpen.Enabled")));
			this.menuItemFileOpen.Index = 0;
			this.menuItemFileOpen.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFileOpen.Shortcut")));
			this.menuItemFileOpen.ShowShortcut = ((bool)(resources.GetObject("menuItemFileOpen.ShowShortcut")));
			this.menuItemFileOpen.Text = resources.GetString("menuItemFileOpen.Text");
			this.menuItemFileOpen.Visible = ((bool)(resources.GetObject("menuItemFileOpen.Visible")));
			this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
			// 
			// menuSaveAs
			// 
			this.menuSaveAs.Enabled = ((bool)(resources.GetObject("menuSaveAs.Enabled")));
			this.menuSaveAs.Index = 1;
			this.menuSaveAs.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSaveAs.Shortcut")));
			this.menuSaveAs.ShowShortcut = ((bool)(resources.GetObject("menuSaveAs.ShowShortcut")));
			this.menuSaveAs.Text = resources.GetString("menuSaveAs.Text");
			this.menuSaveAs.Visible = ((bool)(resources.GetObject("menuSaveAs.Visible")));
			this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 2;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Enabled = ((bool)(resources.GetObject("menuItemPrint.Enabled")));
			this.menuItemPrint.Index = 3;
			this.menuItemPrint.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPrint.Shortcut")));
			this.menuItemPrint.ShowShortcut = ((bool)(resources.GetObject("menuItemPrint.ShowShortcut")));
			this.menuItemPrint.Text = resources.GetString("menuItemPrint.Text");
			this.menuItemPrint.Visible = ((bool)(resources.GetObject("menuItemPrint.Visible")));
			this.menuItemPrint.Click += new System.EventHandler(this.menuItemPrint_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Enabled = ((bool)(resources.GetObject("menuItem12.Enabled")));
			this.menuItem12.Index = 4;
			this.menuItem12.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem12.Shortcut")));
			this.menuItem12.ShowShortcut = ((bool)(resources.GetObject("menuItem12.ShowShortcut")));
			this.menuItem12.Text = resources.GetString("menuItem12.Text");
			this.menuItem12.Visible = ((bool)(resources.GetObject("menuItem12.Visible")));
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 5;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Enabled = ((bool)(resources.GetObject("menuItemEdit.Enabled")));
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItemCut,
																						  this.menuItemCopy,
																						  this.menuItemPaste});
			this.menuItemEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemEdit.Shortcut")));
			this.menuItemEdit.ShowShortcut = ((bool)(resources.GetObject("menuItemEdit.ShowShortcut")));
			this.menuItemEdit.Text = resources.GetString("menuItemEdit.Text");
			this.menuItemEdit.Visible = ((bool)(resources.GetObject("menuItemEdit.Visible")));
			// 
			// menuItemCut
			// 
			this.menuItemCut.Enabled = ((bool)(resources.GetObject("menuItemCut.Enabled")));
			this.menuItemCut.Index = 0;
			this.menuItemCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemCut.Shortcut")));
			this.menuItemCut.ShowShortcut = ((bool)(resources.GetObject("menuItemCut.ShowShortcut")));
			this.menuItemCut.Text = resources.GetString("menuItemCut.Text");
			this.menuItemCut.Visible = ((bool)(resources.GetObject("menuItemCut.Visible")));
			// 
			// menuItemCopy
			// 
			this.menuItemCopy.Enabled = ((bool)(resources.GetObject("menuItemCopy.Enabled")));
			this.menuItemCopy.Index = 1;
			this.menuItemCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemCopy.Shortcut")));
			this.menuItemCopy.ShowShortcut = ((bool)(resources.GetObject("menuItemCopy.ShowShortcut")));
			this.menuItemCopy.Text = resources.GetString("menuItemCopy.Text");
			this.menuItemCopy.Visible = ((bool)(resources.GetObject("menuItemCopy.Visible")));
			// 
			// menuItemPaste
			// 
			this.menuItemPaste.Enabled = ((bool)(resources.GetObject("menuItemPaste.Enabled")));
			this.menuItemPaste.Index = 2;
			this.menuItemPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemPaste.Shortcut")));
			this.menuItemPaste.ShowShortcut = ((bool)(resources.GetObject("menuItemPaste.ShowShortcut")));
			this.menuItemPaste.Text = resources.GetString("menuItemPaste.Text");
			this.menuItemPaste.Visible = ((bool)(resources.GetObject("menuItemPaste.Visible")));
			// 
			// menuItem3
			// 
			this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemHome,
																					  this.menuItemRefresh,
																					  this.menuItemBack,
																					  this.menuItemFwd,
																					  this.menuItem6,
																					  this.menuItemSource,
																					  this.menuItem4,
																					  this.menuStretched});
			this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
			this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
			this.menuItem3.Text = resources.GetString("menuItem3.Text");
			this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
			// 
			// menuItemHome
			// 
			this.menuItemHome.Enabled = ((bool)(resources.GetObject("menuItemHome.Enabled")));
			this.menuItemHome.Index = 0;
			this.menuItemHome.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemHome.Shortcut")));
			this.menuItemHome.ShowShortcut = ((bool)(resources.GetObject("menuItemHome.ShowShortcut")));
			this.menuItemHome.Text = resources.GetString("menuItemHome.Text");
			this.menuItemHome.Visible = ((bool)(resources.GetObject("menuItemHome.Visible")));
			this.menuItemHome.Click += new System.EventHandler(this.homeButton_Click);
			// 
			// menuItemRefresh
			// 
			this.menuItemRefresh.Enabled = ((bool)(resources.GetObject("menuItemRefresh.Enabled")));
			this.menuItemRefresh.Index = 1;
			this.menuItemRefresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRefresh.Shortcut")));
			this.menuItemRefresh.ShowShortcut = ((bool)(resources.GetObject("menuItemRefresh.ShowShortcut")));
			this.menuItemRefresh.Text = resources.GetString("menuItemRefresh.Text");
			this.menuItemRefresh.Visible = ((bool)(resources.GetObject("menuItemRefresh.Visible")));
			this.menuItemRefresh.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Enabled = ((bool)(resources.GetObject("menuItemBack.Enabled")));
			this.menuItemBack.Index = 2;
			this.menuItemBack.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemBack.Shortcut")));
			this.menuItemBack.ShowShortcut = ((bool)(resources.GetObject("menuItemBack.ShowShortcut")));
			this.menuItemBack.Text = resources.GetString("menuItemBack.Text");
			this.menuItemBack.Visible = ((bool)(resources.GetObject("menuItemBack.Visible")));
			this.menuItemBack.Click += new System.EventHandler(this.backButton_Click);
			// 
			// menuItemFwd
			// 
			this.menuItemFwd.Enabled = ((bool)(resources.GetObject("menuItemFwd.Enabled")));
			this.menuItemFwd.Index = 3;
			this.menuItemFwd.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFwd.Shortcut")));
			this.menuItemFwd.ShowShortcut = ((bool)(resources.GetObject("menuItemFwd.ShowShortcut")));
			this.menuItemFwd.Text = resources.GetString("menuItemFwd.Text");
			this.menuItemFwd.Visible = ((bool)(resources.GetObject("menuItemFwd.Visible")));
			this.menuItemFwd.Click += new System.EventHandler(this.fwdButton_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = ((bool)(resources.GetObject("menuItem6.Enabled")));
			this.menuItem6.Index = 4;
			this.menuItem6.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem6.Shortcut")));
			this.menuItem6.ShowShortcut = ((bool)(resources.GetObject("menuItem6.ShowShortcut")));
			this.menuItem6.Text = resources.GetString("menuItem6.Text");
			this.menuItem6.Visible = ((bool)(resources.GetObject("menuItem6.Visible")));
			// 
			// menuItemSource
			// 
			this.menuItemSource.Enabled = ((bool)(resources.GetObject("menuItemSource.Enabled")));
			this.menuItemSource.Index = 5;
			this.menuItemSource.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemSource.Shortcut")));
			this.menuItemSource.ShowShortcut = ((bool)(resources.GetObject("menuItemSource.ShowShortcut")));
			this.menuItemSource.Text = resources.GetString("menuItemSource.Text");
			this.menuItemSource.Visible = ((bool)(resources.GetObject("menuItemSource.Visible")));
			this.menuItemSource.Click += new System.EventHandler(this.menuItemSource_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
			this.menuItem4.Index = 6;
			this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
			this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
			this.menuItem4.Text = resources.GetString("menuItem4.Text");
			this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
			// 
			// menuStretched
			// 
			this.menuStretched.Checked = true;
			this.menuStretched.Enabled = ((bool)(resources.GetObject("menuStretched.Enabled")));
			this.menuStretched.Index = 7;
			this.menuStretched.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuStretched.Shortcut")));
			this.menuStretched.ShowShortcut = ((bool)(resources.GetObject("menuStretched.ShowShortcut")));
			this.menuStretched.Text = resources.GetString("menuStretched.Text");
			this.menuStretched.Visible = ((bool)(resources.GetObject("menuStretched.Visible")));
			this.menuStretched.Click += new System.EventHandler(this.menuStretched_Click);
			// 
			// menuItemFavorites
			// 
			this.menuItemFavorites.Enabled = ((bool)(resources.GetObject("menuItemFavorites.Enabled")));
			this.menuItemFavorites.Index = 3;
			this.menuItemFavorites.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemFavorites.Shortcut")));
			this.menuItemFavorites.ShowShortcut = ((bool)(resources.GetObject("menuItemFavorites.ShowShortcut")));
			this.menuItemFavorites.Text = resources.GetString("menuItemFavorites.Text");
			this.menuItemFavorites.Visible = ((bool)(resources.GetObject("menuItemFavorites.Visible")));
			// 
			// menuItemTools
			// 
			this.menuItemTools.Enabled = ((bool)(resources.GetObject("menuItemTools.Enabled")));
			this.menuItemTools.Index = 4;
			this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.menuItemOptions,
																						   this.menuItem5});
			this.menuItemTools.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemTools.Shortcut")));
			this.menuItemTools.ShowShortcut = ((bool)(resources.GetObject("menuItemTools.ShowShortcut")));
			this.menuItemTools.Text = resources.GetString("menuItemTools.Text");
			this.menuItemTools.Visible = ((bool)(resources.GetObject("menuItemTools.Visible")));
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Enabled = ((bool)(resources.GetObject("menuItemOptions.Enabled")));
			this.menuItemOptions.Index = 0;
			this.menuItemOptions.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemOptions.Shortcut")));
			this.menuItemOptions.ShowShortcut = ((bool)(resources.GetObject("menuItemOptions.ShowShortcut")));
			this.menuItemOptions.Text = resources.GetString("menuItemOptions.Text");
			this.menuItemOptions.Visible = ((bool)(resources.GetObject("menuItemOptions.Visible")));
			this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Index = 1;
			this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
			this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Enabled = ((bool)(resources.GetObject("menuItemHelp.Enabled")));
			this.menuItemHelp.Index = 5;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.menuItem13,
																						  this.menuItemHelpAbout});
			this.menuItemHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemHelp.Shortcut")));
			this.menuItemHelp.ShowShortcut = ((bool)(resources.GetObject("menuItemHelp.ShowShortcut")));
			this.menuItemHelp.Text = resources.GetString("menuItemHelp.Text");
			this.menuItemHelp.Visible = ((bool)(resources.GetObject("menuItemHelp.Visible")));
			// 
			// menuItem13
			// 
			this.menuItem13.Enabled = ((bool)(resources.GetObject("menuItem13.Enabled")));
			this.menuItem13.Index = 0;
			this.menuItem13.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem13.Shortcut")));
			this.menuItem13.ShowShortcut = ((bool)(resources.GetObject("menuItem13.ShowShortcut")));
			this.menuItem13.Text = resources.GetString("menuItem13.Text");
			this.menuItem13.Visible = ((bool)(resources.GetObject("menuItem13.Visible")));
			// 
			// menuItemHelpAbout
			// 
			this.menuItemHelpAbout.Enabled = ((bool)(resources.GetObject("menuItemHelpAbout.Enabled")));
			this.menuItemHelpAbout.Index = 1;
			this.menuItemHelpAbout.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemHelpAbout.Shortcut")));
			this.menuItemHelpAbout.ShowShortcut = ((bool)(resources.GetObject("menuItemHelpAbout.ShowShortcut")));
			this.menuItemHelpAbout.Text = resources.GetString("menuItemHelpAbout.Text");
			this.menuItemHelpAbout.Visible = ((bool)(resources.GetObject("menuItemHelpAbout.Visible")));
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// buttonGO
			// 
			this.buttonGO.AccessibleDescription = resources.GetString("buttonGO.AccessibleDescription");
			this.buttonGO.AccessibleName = resources.GetString("buttonGO.AccessibleName");
			this.buttonGO.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonGO.Anchor")));
			this.buttonGO.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonGO.BackgroundImage")));
			this.buttonGO.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonGO.Dock")));
			this.buttonGO.Enabled = ((bool)(resources.GetObject("buttonGO.Enabled")));
			this.buttonGO.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonGO.FlatStyle")));
			this.buttonGO.Font = ((System.Drawing.Font)(resources.GetObject("buttonGO.Font")));
			this.buttonGO.Image = ((System.Drawing.Image)(resources.GetObject("buttonGO.Image")));
			this.buttonGO.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonGO.ImageAlign")));
			this.buttonGO.ImageIndex = ((int)(resources.GetObject("buttonGO.ImageIndex")));
			this.buttonGO.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonGO.ImeMode")));
			this.buttonGO.Location = ((System.Drawing.Point)(resources.GetObject("buttonGO.Location")));
			this.buttonGO.Name = "buttonGO";
			this.buttonGO.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonGO.RightToLeft")));
			this.buttonGO.Size = ((System.Drawing.Size)(resources.GetObject("buttonGO.Size")));
			this.buttonGO.TabIndex = ((int)(resources.GetObject("buttonGO.TabIndex")));
			this.buttonGO.Text = resources.GetString("buttonGO.Text");
			this.buttonGO.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonGO.TextAlign")));
			this.buttonGO.Visible = ((bool)(resources.GetObject("buttonGO.Visible")));
			this.buttonGO.Click += new System.EventHandler(this.buttonGO_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.White;
			// 
			// m_statusBar
			// 
			this.m_statusBar.AccessibleDescription = resources.GetString("m_statusBar.AccessibleDescription");
			this.m_statusBar.AccessibleName = resources.GetString("m_statusBar.AccessibleName");
			this.m_statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_statusBar.Anchor")));
			this.m_statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_statusBar.BackgroundImage")));
			this.m_statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_statusBar.Dock")));
			this.m_statusBar.Enabled = ((bool)(resources.GetObject("m_statusBar.Enabled")));
			this.m_statusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_statusBar.Font")));
			this.m_statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_statusBar.ImeMode")));
			this.m_statusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_statusBar.Location")));
			this.m_statusBar.Name = "m_statusBar";
			this.m_statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_statusBar.RightToLeft")));
			this.m_statusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_statusBar.Size")));
			this.m_statusBar.TabIndex = ((int)(resources.GetObject("m_statusBar.TabIndex")));
			this.m_statusBar.Text = resources.GetString("m_statusBar.Text");
			this.m_statusBar.Visible = ((bool)(resources.GetObject("m_statusBar.Visible")));
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanel1.Alignment")));
			this.statusBarPanel1.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel1.Icon")));
			this.statusBarPanel1.MinWidth = ((int)(resources.GetObject("statusBarPanel1.MinWidth")));
			this.statusBarPanel1.Text = resources.GetString("statusBarPanel1.Text");
			this.statusBarPanel1.ToolTipText = resources.GetString("statusBarPanel1.ToolTipText");
			this.statusBarPanel1.Width = ((int)(resources.GetObject("statusBarPanel1.Width")));
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanel2.Alignment")));
			this.statusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel2.Icon")));
			this.statusBarPanel2.MinWidth = ((int)(resources.GetObject("statusBarPanel2.MinWidth")));
			this.statusBarPanel2.Text = resources.GetString("statusBarPanel2.Text");
			this.statusBarPanel2.ToolTipText = resources.GetString("statusBarPanel2.ToolTipText");
			this.statusBarPanel2.Width = ((int)(resources.GetObject("statusBarPanel2.Width")));
			// 
			// mruListBox
			// 
			this.mruListBox.AccessibleDescription = resources.GetString("mruListBox.AccessibleDescription");
			this.mruListBox.AccessibleName = resources.GetString("mruListBox.AccessibleName");
			this.mruListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mruListBox.Anchor")));
			this.mruListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mruListBox.BackgroundImage")));
			this.mruListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mruListBox.Dock")));
			this.mruListBox.Enabled = ((bool)(resources.GetObject("mruListBox.Enabled")));
			this.mruListBox.Font = ((System.Drawing.Font)(resources.GetObject("mruListBox.Font")));
			this.mruListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mruListBox.ImeMode")));
			this.mruListBox.IntegralHeight = ((bool)(resources.GetObject("mruListBox.IntegralHeight")));
			this.mruListBox.ItemHeight = ((int)(resources.GetObject("mruListBox.ItemHeight")));
			this.mruListBox.Location = ((System.Drawing.Point)(resources.GetObject("mruListBox.Location")));
			this.mruListBox.MaxDropDownItems = ((int)(resources.GetObject("mruListBox.MaxDropDownItems")));
			this.mruListBox.MaxLength = ((int)(resources.GetObject("mruListBox.MaxLength")));
			this.mruListBox.Name = "mruListBox";
			this.mruListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mruListBox.RightToLeft")));
			this.mruListBox.Size = ((System.Drawing.Size)(resources.GetObject("mruListBox.Size")));
			this.mruListBox.Sorted = true;
			this.mruListBox.TabIndex = ((int)(resources.GetObject("mruListBox.TabIndex")));
			this.mruListBox.Text = resources.GetString("mruListBox.Text");
			this.mruListBox.Visible = ((bool)(resources.GetObject("mruListBox.Visible")));
			this.mruListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mruListBox_KeyUp);
			this.mruListBox.SelectedIndexChanged += new System.EventHandler(this.mruListBox_SelectedIndexChanged);
			// 
			// homeButton
			// 
			this.homeButton.AccessibleDescription = resources.GetString("homeButton.AccessibleDescription");
			this.homeButton.AccessibleName = resources.GetString("homeButton.AccessibleName");
			this.homeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("homeButton.Anchor")));
			this.homeButton.BackColor = System.Drawing.Color.Transparent;
			this.homeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("homeButton.BackgroundImage")));
			this.homeButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("homeButton.Dock")));
			this.homeButton.Enabled = ((bool)(resources.GetObject("homeButton.Enabled")));
			this.homeButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("homeButton.FlatStyle")));
			this.homeButton.Font = ((System.Drawing.Font)(resources.GetObject("homeButton.Font")));
			this.homeButton.Image = ((System.Drawing.Image)(resources.GetObject("homeButton.Image")));
			this.homeButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("homeButton.ImageAlign")));
			this.homeButton.ImageIndex = ((int)(resources.GetObject("homeButton.ImageIndex")));
			this.homeButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("homeButton.ImeMode")));
			this.homeButton.Location = ((System.Drawing.Point)(resources.GetObject("homeButton.Location")));
			this.homeButton.Name = "homeButton";
			this.homeButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("homeButton.RightToLeft")));
			this.homeButton.Size = ((System.Drawing.Size)(resources.GetObject("homeButton.Size")));
			this.homeButton.TabIndex = ((int)(resources.GetObject("homeButton.TabIndex")));
			this.homeButton.TabStop = false;
			this.homeButton.Text = resources.GetString("homeButton.Text");
			this.homeButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("homeButton.TextAlign")));
			this.homeButton.Visible = ((bool)(resources.GetObject("homeButton.Visible")));
			this.homeButton.Click += new System.EventHandler(this.homeButton_Click);
			// 
			// backButton
			// 
			this.backButton.AccessibleDescription = resources.GetString("backButton.AccessibleDescription");
			this.backButton.AccessibleName = resources.GetString("backButton.AccessibleName");
			this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("backButton.Anchor")));
			this.backButton.BackColor = System.Drawing.Color.Transparent;
			this.backButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("backButton.BackgroundImage")));
			this.backButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("backButton.Dock")));
			this.backButton.Enabled = ((bool)(resources.GetObject("backButton.Enabled")));
			this.backButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("backButton.FlatStyle")));
			this.backButton.Font = ((System.Drawing.Font)(resources.GetObject("backButton.Font")));
			this.backButton.Image = ((System.Drawing.Image)(resources.GetObject("backButton.Image")));
			this.backButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("backButton.ImageAlign")));
			this.backButton.ImageIndex = ((int)(resources.GetObject("backButton.ImageIndex")));
			this.backButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("backButton.ImeMode")));
			this.backButton.Location = ((System.Drawing.Point)(resources.GetObject("backButton.Location")));
			this.backButton.Name = "backButton";
			this.backButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("backButton.RightToLeft")));
			this.backButton.Size = ((System.Drawing.Size)(resources.GetObject("backButton.Size")));
			this.backButton.TabIndex = ((int)(resources.GetObject("backButton.TabIndex")));
			this.backButton.TabStop = false;
			this.backButton.Text = resources.GetString("backButton.Text");
			this.backButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("backButton.TextAlign")));
			this.backButton.Visible = ((bool)(resources.GetObject("backButton.Visible")));
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// fwdButton
			// 
			this.fwdButton.AccessibleDescription = resources.GetString("fwdButton.AccessibleDescription");
			this.fwdButton.AccessibleName = resources.GetString("fwdButton.AccessibleName");
			this.fwdButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fwdButton.Anchor")));
			this.fwdButton.BackColor = System.Drawing.Color.Transparent;
			this.fwdButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fwdButton.BackgroundImage")));
			this.fwdButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fwdButton.Dock")));
			this.fwdButton.Enabled = ((bool)(resources.GetObject("fwdButton.Enabled")));
			this.fwdButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("fwdButton.FlatStyle")));
			this.fwdButton.Font = ((System.Drawing.Font)(resources.GetObject("fwdButton.Font")));
			this.fwdButton.Image = ((System.Drawing.Image)(resources.GetObject("fwdButton.Image")));
			this.fwdButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fwdButton.ImageAlign")));
			this.fwdButton.ImageIndex = ((int)(resources.GetObject("fwdButton.ImageIndex")));
			this.fwdButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fwdButton.ImeMode")));
			this.fwdButton.Location = ((System.Drawing.Point)(resources.GetObject("fwdButton.Location")));
			this.fwdButton.Name = "fwdButton";
			this.fwdButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fwdButton.RightToLeft")));
			this.fwdButton.Size = ((System.Drawing.Size)(resources.GetObject("fwdButton.Size")));
			this.fwdButton.TabIndex = ((int)(resources.GetObject("fwdButton.TabIndex")));
			this.fwdButton.TabStop = false;
			this.fwdButton.Text = resources.GetString("fwdButton.Text");
			this.fwdButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("fwdButton.TextAlign")));
			this.fwdButton.Visible = ((bool)(resources.GetObject("fwdButton.Visible")));
			this.fwdButton.Click += new System.EventHandler(this.fwdButton_Click);
			// 
			// refreshButton
			// 
			this.refreshButton.AccessibleDescription = resources.GetString("refreshButton.AccessibleDescription");
			this.refreshButton.AccessibleName = resources.GetString("refreshButton.AccessibleName");
			this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("refreshButton.Anchor")));
			this.refreshButton.BackColor = System.Drawing.Color.Transparent;
			this.refreshButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("refreshButton.BackgroundImage")));
			this.refreshButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("refreshButton.Dock")));
			this.refreshButton.Enabled = ((bool)(resources.GetObject("refreshButton.Enabled")));
			this.refreshButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("refreshButton.FlatStyle")));
			this.refreshButton.Font = ((System.Drawing.Font)(resources.GetObject("refreshButton.Font")));
			this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
			this.refreshButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("refreshButton.ImageAlign")));
			this.refreshButton.ImageIndex = ((int)(resources.GetObject("refreshButton.ImageIndex")));
			this.refreshButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("refreshButton.ImeMode")));
			this.refreshButton.Location = ((System.Drawing.Point)(resources.GetObject("refreshButton.Location")));
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("refreshButton.RightToLeft")));
			this.refreshButton.Size = ((System.Drawing.Size)(resources.GetObject("refreshButton.Size")));
			this.refreshButton.TabIndex = ((int)(resources.GetObject("refreshButton.TabIndex")));
			this.refreshButton.TabStop = false;
			this.refreshButton.Text = resources.GetString("refreshButton.Text");
			this.refreshButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("refreshButton.TextAlign")));
			this.refreshButton.Visible = ((bool)(resources.GetObject("refreshButton.Visible")));
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// webBrowser
			// 
			this.webBrowser.AccessibleDescription = resources.GetString("webBrowser.AccessibleDescription");
			this.webBrowser.AccessibleName = resources.GetString("webBrowser.AccessibleName");
			this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("webBrowser.Anchor")));
			this.webBrowser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("webBrowser.BackgroundImage")));
			this.webBrowser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("webBrowser.Dock")));
			this.webBrowser.Enabled = ((bool)(resources.GetObject("webBrowser.Enabled")));
			this.webBrowser.Font = ((System.Drawing.Font)(resources.GetObject("webBrowser.Font")));
			this.webBrowser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("webBrowser.ImeMode")));
			this.webBrowser.Location = ((System.Drawing.Point)(resources.GetObject("webBrowser.Location")));
			this.webBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("webBrowser.OcxState")));
			this.webBrowser.RightToLeft = ((bool)(resources.GetObject("webBrowser.RightToLeft")));
			this.webBrowser.Size = ((System.Drawing.Size)(resources.GetObject("webBrowser.Size")));
			this.webBrowser.TabIndex = ((int)(resources.GetObject("webBrowser.TabIndex")));
			this.webBrowser.Text = resources.GetString("webBrowser.Text");
			this.webBrowser.Visible = ((bool)(resources.GetObject("webBrowser.Visible")));
			// 
			// buttonZoomIn
			// 
			this.buttonZoomIn.AccessibleDescription = resources.GetString("buttonZoomIn.AccessibleDescription");
			this.buttonZoomIn.AccessibleName = resources.GetString("buttonZoomIn.AccessibleName");
			this.buttonZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonZoomIn.Anchor")));
			this.buttonZoomIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.BackgroundImage")));
			this.buttonZoomIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonZoomIn.Dock")));
			this.buttonZoomIn.Enabled = ((bool)(resources.GetObject("buttonZoomIn.Enabled")));
			this.buttonZoomIn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonZoomIn.FlatStyle")));
			this.buttonZoomIn.Font = ((System.Drawing.Font)(resources.GetObject("buttonZoomIn.Font")));
			this.buttonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.Image")));
			this.buttonZoomIn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomIn.ImageAlign")));
			this.buttonZoomIn.ImageIndex = ((int)(resources.GetObject("buttonZoomIn.ImageIndex")));
			this.buttonZoomIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonZoomIn.ImeMode")));
			this.buttonZoomIn.Location = ((System.Drawing.Point)(resources.GetObject("buttonZoomIn.Location")));
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.buttonZoomIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonZoomIn.RightToLeft")));
			this.buttonZoomIn.Size = ((System.Drawing.Size)(resources.GetObject("buttonZoomIn.Size")));
			this.buttonZoomIn.TabIndex = ((int)(resources.GetObject("buttonZoomIn.TabIndex")));
			this.buttonZoomIn.TabStop = false;
			this.buttonZoomIn.Text = resources.GetString("buttonZoomIn.Text");
			this.buttonZoomIn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomIn.TextAlign")));
			this.buttonZoomIn.Visible = ((bool)(resources.GetObject("buttonZoomIn.Visible")));
			this.buttonZoomIn.Click += new System.EventHandler(this.buttonZoomIn_Click);
			// 
			// buttonZoomOut
			// 
			this.buttonZoomOut.AccessibleDescription = resources.GetString("buttonZoomOut.AccessibleDescription");
			this.buttonZoomOut.AccessibleName = resources.GetString("buttonZoomOut.AccessibleName");
			this.buttonZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonZoomOut.Anchor")));
			this.buttonZoomOut.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.BackgroundImage")));
			this.buttonZoomOut.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonZoomOut.Dock")));
			this.buttonZoomOut.Enabled = ((bool)(resources.GetObject("buttonZoomOut.Enabled")));
			this.buttonZoomOut.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonZoomOut.FlatStyle")));
			this.buttonZoomOut.Font = ((System.Drawing.Font)(resources.GetObject("buttonZoomOut.Font")));
			this.buttonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.Image")));
			this.buttonZoomOut.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomOut.ImageAlign")));
			this.buttonZoomOut.ImageIndex = ((int)(resources.GetObject("buttonZoomOut.ImageIndex")));
			this.buttonZoomOut.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonZoomOut.ImeMode")));
			this.buttonZoomOut.Location = ((System.Drawing.Point)(resources.GetObject("buttonZoomOut.Location")));
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.buttonZoomOut.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonZoomOut.RightToLeft")));
			this.buttonZoomOut.Size = ((System.Drawing.Size)(resources.GetObject("buttonZoomOut.Size")));
			this.buttonZoomOut.TabIndex = ((int)(resources.GetObject("buttonZoomOut.TabIndex")));
			this.buttonZoomOut.TabStop = false;
			this.buttonZoomOut.Text = resources.GetString("buttonZoomOut.Text");
			this.buttonZoomOut.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomOut.TextAlign")));
			this.buttonZoomOut.Visible = ((bool)(resources.GetObject("buttonZoomOut.Visible")));
			this.buttonZoomOut.Click += new System.EventHandler(this.buttonZoomOut_Click);
			// 
			// buttonZeroZoom
			// 
			this.buttonZeroZoom.AccessibleDescription = resources.GetString("buttonZeroZoom.AccessibleDescription");
			this.buttonZeroZoom.AccessibleName = resources.GetString("buttonZeroZoom.AccessibleName");
			this.buttonZeroZoom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonZeroZoom.Anchor")));
			this.buttonZeroZoom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonZeroZoom.BackgroundImage")));
			this.buttonZeroZoom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonZeroZoom.Dock")));
			this.buttonZeroZoom.Enabled = ((bool)(resources.GetObject("buttonZeroZoom.Enabled")));
			this.buttonZeroZoom.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonZeroZoom.FlatStyle")));
			this.buttonZeroZoom.Font = ((System.Drawing.Font)(resources.GetObject("buttonZeroZoom.Font")));
			this.buttonZeroZoom.Image = ((System.Drawing.Image)(resources.GetObject("buttonZeroZoom.Image")));
			this.buttonZeroZoom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZeroZoom.ImageAlign")));
			this.buttonZeroZoom.ImageIndex = ((int)(resources.GetObject("buttonZeroZoom.ImageIndex")));
			this.buttonZeroZoom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonZeroZoom.ImeMode")));
			this.buttonZeroZoom.Location = ((System.Drawing.Point)(resources.GetObject("buttonZeroZoom.Location")));
			this.buttonZeroZoom.Name = "buttonZeroZoom";
			this.buttonZeroZoom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonZeroZoom.RightToLeft")));
			this.buttonZeroZoom.Size = ((System.Drawing.Size)(resources.GetObject("buttonZeroZoom.Size")));
			this.buttonZeroZoom.TabIndex = ((int)(resources.GetObject("buttonZeroZoom.TabIndex")));
			this.buttonZeroZoom.TabStop = false;
			this.buttonZeroZoom.Text = resources.GetString("buttonZeroZoom.Text");
			this.buttonZeroZoom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZeroZoom.TextAlign")));
			this.buttonZeroZoom.Visible = ((bool)(resources.GetObject("buttonZeroZoom.Visible")));
			this.buttonZeroZoom.Click += new System.EventHandler(this.buttonArrow_Click);
			// 
			// buttonZoomModeNone
			// 
			this.buttonZoomModeNone.AccessibleDescription = resources.GetString("buttonZoomModeNone.AccessibleDescription");
			this.buttonZoomModeNone.AccessibleName = resources.GetString("buttonZoomModeNone.AccessibleName");
			this.buttonZoomModeNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonZoomModeNone.Anchor")));
			this.buttonZoomModeNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonZoomModeNone.BackgroundImage")));
			this.buttonZoomModeNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonZoomModeNone.Dock")));
			this.buttonZoomModeNone.Enabled = ((bool)(resources.GetObject("buttonZoomModeNone.Enabled")));
			this.buttonZoomModeNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonZoomModeNone.FlatStyle")));
			this.buttonZoomModeNone.Font = ((System.Drawing.Font)(resources.GetObject("buttonZoomModeNone.Font")));
			this.buttonZoomModeNone.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomModeNone.Image")));
			this.buttonZoomModeNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomModeNone.ImageAlign")));
			this.buttonZoomModeNone.ImageIndex = ((int)(resources.GetObject("buttonZoomModeNone.ImageIndex")));
			this.buttonZoomModeNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonZoomModeNone.ImeMode")));
			this.buttonZoomModeNone.Location = ((System.Drawing.Point)(resources.GetObject("buttonZoomModeNone.Location")));
			this.buttonZoomModeNone.Name = "buttonZoomModeNone";
			this.buttonZoomModeNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonZoomModeNone.RightToLeft")));
			this.buttonZoomModeNone.Size = ((System.Drawing.Size)(resources.GetObject("buttonZoomModeNone.Size")));
			this.buttonZoomModeNone.TabIndex = ((int)(resources.GetObject("buttonZoomModeNone.TabIndex")));
			this.buttonZoomModeNone.TabStop = false;
			this.buttonZoomModeNone.Text = resources.GetString("buttonZoomModeNone.Text");
			this.buttonZoomModeNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonZoomModeNone.TextAlign")));
			this.buttonZoomModeNone.Visible = ((bool)(resources.GetObject("buttonZoomModeNone.Visible")));
			this.buttonZoomModeNone.Click += new System.EventHandler(this.buttonZoomModeNone_Click);
			// 
			// MainForm
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.buttonZoomModeNone);
			this.Controls.Add(this.buttonZeroZoom);
			this.Controls.Add(this.buttonZoomOut);
			this.Controls.Add(this.buttonZoomIn);
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.fwdButton);
			this.Controls.Add(this.backButton);
			this.Controls.Add(this.homeButton);
			this.Controls.Add(this.mruListBox);
			this.Controls.Add(this.m_statusBar);
			this.Controls.Add(this.buttonGO);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.mainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MainForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		[STAThread]
		static void Main(string[] args) 
		{
			// Each argument overwrites the previous one, so only the last argument counts;
			// "file.xaml=x" yields "file.xaml".
			foreach (String argument in args )
			{
				string[] param;
				param = argument.Split(new Char[]{'='});
				commandLine = param[0];
				
			}  
			MainForm mainForm = new MainForm();
			mainForm.Show();
			// A hand-written message loop replaces Application.Run so the XAML view is rendered
			// once per pass. Rendering is skipped while the client area has zero width or no form
			// of the application is active.
			while(mainForm.Created)
			{
				if( mainForm.ClientSize.Width>0  && Form.ActiveForm!=null)
				{
					mainForm.Render();
				}
				Application.DoEvents();
			}
		}

		private void SetSecurityOnControls()
		{
			xamlViewControl.SecurityLevel = _userSettings.securityFlags;
		}

		private void SetProxyOnControls()
		{	
			xamlViewControl.proxyUrl = _userSettings.proxy.Url();
			xamlViewControl.proxyUserName =_userSettings.proxy.username;
			xamlViewControl.proxyPassword =_userSettings.proxy.password;
		}
		
		/// <summary>
		/// Returns true when the web browser's navigation must be cancelled. "res:" URLs are
		/// cancelled without touching the address list. Names ending in .XAML, in any case, go to
		/// the XAML view. All other URLs let the web browser continue and are recorded as web
		/// items.
		/// </summary>
		private bool ChooseControl(String url)
		{
			if(url.StartsWith("res:"))
				return true;
			AddItemToListBox(url);
			if(url.ToUpper().EndsWith(".XAML"))
			{
				webBrowser.Visible = false;
				xamlViewControl.Visible =true;
				xamlViewControl.src = url;
				// The XAML view receives the URL either way, but it is brought forward and added
				// to history only when it reports a NavigationApplication.
				if(xamlViewControl.NavigationApplication!=null)
				{
					xamlViewControl.BringToFront();				
					xamlViewControl.Focus();			
					_mruManager.Add(new MRUItem(false,url));	
					return true;
				}	
				return true;
			}
			else
			{
				xamlViewControl.Visible = false;
				webBrowser.Visible =true;
				webBrowser.BringToFront();				
				webBrowser.Focus();			
				_mruManager.Add(new MRUItem(true,url));
			}

			return false;
		}

		private void ChangeURL(String url)
		{
			// The status text is set to "Done" as soon as Navigate returns. The actual view choice
			// happens in webBrowser_BeforeNavigate2, which Navigate triggers.
			m_statusBar.Text = "Loading......" + url;
			object flags = null;
			// One null object is passed by reference for all four optional arguments (flags,
			// target frame, post data, headers).
			webBrowser.Navigate(url, ref flags, ref flags, ref flags, ref flags);
			m_statusBar.Text = "Done";
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{						
			CenterToParent();
			// Added after InitializeComponent, so it sits on top of the designer controls;
			// ArrangeControls then lays it over the web browser.
			this.Controls.Add(xamlViewControl);
			ArrangeControls();
			_mruManager.webBrowser		= webBrowser;
			_mruManager.xamlViewControl = xamlViewControl;
			SetSecurityOnControls();
			SetProxyOnControls();
			xamlViewControl.SRCChanged  += new XAMLView.SRCChangedEventHandler(this.SRCChanged);
			xamlViewControl.SRCChanging  += new XAMLView.SRCChangingEventHandler(this.SRCChanging);
			xamlViewControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.xamlViewControl_MouseUp);

			webBrowser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(webBrowser_BeforeNavigate2);
			// The policy is narrowed only after all controls and handlers are set up, and before
			// the first document is loaded.
			ProtectFromEvilCode();
			if(commandLine.Length>0)
			{
				ChangeURL(commandLine);
			}
			else
			{
				ChangeURL(_userSettings.homeURL);
			}			
		}

		private void menuItemFileOpen_Click(object sender, System.EventArgs e)
		{
			String allFiles = rm.GetString("AllFiles");
			OpenFileDialog	of	=	new OpenFileDialog();
			of.Filter = "XAML (*.xaml)|*.xaml|"+allFiles+" (*.*)|*.*";

			if( of.ShowDialog(this)==DialogResult.Cancel)
				return;

			try
			{
				ChangeURL(of.FileName);
			}
			catch(Exception ioe)
			{
				MessageBox.Show(ioe.Message+"\n"+ioe.StackTrace);
			}
		}
  
		private void menuItemPrint_Click(object sender, System.EventArgs e)
		{
			if(xamlViewControl.Visible)
			{
				xamlViewControl.Print();
			}
		}
   
		private void buttonGO_Click(object sender, System.EventArgs e)
		{			
			ChangeURL(mruListBox.Text);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void DoHelpAbout()
		{
			HelpAbout dlg = new HelpAbout();
			dlg.ShowDialog(this);
		}
		
		private void menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			DoHelpAbout();
		}

		private void menuItemOptions_Click(object sender, System.EventArgs e)
		{
			OptionsDialog dlg = new OptionsDialog();
			// The dialog gets the same settings object, not a copy, so its edits apply directly;
			// security and proxy are pushed to the XAML view again afterwards.
			dlg.userSettings = _userSettings;
			dlg.ShowDialog(this);
			SetSecurityOnControls();
			SetProxyOnControls();
		}

		/// <summary>
		/// Raised by the XAML view before it loads a URL. A non-XAML target is cancelled there and
		/// re-routed through ChangeURL, so the web browser shows it.
		/// </summary>
		private void SRCChanging(String url,ref bool bCancel)
		{
			_zoomMode = ZoomMode.None;
			if(!url.ToUpper().EndsWith(".XAML"))
			{
				bCancel = true;
				ChangeURL(url);
			}
		}
		
		/// <summary>
		/// Set while code writes to the address box, so mruListBox_SelectedIndexChanged does not
		/// treat that write as a user choice and navigate again.
		/// </summary>
		private bool bDontChangeUrl = false;
		/// <summary>
		/// Shows a URL the XAML view reached by itself (for example a link) in the address box and
		/// records it as a XAML history item.
		/// </summary>
		private void SRCChanged(String url)
		{	
			bDontChangeUrl = true;
			mruListBox.Text = url;    
			_mruManager.Add(new MRUItem(false,url));	
			bDontChangeUrl = false;
		}

		/// <summary>
		/// Runs once per pass of the loop in Main. The title is assigned only when it differs, to
		/// avoid a window update on every pass.
		/// </summary>
		private void Render()
		{
			if(xamlViewControl.Visible)
			{
				xamlViewControl.Render(); 
			}
			String title = Application.ProductName + " - "+ mruListBox.Text;
			if( Text != title) Text = title;
		}

		private void homeButton_Click(object sender, System.EventArgs e)
		{
			ChangeURL(_userSettings.homeURL);
		}

		private void mruListBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			String unableToLoad = rm.GetString("UnableToLoadDocument");
			String caption = rm.GetString("VelvotoXAMLBrowser");
			if(e.KeyCode == Keys.Enter)
			{
				try
				{
					ChangeURL(mruListBox.Text);				
				}
				catch (Exception ex)
				{
					MessageBox.Show(unableToLoad+mruListBox.Text,caption);
					MessageBox.Show(ex.Message,caption);
				}	
			}
		}
		private void backButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				_mruManager.GoBack();
				// After the MRU manager switches view, the address box shows the URL of whichever
				// view is now visible. Any exception from either step is ignored.
				AddItemToListBox(xamlViewControl.Visible ? xamlViewControl.src : webBrowser.LocationURL);
			}
			catch (Exception)
			{
			}
		}

		private void fwdButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				_mruManager.GoForward();
				AddItemToListBox(xamlViewControl.Visible ? xamlViewControl.src : webBrowser.LocationURL);
			}
			catch (Exception)
			{
			}
		}

		private void refreshButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				_mruManager.Refresh();
			}
			catch (Exception)
			{
			}
		}

		private void menuSaveAs_Click(object sender, System.EventArgs e)
		{
			xamlViewControl.SaveAs();		
		}

		private void menuItemSource_Click(object sender, System.EventArgs e)
		{
			xamlViewControl.ViewSource();		
		}

		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			ArrangeControls();
		}

		/// <summary>
		/// Lays out for the current form size. With a form width of 1024, the content area is 1024
		/// - 20 - 25 = 979 wide. Its height is the gap between the back button and the status bar,
		/// minus 50. The address box fills the space from 50 px right of the refresh button to 10
		/// px left of the Go button.
		/// </summary>
		private void ArrangeControls()
		{
			const int LEFT_MARGIN = 20, RIGHT_MARGIN = 25;
			int width = this.Width - LEFT_MARGIN - RIGHT_MARGIN;
			int height = m_statusBar.Top-backButton.Bottom - 50;

			webBrowser.Width=width;
			webBrowser.Height=height;

			buttonGO.Left = this.Width - buttonGO.Width-30;
			mruListBox.Left = refreshButton.Left+refreshButton.Width+50;
			mruListBox.Width = buttonGO.Left - mruListBox.Left-10;

			xamlViewControl.Left = webBrowser.Left;
			xamlViewControl.Top = webBrowser.Top;
			xamlViewControl.Width = webBrowser.Width;
			xamlViewControl.Height = webBrowser.Height;
		}

		/// <summary>
		/// Adds the URL only if it is not already listed (the list is sorted), then shows it, with
		/// the guard set around both steps.
		/// </summary>
		private void AddItemToListBox(String url)
		{
			bDontChangeUrl = true;                         
			if(!mruListBox.Items.Contains(url))
			{
				mruListBox.Items.Add(url);			  
			}
			mruListBox.Text = url;
			bDontChangeUrl = false;
		}


		private void webBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			String url = e.uRL.ToString();
			
			if( ChooseControl(url) )
			{
				// Cancelling and blanking the URL stops the web browser from loading what
				// ChooseControl has handed to the XAML view.
				e.cancel = true;
				e.uRL= "";
			}  
		}

		/// <summary>
		/// Reacts only to user selection; programmatic changes are filtered by bDontChangeUrl.
		/// </summary>
		private void mruListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!bDontChangeUrl)
			{
				ChangeURL(mruListBox.Text);
			}
		}

		private void menuStretched_Click(object sender, System.EventArgs e)
		{
			// Both values are flipped independently, so the check mark matches the view only if
			// they matched to begin with; the designer starts the item checked.
			menuStretched.Checked = !menuStretched.Checked;
			xamlViewControl.StretchToFit = !xamlViewControl.StretchToFit;
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			XAMLView.Console.GetSingleton().Show();
		}
        
		private void buttonZoomIn_Click(object sender, System.EventArgs e)
		{
			// The cursor is loaded from a resource named relative to this form's type. The flat
			// style marks which zoom mode is active.
			xamlViewControl.Cursor = new Cursor(this.GetType(), "ZoomIn.cur");
			_zoomMode = ZoomMode.ZoomIn;
			buttonZoomIn.FlatStyle = FlatStyle.Flat;
			buttonZoomOut.FlatStyle = FlatStyle.Standard;
			xamlViewControl.Focus();

		}

		private void buttonZoomOut_Click(object sender, System.EventArgs e)
		{
			xamlViewControl.Cursor = new Cursor(this.GetType(), "ZoomOut.cur");
			_zoomMode = ZoomMode.ZoomOut;
			buttonZoomIn.FlatStyle = FlatStyle.Standard;
			buttonZoomOut.FlatStyle = FlatStyle.Flat;
			xamlViewControl.Focus();
		}

		private void buttonZoomModeNone_Click(object sender, System.EventArgs e)
		{
			buttonZoomIn.FlatStyle = FlatStyle.Standard;
			buttonZoomOut.FlatStyle = FlatStyle.Standard;
			xamlViewControl.Cursor = Cursors.Default;
			_zoomMode = ZoomMode.None;
			xamlViewControl.Focus();
		}

		private void buttonArrow_Click(object sender, System.EventArgs e)
		{
			// Wired to buttonZeroZoom: besides leaving zoom mode, it resets pan to 0,0 and zoom to
			// 1.
			xamlViewControl.Cursor = Cursors.Default;
			_zoomMode = ZoomMode.None;
			buttonZoomIn.FlatStyle = FlatStyle.Standard;
			buttonZoomOut.FlatStyle = FlatStyle.Standard;
			xamlViewControl.TranslateX = 0;
			xamlViewControl.TranslateY = 0;
			xamlViewControl.Zoom = 1;
			xamlViewControl.Focus();
		}

		/// <summary>
		/// Converts a control-pixel length into document units by dividing by zoom times stretch
		/// ratio. For example, 800 px at zoom 2 and ratio 1 gives 400.
		/// </summary>
		private float ValueInAvalonUnits(float value)
		{			
			return value / (xamlViewControl.Zoom * xamlViewControl.StretchedToFitRatio);
		}

		/// <summary>
		/// Computes a pan that puts document point (x, y) at the view's centre. With a width of 800
		/// px, zoom 2 and ratio 1, the visible width is 400; for x = 100, translate = 200 - 100 =
		/// 100, stored as 100 * 1.
		/// </summary>
		private void CenterOnZoom(float x, float y)
		{
			float width = ValueInAvalonUnits(xamlViewControl.Width);
			float height = ValueInAvalonUnits(xamlViewControl.Height);
			float translate = width/2.0f - x;
			
			xamlViewControl.TranslateX = translate * xamlViewControl.StretchedToFitRatio;
			translate = height/2.0f - y;
			xamlViewControl.TranslateY = translate * xamlViewControl.StretchedToFitRatio;			
		}
		
		private void xamlViewControl_MouseUp(object sender, MouseEventArgs e)
		{

			// Only left clicks act on the zoom mode; other buttons do nothing, and mode None
			// ignores the click.
			if(e.Button != MouseButtons.Left)		
				return;
			switch(_zoomMode)
			{
				case ZoomMode.None:			
					break;
				case ZoomMode.ZoomIn:
					xamlViewControl.ZoomIn(e.X, e.Y);				
					break;
				case ZoomMode.ZoomOut:
					xamlViewControl.ZoomOut(e.X, e.Y);
					break;
			}
		}
	}
}
