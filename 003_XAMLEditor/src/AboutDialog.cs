/*
 * Shows a small about box whose link labels and image button open mail, web and payment addresses,
 * with the editor window passed to Help.ShowHelp as parent, and then echo each address to the
 * editor's status line. The constructor stores the editor reference before building the controls,
 * so every link handler can reach it. The donate button reuses the payment link handler rather
 * than opening an address of its own.
 */
namespace XAMLEditor
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using XAMLEditor.GUI;

	/// <summary>
	/// About box with author contact, web site and payment links.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label Title;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.LinkLabel emailLinkLabel;
		private XAMLEditorGUI parent;
		private System.Windows.Forms.LinkLabel webLinkLabel;
		private System.Windows.Forms.LinkLabel payLinkLabel;
		private System.Windows.Forms.Button DonateButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutDialog(XAMLEditorGUI editor)
		{
			parent = editor;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Placement comes from static fields on the editor class, the same ones the other
			// dialogs read, so this box opens where they do.
			StartPosition = XAMLEditorGUI.dialogStartPosition;
			Location = XAMLEditorGUI.windowLocation;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutDialog));
			this.OKButton = new System.Windows.Forms.Button();
			this.Title = new System.Windows.Forms.Label();
			this.emailLinkLabel = new System.Windows.Forms.LinkLabel();
			this.webLinkLabel = new System.Windows.Forms.LinkLabel();
			this.payLinkLabel = new System.Windows.Forms.LinkLabel();
			this.DonateButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(80, 144);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// Title
			// 
			this.Title.Location = new System.Drawing.Point(8, 8);
			this.Title.Name = "Title";
			this.Title.Size = new System.Drawing.Size(112, 24);
			this.Title.TabIndex = 2;
			this.Title.Text = "Created by Sam Porter";
			// 
			// emailLinkLabel
			// 
			this.emailLinkLabel.Location = new System.Drawing.Point(24, 32);
			this.emailLinkLabel.Name = "emailLinkLabel";
			this.emailLinkLabel.Size = new System.Drawing.Size(160, 24);
			this.emailLinkLabel.TabIndex = 4;
			this.emailLinkLabel.TabStop = true;
			this.emailLinkLabel.Text = "author@software.example";
			this.emailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.emailLinkLabel_LinkClicked);
			// 
			// webLinkLabel
			// 
			this.webLinkLabel.Location = new System.Drawing.Point(24, 56);
			this.webLinkLabel.Name = "webLinkLabel";
			this.webLinkLabel.Size = new System.Drawing.Size(160, 24);
			this.webLinkLabel.TabIndex = 5;
			this.webLinkLabel.TabStop = true;
			this.webLinkLabel.Text = "Author web site";
			this.webLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.webLinkLabel_LinkClicked);
			// 
			// payLinkLabel
			// 
			this.payLinkLabel.Location = new System.Drawing.Point(24, 80);
			this.payLinkLabel.Name = "payLinkLabel";
			this.payLinkLabel.Size = new System.Drawing.Size(160, 24);
			this.payLinkLabel.TabIndex = 6;
			this.payLinkLabel.TabStop = true;
			this.payLinkLabel.Text = "Pay for this software";
			this.payLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.payLinkLabel_LinkClicked);
			// 
			// DonateButton
			// 
			this.DonateButton.Image = ((System.Drawing.Image)(resources.GetObject("DonateButton.Image")));
			this.DonateButton.Location = new System.Drawing.Point(144, 72);
			this.DonateButton.Name = "DonateButton";
			this.DonateButton.Size = new System.Drawing.Size(80, 56);
			this.DonateButton.TabIndex = 7;
			this.DonateButton.Click += new System.EventHandler(this.DonateButton_Click);
			// 
			// AboutDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 181);
			this.Controls.Add(this.DonateButton);
			this.Controls.Add(this.payLinkLabel);
			this.Controls.Add(this.webLinkLabel);
			this.Controls.Add(this.emailLinkLabel);
			this.Controls.Add(this.Title);
			this.Controls.Add(this.OKButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AboutDialog";
			this.Text = "XAML Editor";
			this.ResumeLayout(false);

		}
		#endregion

		private void OKButton_Click(object sender, System.EventArgs e)
		{
			// OKButton carries DialogResult.OK, so copying it to the form ends a ShowDialog call
			// with OK.
			DialogResult = OKButton.DialogResult;
		}

		private void emailLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The mail address is the label's own text, so editing that text changes where mail
			// goes; the subject is fixed to the program name.
			string url = string.Format("mailto:{0}?subject={1}", 
				emailLinkLabel.Text, "XAML Editor");
			Help.ShowHelp(parent, url);
			// After opening the address, it is also shown in the editor's status line.
			parent.setStatusLine(url);
		}

		private void webLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string url = string.Format("http://author.example/main.html");
			Help.ShowHelp(parent, url);
			parent.setStatusLine(url);
		}

		public void payLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string url = string.Format("https://www.paypal.com/cgi-bin/webscr?cmd=_xclick&business=author@software.example&item_name=Software&no_shipping=1");
			Help.ShowHelp(parent, url);
			parent.setStatusLine(url);
		}

		private void DonateButton_Click(object sender, System.EventArgs e)
		{
			// Passing nulls is harmless because the payment handler reads neither its sender nor
			// its event arguments.
			payLinkLabel_LinkClicked(null, null);
		}
	}
}
