/*
 * A modal form that copies a XamlSettings object into its controls on Load and writes the edited
 * values back to it only when OK is clicked. The caller must assign userSettings before showing
 * the form. Cancel closes the form through its DialogResult and leaves the settings untouched. The
 * editable values are the home page, the proxy address, port and credentials, a None/High security
 * choice and a language picked from a sorted list. The port box filters its own text each time it
 * changes.
 */
using System;
using System.Drawing;
using System.IO.Compression;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Resources;

namespace XAMLBrowser
{
	public class OptionsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl optionsTabControl;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Label labelHomePage;
		private System.Windows.Forms.TextBox homePageTextBox;
		private System.Windows.Forms.TabPage tabPageSecurity;
		private System.Windows.Forms.GroupBox securitySettingsGroupBox;
		private System.Windows.Forms.RadioButton radSecurityNone;
		private System.Windows.Forms.RadioButton radSecurityHigh;
		private System.Windows.Forms.TabPage tabPageProxy;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtProxyAddress;
		private System.Windows.Forms.TextBox txtProxyPort;
		private System.Windows.Forms.TextBox txtProxyUserName;
		private System.Windows.Forms.TextBox txtProxyPassword;
		private System.Windows.Forms.TabPage tabPageInternational;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ComboBox cboLanguage;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Load reads this object and OK changes the same instance, so the caller sees the edits.
		/// It must be set before the form loads, because Load uses it directly.
		/// </summary>
		public XamlSettings userSettings = null;
		
		public OptionsDialog()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Nearly every property is read from the form's resources under "control.Property" keys,
		/// so layout and captions follow the current UI culture. It also wires the Load, OK Click
		/// and port TextChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsDialog));
			this.optionsTabControl = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.homePageTextBox = new System.Windows.Forms.TextBox();
			this.labelHomePage = new System.Windows.Forms.Label();
			this.tabPageProxy = new System.Windows.Forms.TabPage();
			this.txtProxyAddress = new System.Windows.Forms.TextBox();
			this.txtProxyPort = new System.Windows.Forms.TextBox();
			this.txtProxyUserName = new System.Windows.Forms.TextBox();
			this.txtProxyPassword = new System.Windows.Forms.TextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblUserName = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tabPageSecurity = new System.Windows.Forms.TabPage();
			this.securitySettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.radSecurityHigh = new System.Windows.Forms.RadioButton();
			this.radSecurityNone = new System.Windows.Forms.RadioButton();
			this.tabPageInternational = new System.Windows.Forms.TabPage();
			this.cboLanguage = new System.Windows.Forms.ComboBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.optionsTabControl.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageProxy.SuspendLayout();
			this.tabPageSecurity.SuspendLayout();
			this.securitySettingsGroupBox.SuspendLayout();
			this.tabPageInternational.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsTabControl
			// 
			this.optionsTabControl.AccessibleDescription = resources.GetString("optionsTabControl.AccessibleDescription");
			this.optionsTabControl.AccessibleName = resources.GetString("optionsTabControl.AccessibleName");
			this.optionsTabControl.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("optionsTabControl.Alignment")));
			this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optionsTabControl.Anchor")));
			this.optionsTabControl.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("optionsTabControl.Appearance")));
			this.optionsTabControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionsTabControl.BackgroundImage")));
			this.optionsTabControl.Controls.Add(this.tabPageGeneral);
			this.optionsTabControl.Controls.Add(this.tabPageProxy);
			this.optionsTabControl.Controls.Add(this.tabPageSecurity);
			this.optionsTabControl.Controls.Add(this.tabPageInternational);
			this.optionsTabControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optionsTabControl.Dock")));
			this.optionsTabControl.Enabled = ((bool)(resources.GetObject("optionsTabControl.Enabled")));
			this.optionsTabControl.Font = ((System.Drawing.Font)(resources.GetObject("optionsTabControl.Font")));
			this.optionsTabControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optionsTabControl.ImeMode")));
			this.optionsTabControl.ItemSize = ((System.Drawing.Size)(resources.GetObject("optionsTabControl.ItemSize")));
			this.optionsTabControl.Location = ((System.Drawing.Point)(resources.GetObject("optionsTabControl.Location")));
			this.optionsTabControl.Name = "optionsTabControl";
			this.optionsTabControl.Padding = ((System.Drawing.Point)(resources.GetObject("optionsTabControl.Padding")));
			this.optionsTabControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optionsTabControl.RightToLeft")));
			this.optionsTabControl.SelectedIndex = 0;
			this.optionsTabControl.ShowToolTips = ((bool)(resources.GetObject("optionsTabControl.ShowToolTips")));
			this.optionsTabControl.Size = ((System.Drawing.Size)(resources.GetObject("optionsTabControl.Size")));
			this.optionsTabControl.TabIndex = ((int)(resources.GetObject("optionsTabControl.TabIndex")));
			this.optionsTabControl.Text = resources.GetString("optionsTabControl.Text");
			this.optionsTabControl.Visible = ((bool)(resources.GetObject("optionsTabControl.Visible")));
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.AccessibleDescription = resources.GetString("tabPageGeneral.AccessibleDescription");
			this.tabPageGeneral.AccessibleName = resources.GetString("tabPageGeneral.AccessibleName");
			this.tabPageGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageGeneral.Anchor")));
			this.tabPageGeneral.AutoScroll = ((bool)(resources.GetObject("tabPageGeneral.AutoScroll")));
			this.tabPageGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMargin")));
			this.tabPageGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMinSize")));
			this.tabPageGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageGeneral.BackgroundImage")));
			this.tabPageGeneral.Controls.Add(this.homePageTextBox);
			this.tabPageGeneral.Controls.Add(this.labelHomePage);
			this.tabPageGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageGeneral.Dock")));
			this.tabPageGeneral.Enabled = ((bool)(resources.GetObject("tabPageGeneral.Enabled")));
			this.tabPageGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabPageGeneral.Font")));
			this.tabPageGeneral.ImageIndex = ((int)(resources.GetObject("tabPageGeneral.ImageIndex")));
			this.tabPageGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageGeneral.ImeMode")));
			this.tabPageGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabPageGeneral.Location")));
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageGeneral.RightToLeft")));
			this.tabPageGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.Size")));
			this.tabPageGeneral.TabIndex = ((int)(resources.GetObject("tabPageGeneral.TabIndex")));
			this.tabPageGeneral.Text = resources.GetString("tabPageGeneral.Text");
			this.tabPageGeneral.ToolTipText = resources.GetString("tabPageGeneral.ToolTipText");
			this.tabPageGeneral.Visible = ((bool)(resources.GetObject("tabPageGeneral.Visible")));
			// 
			// homePageTextBox
			// 
			this.homePageTextBox.AccessibleDescription = resources.GetString("homePageTextBox.AccessibleDescription");
			this.homePageTextBox.AccessibleName = resources.GetString("homePageTextBox.AccessibleName");
			this.homePageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("homePageTextBox.Anchor")));
			this.homePageTextBox.AutoSize = ((bool)(resources.GetObject("homePageTextBox.AutoSize")));
			this.homePageTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("homePageTextBox.BackgroundImage")));
			this.homePageTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("homePageTextBox.Dock")));
			this.homePageTextBox.Enabled = ((bool)(resources.GetObject("homePageTextBox.Enabled")));
			this.homePageTextBox.Font = ((System.Drawing.Font)(resources.GetObject("homePageTextBox.Font")));
			this.homePageTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("homePageTextBox.ImeMode")));
			this.homePageTextBox.Location = ((System.Drawing.Point)(resources.GetObject("homePageTextBox.Location")));
			this.homePageTextBox.MaxLength = ((int)(resources.GetObject("homePageTextBox.MaxLength")));
			this.homePageTextBox.Multiline = ((bool)(resources.GetObject("homePageTextBox.Multiline")));
			this.homePageTextBox.Name = "homePageTextBox";
			this.homePageTextBox.PasswordChar = ((char)(resources.GetObject("homePageTextBox.PasswordChar")));
			this.homePageTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("homePageTextBox.RightToLeft")));
			this.homePageTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("homePageTextBox.ScrollBars")));
			this.homePageTextBox.Size = ((System.Drawing.Size)(resources.GetObject("homePageTextBox.Size")));
			this.homePageTextBox.TabIndex = ((int)(resources.GetObject("homePageTextBox.TabIndex")));
			this.homePageTextBox.Text = resources.GetString("homePageTextBox.Text");
			this.homePageTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("homePageTextBox.TextAlign")));
			this.homePageTextBox.Visible = ((bool)(resources.GetObject("homePageTextBox.Visible")));
			this.homePageTextBox.WordWrap = ((bool)(resources.GetObject("homePageTextBox.WordWrap")));
			// 
			// labelHomePage
			// 
			this.labelHomePage.AccessibleDescription = resources.GetString("labelHomePage.AccessibleDescription");
			this.labelHomePage.AccessibleName = resources.GetString("labelHomePage.AccessibleName");
			this.labelHomePage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelHomePage.Anchor")));
			this.labelHomePage.AutoSize = ((bool)(resources.GetObject("labelHomePage.AutoSize")));
			this.labelHomePage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelHomePage.Dock")));
			this.labelHomePage.Enabled = ((bool)(resources.GetObject("labelHomePage.Enabled")));
			this.labelHomePage.Font = ((System.Drawing.Font)(resources.GetObject("labelHomePage.Font")));
			this.labelHomePage.Image = ((System.Drawing.Image)(resources.GetObject("labelHomePage.Image")));
			this.labelHomePage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHomePage.ImageAlign")));
			this.labelHomePage.ImageIndex = ((int)(resources.GetObject("labelHomePage.ImageIndex")));
			this.labelHomePage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelHomePage.ImeMode")));
			this.labelHomePage.Location = ((System.Drawing.Point)(resources.GetObject("labelHomePage.Location")));
			this.labelHomePage.Name = "labelHomePage";
			this.labelHomePage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelHomePage.RightToLeft")));
			this.labelHomePage.Size = ((System.Drawing.Size)(resources.GetObject("labelHomePage.Size")));
			this.labelHomePage.TabIndex = ((int)(resources.GetObject("labelHomePage.TabIndex")));
			this.labelHomePage.Text = resources.GetString("labelHomePage.Text");
			this.labelHomePage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelHomePage.TextAlign")));
			this.labelHomePage.Visible = ((bool)(resources.GetObject("labelHomePage.Visible")));
			// 
			// tabPageProxy
			// 
			this.tabPageProxy.AccessibleDescription = resources.GetString("tabPageProxy.AccessibleDescription");
			this.tabPageProxy.AccessibleName = resources.GetString("tabPageProxy.AccessibleName");
			this.tabPageProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageProxy.Anchor")));
			this.tabPageProxy.AutoScroll = ((bool)(resources.GetObject("tabPageProxy.AutoScroll")));
			this.tabPageProxy.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageProxy.AutoScrollMargin")));
			this.tabPageProxy.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageProxy.AutoScrollMinSize")));
			this.tabPageProxy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageProxy.BackgroundImage")));
			this.tabPageProxy.Controls.Add(this.txtProxyAddress);
			this.tabPageProxy.Controls.Add(this.txtProxyPort);
			this.tabPageProxy.Controls.Add(this.txtProxyUserName);
			this.tabPageProxy.Controls.Add(this.txtProxyPassword);
			this.tabPageProxy.Controls.Add(this.lblAddress);
			this.tabPageProxy.Controls.Add(this.lblPort);
			this.tabPageProxy.Controls.Add(this.lblUserName);
			this.tabPageProxy.Controls.Add(this.lblPassword);
			this.tabPageProxy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageProxy.Dock")));
			this.tabPageProxy.Enabled = ((bool)(resources.GetObject("tabPageProxy.Enabled")));
			this.tabPageProxy.Font = ((System.Drawing.Font)(resources.GetObject("tabPageProxy.Font")));
			this.tabPageProxy.ImageIndex = ((int)(resources.GetObject("tabPageProxy.ImageIndex")));
			this.tabPageProxy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageProxy.ImeMode")));
			this.tabPageProxy.Location = ((System.Drawing.Point)(resources.GetObject("tabPageProxy.Location")));
			this.tabPageProxy.Name = "tabPageProxy";
			this.tabPageProxy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageProxy.RightToLeft")));
			this.tabPageProxy.Size = ((System.Drawing.Size)(resources.GetObject("tabPageProxy.Size")));
			this.tabPageProxy.TabIndex = ((int)(resources.GetObject("tabPageProxy.TabIndex")));
			this.tabPageProxy.Text = resources.GetString("tabPageProxy.Text");
			this.tabPageProxy.ToolTipText = resources.GetString("tabPageProxy.ToolTipText");
			this.tabPageProxy.Visible = ((bool)(resources.GetObject("tabPageProxy.Visible")));
			// 
			// txtProxyAddress
			// 
			this.txtProxyAddress.AccessibleDescription = resources.GetString("txtProxyAddress.AccessibleDescription");
			this.txtProxyAddress.AccessibleName = resources.GetString("txtProxyAddress.AccessibleName");
			this.txtProxyAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProxyAddress.Anchor")));
			this.txtProxyAddress.AutoSize = ((bool)(resources.GetObject("txtProxyAddress.AutoSize")));
			this.txtProxyAddress.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProxyAddress.BackgroundImage")));
			this.txtProxyAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProxyAddress.Dock")));
			this.txtProxyAddress.Enabled = ((bool)(resources.GetObject("txtProxyAddress.Enabled")));
			this.txtProxyAddress.Font = ((System.Drawing.Font)(resources.GetObject("txtProxyAddress.Font")));
			this.txtProxyAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProxyAddress.ImeMode")));
			this.txtProxyAddress.Location = ((System.Drawing.Point)(resources.GetObject("txtProxyAddress.Location")));
			this.txtProxyAddress.MaxLength = ((int)(resources.GetObject("txtProxyAddress.MaxLength")));
			this.txtProxyAddress.Multiline = ((bool)(resources.GetObject("txtProxyAddress.Multiline")));
			this.txtProxyAddress.Name = "txtProxyAddress";
			this.txtProxyAddress.PasswordChar = ((char)(resources.GetObject("txtProxyAddress.PasswordChar")));
			this.txtProxyAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProxyAddress.RightToLeft")));
			this.txtProxyAddress.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProxyAddress.ScrollBars")));
			this.txtProxyAddress.Size = ((System.Drawing.Size)(resources.GetObject("txtProxyAddress.Size")));
			this.txtProxyAddress.TabIndex = ((int)(resources.GetObject("txtProxyAddress.TabIndex")));
			this.txtProxyAddress.Text = resources.GetString("txtProxyAddress.Text");
			this.txtProxyAddress.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProxyAddress.TextAlign")));
			this.txtProxyAddress.Visible = ((bool)(resources.GetObject("txtProxyAddress.Visible")));
			this.txtProxyAddress.WordWrap = ((bool)(resources.GetObject("txtProxyAddress.WordWrap")));
			// 
			// txtProxyPort
			// 
			this.txtProxyPort.AccessibleDescription = resources.GetString("txtProxyPort.AccessibleDescription");
			this.txtProxyPort.AccessibleName = resources.GetString("txtProxyPort.AccessibleName");
			this.txtProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProxyPort.Anchor")));
			this.txtProxyPort.AutoSize = ((bool)(resources.GetObject("txtProxyPort.AutoSize")));
			this.txtProxyPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProxyPort.BackgroundImage")));
			this.txtProxyPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProxyPort.Dock")));
			this.txtProxyPort.Enabled = ((bool)(resources.GetObject("txtProxyPort.Enabled")));
			this.txtProxyPort.Font = ((System.Drawing.Font)(resources.GetObject("txtProxyPort.Font")));
			this.txtProxyPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProxyPort.ImeMode")));
			this.txtProxyPort.Location = ((System.Drawing.Point)(resources.GetObject("txtProxyPort.Location")));
			this.txtProxyPort.MaxLength = ((int)(resources.GetObject("txtProxyPort.MaxLength")));
			this.txtProxyPort.Multiline = ((bool)(resources.GetObject("txtProxyPort.Multiline")));
			this.txtProxyPort.Name = "txtProxyPort";
			this.txtProxyPort.PasswordChar = ((char)(resources.GetObject("txtProxyPort.PasswordChar")));
			this.txtProxyPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProxyPort.RightToLeft")));
			this.txtProxyPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProxyPort.ScrollBars")));
			this.txtProxyPort.Size = ((System.Drawing.Size)(resources.GetObject("txtProxyPort.Size")));
			this.txtProxyPort.TabIndex = ((int)(resources.GetObject("txtProxyPort.TabIndex")));
			this.txtProxyPort.Text = resources.GetString("txtProxyPort.Text");
			this.txtProxyPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProxyPort.TextAlign")));
			this.txtProxyPort.Visible = ((bool)(resources.GetObject("txtProxyPort.Visible")));
			this.txtProxyPort.WordWrap = ((bool)(resources.GetObject("txtProxyPort.WordWrap")));
			this.txtProxyPort.TextChanged += new System.EventHandler(this.txtProxyPort_TextChanged);
			// 
			// txtProxyUserName
			// 
			this.txtProxyUserName.AccessibleDescription = resources.GetString("txtProxyUserName.AccessibleDescription");
			this.txtProxyUserName.AccessibleName = resources.GetString("txtProxyUserName.AccessibleName");
			this.txtProxyUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProxyUserName.Anchor")));
			this.txtProxyUserName.AutoSize = ((bool)(resources.GetObject("txtProxyUserName.AutoSize")));
			this.txtProxyUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProxyUserName.BackgroundImage")));
			this.txtProxyUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProxyUserName.Dock")));
			this.txtProxyUserName.Enabled = ((bool)(resources.GetObject("txtProxyUserName.Enabled")));
			this.txtProxyUserName.Font = ((System.Drawing.Font)(resources.GetObject("txtProxyUserName.Font")));
			this.txtProxyUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProxyUserName.ImeMode")));
			this.txtProxyUserName.Location = ((System.Drawing.Point)(resources.GetObject("txtProxyUserName.Location")));
			this.txtProxyUserName.MaxLength = ((int)(resources.GetObject("txtProxyUserName.MaxLength")));
			this.txtProxyUserName.Multiline = ((bool)(resources.GetObject("txtProxyUserName.Multiline")));
			this.txtProxyUserName.Name = "txtProxyUserName";
			this.txtProxyUserName.PasswordChar = ((char)(resources.GetObject("txtProxyUserName.PasswordChar")));
			this.txtProxyUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProxyUserName.RightToLeft")));
			this.txtProxyUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProxyUserName.ScrollBars")));
			this.txtProxyUserName.Size = ((System.Drawing.Size)(resources.GetObject("txtProxyUserName.Size")));
			this.txtProxyUserName.TabIndex = ((int)(resources.GetObject("txtProxyUserName.TabIndex")));
			this.txtProxyUserName.Text = resources.GetString("txtProxyUserName.Text");
			this.txtProxyUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProxyUserName.TextAlign")));
			this.txtProxyUserName.Visible = ((bool)(resources.GetObject("txtProxyUserName.Visible")));
			this.txtProxyUserName.WordWrap = ((bool)(resources.GetObject("txtProxyUserName.WordWrap")));
			// 
			// txtProxyPassword
			// 
			this.txtProxyPassword.AccessibleDescription = resources.GetString("txtProxyPassword.AccessibleDescription");
			this.txtProxyPassword.AccessibleName = resources.GetString("txtProxyPassword.AccessibleName");
			this.txtProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtProxyPassword.Anchor")));
			this.txtProxyPassword.AutoSize = ((bool)(resources.GetObject("txtProxyPassword.AutoSize")));
			this.txtProxyPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtProxyPassword.BackgroundImage")));
			this.txtProxyPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtProxyPassword.Dock")));
			this.txtProxyPassword.Enabled = ((bool)(resources.GetObject("txtProxyPassword.Enabled")));
			this.txtProxyPassword.Font = ((System.Drawing.Font)(resources.GetObject("txtProxyPassword.Font")));
			this.txtProxyPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtProxyPassword.ImeMode")));
			this.txtProxyPassword.Location = ((System.Drawing.Point)(resources.GetObject("txtProxyPassword.Location")));
			this.txtProxyPassword.MaxLength = ((int)(resources.GetObject("txtProxyPassword.MaxLength")));
			this.txtProxyPassword.Multiline = ((bool)(resources.GetObject("txtProxyPassword.Multiline")));
			this.txtProxyPassword.Name = "txtProxyPassword";
			this.txtProxyPassword.PasswordChar = ((char)(resources.GetObject("txtProxyPassword.PasswordChar")));
			this.txtProxyPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtProxyPassword.RightToLeft")));
			this.txtProxyPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtProxyPassword.ScrollBars")));
			this.txtProxyPassword.Size = ((System.Drawing.Size)(resources.GetObject("txtProxyPassword.Size")));
			this.txtProxyPassword.TabIndex = ((int)(resources.GetObject("txtProxyPassword.TabIndex")));
			this.txtProxyPassword.Text = resources.GetString("txtProxyPassword.Text");
			this.txtProxyPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtProxyPassword.TextAlign")));
			this.txtProxyPassword.Visible = ((bool)(resources.GetObject("txtProxyPassword.Visible")));
			this.txtProxyPassword.WordWrap = ((bool)(resources.GetObject("txtProxyPassword.WordWrap")));
			// 
			// lblAddress
			// 
			this.lblAddress.AccessibleDescription = resources.GetString("lblAddress.AccessibleDescription");
			this.lblAddress.AccessibleName = resources.GetString("lblAddress.AccessibleName");
			this.lblAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAddress.Anchor")));
			this.lblAddress.AutoSize = ((bool)(resources.GetObject("lblAddress.AutoSize")));
			this.lblAddress.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAddress.Dock")));
			this.lblAddress.Enabled = ((bool)(resources.GetObject("lblAddress.Enabled")));
			this.lblAddress.Font = ((System.Drawing.Font)(resources.GetObject("lblAddress.Font")));
			this.lblAddress.Image = ((System.Drawing.Image)(resources.GetObject("lblAddress.Image")));
			this.lblAddress.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAddress.ImageAlign")));
			this.lblAddress.ImageIndex = ((int)(resources.GetObject("lblAddress.ImageIndex")));
			this.lblAddress.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAddress.ImeMode")));
			this.lblAddress.Location = ((System.Drawing.Point)(resources.GetObject("lblAddress.Location")));
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAddress.RightToLeft")));
			this.lblAddress.Size = ((System.Drawing.Size)(resources.GetObject("lblAddress.Size")));
			this.lblAddress.TabIndex = ((int)(resources.GetObject("lblAddress.TabIndex")));
			this.lblAddress.Text = resources.GetString("lblAddress.Text");
			this.lblAddress.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAddress.TextAlign")));
			this.lblAddress.Visible = ((bool)(resources.GetObject("lblAddress.Visible")));
			// 
			// lblPort
			// 
			this.lblPort.AccessibleDescription = resources.GetString("lblPort.AccessibleDescription");
			this.lblPort.AccessibleName = resources.GetString("lblPort.AccessibleName");
			this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPort.Anchor")));
			this.lblPort.AutoSize = ((bool)(resources.GetObject("lblPort.AutoSize")));
			this.lblPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPort.Dock")));
			this.lblPort.Enabled = ((bool)(resources.GetObject("lblPort.Enabled")));
			this.lblPort.Font = ((System.Drawing.Font)(resources.GetObject("lblPort.Font")));
			this.lblPort.Image = ((System.Drawing.Image)(resources.GetObject("lblPort.Image")));
			this.lblPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.ImageAlign")));
			this.lblPort.ImageIndex = ((int)(resources.GetObject("lblPort.ImageIndex")));
			this.lblPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPort.ImeMode")));
			this.lblPort.Location = ((System.Drawing.Point)(resources.GetObject("lblPort.Location")));
			this.lblPort.Name = "lblPort";
			this.lblPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPort.RightToLeft")));
			this.lblPort.Size = ((System.Drawing.Size)(resources.GetObject("lblPort.Size")));
			this.lblPort.TabIndex = ((int)(resources.GetObject("lblPort.TabIndex")));
			this.lblPort.Text = resources.GetString("lblPort.Text");
			this.lblPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.TextAlign")));
			this.lblPort.Visible = ((bool)(resources.GetObject("lblPort.Visible")));
			// 
			// lblUserName
			// 
			this.lblUserName.AccessibleDescription = resources.GetString("lblUserName.AccessibleDescription");
			this.lblUserName.AccessibleName = resources.GetString("lblUserName.AccessibleName");
			this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUserName.Anchor")));
			this.lblUserName.AutoSize = ((bool)(resources.GetObject("lblUserName.AutoSize")));
			this.lblUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUserName.Dock")));
			this.lblUserName.Enabled = ((bool)(resources.GetObject("lblUserName.Enabled")));
			this.lblUserName.Font = ((System.Drawing.Font)(resources.GetObject("lblUserName.Font")));
			this.lblUserName.Image = ((System.Drawing.Image)(resources.GetObject("lblUserName.Image")));
			this.lblUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.ImageAlign")));
			this.lblUserName.ImageIndex = ((int)(resources.GetObject("lblUserName.ImageIndex")));
			this.lblUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUserName.ImeMode")));
			this.lblUserName.Location = ((System.Drawing.Point)(resources.GetObject("lblUserName.Location")));
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUserName.RightToLeft")));
			this.lblUserName.Size = ((System.Drawing.Size)(resources.GetObject("lblUserName.Size")));
			this.lblUserName.TabIndex = ((int)(resources.GetObject("lblUserName.TabIndex")));
			this.lblUserName.Text = resources.GetString("lblUserName.Text");
			this.lblUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.TextAlign")));
			this.lblUserName.Visible = ((bool)(resources.GetObject("lblUserName.Visible")));
			// 
			// lblPassword
			// 
			this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
			this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
			this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
			this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
			this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
			this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
			this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
			this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
			this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
			this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
			this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
			this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
			this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
			this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
			this.lblPassword.Text = resources.GetString("lblPassword.Text");
			this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
			this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
			// 
			// tabPageSecurity
			// 
			this.tabPageSecurity.AccessibleDescription = resources.GetString("tabPageSecurity.AccessibleDescription");
			this.tabPageSecurity.AccessibleName = resources.GetString("tabPageSecurity.AccessibleName");
			this.tabPageSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageSecurity.Anchor")));
			this.tabPageSecurity.AutoScroll = ((bool)(resources.GetObject("tabPageSecurity.AutoScroll")));
			this.tabPageSecurity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageSecurity.AutoScrollMargin")));
			this.tabPageSecurity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageSecurity.AutoScrollMinSize")));
			this.tabPageSecurity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSecurity.BackgroundImage")));
			this.tabPageSecurity.Controls.Add(this.securitySettingsGroupBox);
			this.tabPageSecurity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageSecurity.Dock")));
			this.tabPageSecurity.Enabled = ((bool)(resources.GetObject("tabPageSecurity.Enabled")));
			this.tabPageSecurity.Font = ((System.Drawing.Font)(resources.GetObject("tabPageSecurity.Font")));
			this.tabPageSecurity.ImageIndex = ((int)(resources.GetObject("tabPageSecurity.ImageIndex")));
			this.tabPageSecurity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageSecurity.ImeMode")));
			this.tabPageSecurity.Location = ((System.Drawing.Point)(resources.GetObject("tabPageSecurity.Location")));
			this.tabPageSecurity.Name = "tabPageSecurity";
			this.tabPageSecurity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageSecurity.RightToLeft")));
			this.tabPageSecurity.Size = ((System.Drawing.Size)(resources.GetObject("tabPageSecurity.Size")));
			this.tabPageSecurity.TabIndex = ((int)(resources.GetObject("tabPageSecurity.TabIndex")));
			this.tabPageSecurity.Text = resources.GetString("tabPageSecurity.Text");
			this.tabPageSecurity.ToolTipText = resources.GetString("tabPageSecurity.ToolTipText");
			this.tabPageSecurity.Visible = ((bool)(resources.GetObject("tabPageSecurity.Visible")));
			// 
			// securitySettingsGroupBox
			// 
			this.securitySettingsGroupBox.AccessibleDescription = resources.GetString("securitySettingsGroupBox.AccessibleDescription");
			this.securitySettingsGroupBox.AccessibleName = resources.GetString("securitySettingsGroupBox.AccessibleName");
			this.securitySettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("securitySettingsGroupBox.Anchor")));
			this.securitySettingsGroupBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("securitySettingsGroupBox.BackgroundImage")));
			this.securitySettingsGroupBox.Controls.Add(this.radSecurityHigh);
			this.securitySettingsGroupBox.Controls.Add(this.radSecurityNone);
			this.securitySettingsGroupBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("securitySettingsGroupBox.Dock")));
			this.securitySettingsGroupBox.Enabled = ((bool)(resources.GetObject("securitySettingsGroupBox.Enabled")));
			this.securitySettingsGroupBox.Font = ((System.Drawing.Font)(resources.GetObject("securitySettingsGroupBox.Font")));
			this.securitySettingsGroupBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("securitySettingsGroupBox.ImeMode")));
			this.securitySettingsGroupBox.Location = ((System.Drawing.Point)(resources.GetObject("securitySettingsGroupBox.Location")));
			this.securitySettingsGroupBox.Name = "securitySettingsGroupBox";
			this.securitySettingsGroupBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("securitySettingsGroupBox.RightToLeft")));
			this.securitySettingsGroupBox.Size = ((System.Drawing.Size)(resources.GetObject("securitySettingsGroupBox.Size")));
			this.securitySettingsGroupBox.TabIndex = ((int)(resources.GetObject("securitySettingsGroupBox.TabIndex")));
			this.securitySettingsGroupBox.TabStop = false;
			this.securitySettingsGroupBox.Text = resources.GetString("securitySettingsGroupBox.Text");
			this.securitySettingsGroupBox.Visible = ((bool)(resources.GetObject("securitySettingsGroupBox.Visible")));
			// 
			// radSecurityHigh
			// 
			this.radSecurityHigh.AccessibleDescription = resources.GetString("radSecurityHigh.AccessibleDescription");
			this.radSecurityHigh.AccessibleName = resources.GetString("radSecurityHigh.AccessibleName");
			this.radSecurityHigh.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSecurityHigh.Anchor")));
			this.radSecurityHigh.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSecurityHigh.Appearance")));
			this.radSecurityHigh.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSecurityHigh.BackgroundImage")));
			this.radSecurityHigh.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityHigh.CheckAlign")));
			this.radSecurityHigh.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSecurityHigh.Dock")));
			this.radSecurityHigh.Enabled = ((bool)(resources.GetObject("radSecurityHigh.Enabled")));
			this.radSecurityHigh.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSecurityHigh.FlatStyle")));
			this.radSecurityHigh.Font = ((System.Drawing.Font)(resources.GetObject("radSecurityHigh.Font")));
			this.radSecurityHigh.Image = ((System.Drawing.Image)(resources.GetObject("radSecurityHigh.Image")));
			this.radSecurityHigh.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityHigh.ImageAlign")));
			this.radSecurityHigh.ImageIndex = ((int)(resources.GetObject("radSecurityHigh.ImageIndex")));
			this.radSecurityHigh.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSecurityHigh.ImeMode")));
			this.radSecurityHigh.Location = ((System.Drawing.Point)(resources.GetObject("radSecurityHigh.Location")));
			this.radSecurityHigh.Name = "radSecurityHigh";
			this.radSecurityHigh.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSecurityHigh.RightToLeft")));
			this.radSecurityHigh.Size = ((System.Drawing.Size)(resources.GetObject("radSecurityHigh.Size")));
			this.radSecurityHigh.TabIndex = ((int)(resources.GetObject("radSecurityHigh.TabIndex")));
			this.radSecurityHigh.Text = resources.GetString("radSecurityHigh.Text");
			this.radSecurityHigh.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityHigh.TextAlign")));
			this.radSecurityHigh.Visible = ((bool)(resources.GetObject("radSecurityHigh.Visible")));
			// 
			// radSecurityNone
			// 
			this.radSecurityNone.AccessibleDescription = resources.GetString("radSecurityNone.AccessibleDescription");
			this.radSecurityNone.AccessibleName = resources.GetString("radSecurityNone.AccessibleName");
			this.radSecurityNone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSecurityNone.Anchor")));
			this.radSecurityNone.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSecurityNone.Appearance")));
			this.radSecurityNone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSecurityNone.BackgroundImage")));
			this.radSecurityNone.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityNone.CheckAlign")));
			this.radSecurityNone.Checked = true;
			this.radSecurityNone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSecurityNone.Dock")));
			this.radSecurityNone.Enabled = ((bool)(resources.GetObject("radSecurityNone.Enabled")));
			this.radSecurityNone.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSecurityNone.FlatStyle")));
			this.radSecurityNone.Font = ((System.Drawing.Font)(resources.GetObject("radSecurityNone.Font")));
			this.radSecurityNone.Image = ((System.Drawing.Image)(resources.GetObject("radSecurityNone.Image")));
			this.radSecurityNone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityNone.ImageAlign")));
			this.radSecurityNone.ImageIndex = ((int)(resources.GetObject("radSecurityNone.ImageIndex")));
			this.radSecurityNone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSecurityNone.ImeMode")));
			this.radSecurityNone.Location = ((System.Drawing.Point)(resources.GetObject("radSecurityNone.Location")));
			this.radSecurityNone.Name = "radSecurityNone";
			this.radSecurityNone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSecurityNone.RightToLeft")));
			this.radSecurityNone.Size = ((System.Drawing.Size)(resources.GetObject("radSecurityNone.Size")));
			this.radSecurityNone.TabIndex = ((int)(resources.GetObject("radSecurityNone.TabIndex")));
			this.radSecurityNone.TabStop = true;
			this.radSecurityNone.Text = resources.GetString("radSecurityNone.Text");
			this.radSecurityNone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSecurityNone.TextAlign")));
			this.radSecurityNone.Visible = ((bool)(resources.GetObject("radSecurityNone.Visible")));
			// 
			// tabPageInternational
			// 
			this.tabPageInternational.AccessibleDescription = resources.GetString("tabPageInternational.AccessibleDescription");
			this.tabPageInternational.AccessibleName = resources.GetString("tabPageInternational.AccessibleName");
			this.tabPageInternational.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageInternational.Anchor")));
			this.tabPageInternational.AutoScroll = ((bool)(resources.GetObject("tabPageInternational.AutoScroll")));
			this.tabPageInternational.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageInternational.AutoScrollMargin")));
			this.tabPageInternational.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageInternational.AutoScrollMinSize")));
			this.tabPageInternational.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageInternational.BackgroundImage")));
			this.tabPageInternational.Controls.Add(this.cboLanguage);
			this.tabPageInternational.Controls.Add(this.lblLanguage);
			this.tabPageInternational.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageInternational.Dock")));
			this.tabPageInternational.Enabled = ((bool)(resources.GetObject("tabPageInternational.Enabled")));
			this.tabPageInternational.Font = ((System.Drawing.Font)(resources.GetObject("tabPageInternational.Font")));
			this.tabPageInternational.ImageIndex = ((int)(resources.GetObject("tabPageInternational.ImageIndex")));
			this.tabPageInternational.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageInternational.ImeMode")));
			this.tabPageInternational.Location = ((System.Drawing.Point)(resources.GetObject("tabPageInternational.Location")));
			this.tabPageInternational.Name = "tabPageInternational";
			this.tabPageInternational.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageInternational.RightToLeft")));
			this.tabPageInternational.Size = ((System.Drawing.Size)(resources.GetObject("tabPageInternational.Size")));
			this.tabPageInternational.TabIndex = ((int)(resources.GetObject("tabPageInternational.TabIndex")));
			this.tabPageInternational.Text = resources.GetString("tabPageInternational.Text");
			this.tabPageInternational.ToolTipText = resources.GetString("tabPageInternational.ToolTipText");
			this.tabPageInternational.Visible = ((bool)(resources.GetObject("tabPageInternational.Visible")));
			// 
			// cboLanguage
			// 
			this.cboLanguage.AccessibleDescription = resources.GetString("cboLanguage.AccessibleDescription");
			this.cboLanguage.AccessibleName = resources.GetString("cboLanguage.AccessibleName");
			this.cboLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboLanguage.Anchor")));
			this.cboLanguage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboLanguage.BackgroundImage")));
			this.cboLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboLanguage.Dock")));
			this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLanguage.Enabled = ((bool)(resources.GetObject("cboLanguage.Enabled")));
			this.cboLanguage.Font = ((System.Drawing.Font)(resources.GetObject("cboLanguage.Font")));
			this.cboLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboLanguage.ImeMode")));
			this.cboLanguage.IntegralHeight = ((bool)(resources.GetObject("cboLanguage.IntegralHeight")));
			this.cboLanguage.ItemHeight = ((int)(resources.GetObject("cboLanguage.ItemHeight")));
			this.cboLanguage.Location = ((System.Drawing.Point)(resources.GetObject("cboLanguage.Location")));
			this.cboLanguage.MaxDropDownItems = ((int)(resources.GetObject("cboLanguage.MaxDropDownItems")));
			this.cboLanguage.MaxLength = ((int)(resources.GetObject("cboLanguage.MaxLength")));
			this.cboLanguage.Name = "cboLanguage";
			this.cboLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboLanguage.RightToLeft")));
			this.cboLanguage.Size = ((System.Drawing.Size)(resources.GetObject("cboLanguage.Size")));
			this.cboLanguage.TabIndex = ((int)(resources.GetObject("cboLanguage.TabIndex")));
			this.cboLanguage.Text = resources.GetString("cboLanguage.Text");
			this.cboLanguage.Visible = ((bool)(resources.GetObject("cboLanguage.Visible")));
			// 
			// lblLanguage
			// 
			this.lblLanguage.AccessibleDescription = resources.GetString("lblLanguage.AccessibleDescription");
			this.lblLanguage.AccessibleName = resources.GetString("lblLanguage.AccessibleName");
			this.lblLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLanguage.Anchor")));
			this.lblLanguage.AutoSize = ((bool)(resources.GetObject("lblLanguage.AutoSize")));
			this.lblLanguage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLanguage.Dock")));
			this.lblLanguage.Enabled = ((bool)(resources.GetObject("lblLanguage.Enabled")));
			this.lblLanguage.Font = ((System.Drawing.Font)(resources.GetObject("lblLanguage.Font")));
			this.lblLanguage.Image = ((System.Drawing.Image)(resources.GetObject("lblLanguage.Image")));
			this.lblLanguage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLanguage.ImageAlign")));
			this.lblLanguage.ImageIndex = ((int)(resources.GetObject("lblLanguage.ImageIndex")));
			this.lblLanguage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLanguage.ImeMode")));
			this.lblLanguage.Location = ((System.Drawing.Point)(resources.GetObject("lblLanguage.Location")));
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLanguage.RightToLeft")));
			this.lblLanguage.Size = ((System.Drawing.Size)(resources.GetObject("lblLanguage.Size")));
			this.lblLanguage.TabIndex = ((int)(resources.GetObject("lblLanguage.TabIndex")));
			this.lblLanguage.Text = resources.GetString("lblLanguage.Text");
			this.lblLanguage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLanguage.TextAlign")));
			this.lblLanguage.Visible = ((bool)(resources.GetObject("lblLanguage.Visible")));
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// OptionsDialog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.optionsTabControl);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "OptionsDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.OptionsDialog_Load);
			this.optionsTabControl.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageProxy.ResumeLayout(false);
			this.tabPageSecurity.ResumeLayout(false);
			this.securitySettingsGroupBox.ResumeLayout(false);
			this.tabPageInternational.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void OptionsDialog_Load(object sender, System.EventArgs e)
		{
			homePageTextBox.Text = userSettings.homeURL;
			
			// Zero selects None and any other value selects High. OK writes High back as 1, so a
			// stored 4 returns as 1.
			if (userSettings.securityFlags == 0)
				radSecurityNone.Checked = true;
			else
			{
				radSecurityHigh.Checked = true;
				radSecurityNone.Checked = false;
			}

			txtProxyAddress.Text = userSettings.proxy.address;
			txtProxyPort.Text = userSettings.proxy.port;
			txtProxyUserName.Text = userSettings.proxy.username;
			txtProxyPassword.Text = userSettings.proxy.password;

			foreach (Language a in Language.Supported(false))
				cboLanguage.Items.Add(a);
			
			// Sorting happens after the items are added, so the index search below runs on the
			// final order. If no code matches, nothing is selected.
			cboLanguage.Sorted = true;

			string userLanguage = userSettings.Language;
			for (int i = 0; i < cboLanguage.Items.Count; i++)
				if (((Language)cboLanguage.Items[i]).Code == userLanguage)
					cboLanguage.SelectedIndex = i;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Assembly resourceAssembly = this.GetType().Assembly;
			ResourceManager dialogRes = new ResourceManager("XAMLBrowser.Strings", resourceAssembly);

			userSettings.homeURL = homePageTextBox.Text;
			userSettings.securityFlags = radSecurityNone.Checked ? 0 : 1;
			// Only the address is trimmed. The port, user name and password are stored exactly as
			// typed.
			userSettings.proxy.address = txtProxyAddress.Text.Trim();
			userSettings.proxy.port = txtProxyPort.Text;
			userSettings.proxy.username = txtProxyUserName.Text;
			userSettings.proxy.password = txtProxyPassword.Text;

			string caption = dialogRes.GetString("LanguageChanged");
			string message = dialogRes.GetString("LanguageChanged.Text");
			
			string newLanguage = ((Language)cboLanguage.SelectedItem).Code;
			// This comparison runs before the assignment below, so the message appears only when
			// the chosen code differs from the stored one.
			if (newLanguage != userSettings.Language)
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);

			userSettings.language = ((Language)cboLanguage.SelectedItem).Code;
		}

		/// <summary>
		/// Keeps the port a number up to 65535. Text that ushort.Parse accepts stays as typed.
		/// Otherwise only digits remain, and any digit that would pass 65535 is dropped, so "70000"
		/// becomes "7000" and "8a0" becomes "80".
		/// The caret stays behind the digits typed before it.
		/// </summary>
		private void txtProxyPort_TextChanged(object sender, System.EventArgs e)
		{
			TextBox mySender = (TextBox) sender;
			try {ushort.Parse(mySender.Text);}
			catch
			{
				StringBuilder sb = new StringBuilder();
				string text = mySender.Text;
				int caret = mySender.SelectionStart;
				for (int i=0; i<text.Length; i++)
					if ((text[i] >= '0') && (text[i] <= '9'))
					{
						sb.Append(text[i]);
						// Before each append the builder holds at most 65535, so the parsed value
						// stays under 655360 and fits a uint without overflow.
						if (uint.Parse(sb.ToString()) > 65535)
							sb.Remove(sb.Length-1, 1);
					}
				mySender.Text = sb.ToString();
				mySender.SelectionStart = Math.Max(0, caret - (text.Length - sb.Length));
			}
		}
	}
}
