/*
 * Lists each Language from Language.Supported(true) with the first preselected; OK, Enter and
 * double-click share one handler that sets DialogResult.OK only while an item is selected, and
 * Cancel or Escape closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XAMLBrowser
{
	/// <summary>
	/// Asks for the language of the browser, each listed by its own name. ShowDialog gives OK
	/// once one is chosen, and Language is its code.
	/// </summary>
	public class LanguageDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstLanguage;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public LanguageDlg()
		{
			InitializeComponent();
			// Namespace-qualified because inside this class the bare name Language in an
			// expression binds to the string property below.
			foreach (Language language in XAMLBrowser.Language.Supported(true))
				lstLanguage.Items.Add(language);
			lstLanguage.SelectedIndex = 0;
		}

		/// <summary>
		/// The code of the chosen language, e.g. "en-US".
		/// </summary>
		public string Language
		{
			get { return ((Language)lstLanguage.SelectedItem).Code; }
		}

		private void InitializeComponent()
		{
			this.lstLanguage = new System.Windows.Forms.ListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstLanguage
			// 
			this.lstLanguage.Location = new System.Drawing.Point(8, 8);
			this.lstLanguage.Name = "lstLanguage";
			this.lstLanguage.Size = new System.Drawing.Size(240, 95);
			this.lstLanguage.TabIndex = 0;
			this.lstLanguage.DoubleClick += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(92, 112);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(172, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// LanguageDlg
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(256, 144);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.lstLanguage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LanguageDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Language";
			this.ResumeLayout(false);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (lstLanguage.SelectedItem == null) return;
			this.DialogResult = DialogResult.OK;
		}
	}
}
