using System;
using System.Drawing;
using System.Windows.Forms;

namespace XAMLEditor
{
	/// <summary>This is a generalized pop-up box which can tell the user whatever
	/// the program needs to say. It is brought up through the alertUser() method in the
	/// XAMLEditorGUI class.</summary>
	public class Dialog : System.Windows.Forms.Form
	{
		/// <summary>Contains the text of the message to be displayed in the box </summary>
		private System.Windows.Forms.Label prompt;
		/// <summary>The button which closes the window </summary>
		private System.Windows.Forms.Button OKButton;

		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

		/// <summary> This constructor should be the one used </summary>
		/// <param name="promptinput">This is the message to be displayed</param>
		public Dialog(string promptinput){
			InitializeComponent();
			this.StartPosition = FormStartPosition.CenterParent; 
			this.Location = new Point(5,5);
			prompt.Text = promptinput;
			// Only the constructor's text sets the size; setPrompt does not resize.
			setDimentions(promptinput.Length);
		}

		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing ){
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.</summary>
		private void InitializeComponent(){
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Dialog));
			this.OKButton = new System.Windows.Forms.Button();
			this.prompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			OKButton.DialogResult = DialogResult.OK;
			this.OKButton.Location = new Point(80, 32);
			this.OKButton.Name = "OKButton";
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// prompt
			// 
			this.prompt.Location = new Point(8, 8);
			this.prompt.Name = "prompt";
			prompt.Size = new Size(240, Convert.ToInt32(prompt.Font.Size) + 6);
			this.prompt.TabIndex = 2;
			// 
			// Dialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 69);
			this.Controls.Add(prompt);
			this.Controls.Add(OKButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Dialog";
			this.Text = "For Your Information";
			this.ResumeLayout(false);

		}
		#endregion

		private void OKButton_Click(object sender, System.EventArgs e){
			// Setting DialogResult closes the window when it is shown modally.
			this.DialogResult = OKButton.DialogResult;
		}

		//Setter method for the prompt string
		public void setPrompt(string promptinput){
			prompt.Text = promptinput + ".";
		}

		/// <summary>This method formats the dialog box size based on the length of the message</summary>
		/// <param name="promptLength">The length of the message to be displayed</param>
		private void setDimentions(int promptLength){
			int height = prompt.Height;
			// Characters per row, estimated from the label's width; e.g. width 240 at 8.25 points
			// gives 240 / (8.25 / 1.271875) = 37.
			float promptsToRow = (float)prompt.Width /((float)prompt.Font.Size/1.271875f);
			// E.g. 100 characters over 37 per row gives 3 rows.
			int totalLength = Convert.ToInt32(Math.Ceiling(promptLength/promptsToRow));
			if (totalLength > 1){
				// Label and form grow by the extra rows, and the button moves to 5 pixels below
				// the label.
				prompt.Height = prompt.Height * totalLength;
				this.Height = this.Height + prompt.Height - height;
				OKButton.Top = prompt.Bottom + 5;
			}
		}
	}
}
