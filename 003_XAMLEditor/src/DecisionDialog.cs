namespace XAMLEditor
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using XAMLEditor.Data;
	using XAMLEditor.GUI;
	/// <summary>
	/// Dialog that asks the user to make a decision between two options.
	/// </summary>
	public class DecisionDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button NoButton;
		private System.Windows.Forms.Button YesButton;
		private System.Windows.Forms.Label prompt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor initializes the control elements.
		/// </summary>
		public DecisionDialog()
		{
			InitializeComponent();
			this.StartPosition = XAMLEditorGUI.dialogStartPosition;
			// The location only takes effect when the start position is Manual.
			this.Location = XAMLEditorGUI.windowLocation;
		}
		/// <summary>
		/// Preferred constructor
		/// </summary>
		/// <param name="promptinput">The prompt</param>
		public DecisionDialog(string promptinput) : this()
		{
			this.prompt.Text=promptinput+"?"; //sets prompt field in form
			// Sized from the prompt without the added "?". setPrompt does not resize.
			this.setDimentions(promptinput.Length);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DecisionDialog));
			this.NoButton = new System.Windows.Forms.Button();
			this.YesButton = new System.Windows.Forms.Button();
			this.prompt = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// NoButton
			// 
			this.NoButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.NoButton.Location = new System.Drawing.Point(128, 40);
			this.NoButton.Name = "NoButton";
			this.NoButton.TabIndex = 0;
			this.NoButton.Text = "No";
			this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
			// 
			// YesButton
			// 
			this.YesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.YesButton.Location = new System.Drawing.Point(40, 40);
			this.YesButton.Name = "YesButton";
			this.YesButton.TabIndex = 1;
			this.YesButton.Text = "Yes";
			this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
			// 
			// prompt
			// 
			this.prompt.Location = new System.Drawing.Point(8, 8);
			this.prompt.Name = "prompt";
			this.prompt.Size = new System.Drawing.Size(240, 23);
			this.prompt.TabIndex = 2;
			// 
			// DecisionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 69);
			this.Controls.Add(this.prompt);
			this.Controls.Add(this.YesButton);
			this.Controls.Add(this.NoButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DecisionDialog";
			this.Text = "Make a decision";
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// fires when the yes button is clicked and sets DialogResult to the YesButton's DialogResult
		/// </summary>
		private void YesButton_Click(object sender, System.EventArgs e)
		{
			// The button already carries this DialogResult, so the handler sets the same value.
			this.DialogResult=YesButton.DialogResult;
		}
		/// <summary>
		/// fires when the no button is clicked and sets DialogResult to the NoButton's DialogResult
		/// </summary>
		private void NoButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=NoButton.DialogResult;
		}
		/// <summary>
		/// public method that allows setting the prompt text in the form
		/// </summary>
		/// <param name="promptinput">The prompt</param>
		public void setPrompt(string promptinput)
		{
			this.prompt.Text=promptinput+"?";
		}
		/// <summary>
		/// internal method for setting dimentions of form so that it just fits the dimentions of the input from the user
		/// </summary>
		/// <param name="promptLength">The length of number of characters provided the user</param>
		private void setDimentions(int promptLength)
		{
			//collect utility variables
			int origPromptHeight = this.prompt.Height;	//.Height is denoted in pixel count
			// Estimated characters per line. With the 240-pixel label and an 8.25-point font, 240
			// / (8.25 / 1.271875) is about 37.
			float fonts = (this.prompt.Width / (this.prompt.Font.Size/1.271875f));	//estimated number of characters that fit on one line of the prompt
			// Example: an 80-character prompt gives ceil(80 / 37) = 3 lines.
			int linePromptCount = Convert.ToInt32(Math.Ceiling(promptLength/fonts));	//the Convert part is just a safety backup to make sure the "line count" always becomes an integer
			//evalute if nesessary use the linePromptCount to expand the height of the prompt-label "panel" to display all of the text
			if (linePromptCount>1f)
			{	//multiple lines are used to display the text input and the form is to be expanded
				// With 3 lines, the 23-pixel label becomes 69, the form grows by 46, and both
				// buttons sit 5 pixels below the label.
				this.prompt.Height=(this.prompt.Height*linePromptCount);
				this.Height=this.Height+this.prompt.Height-origPromptHeight;
				this.NoButton.Top=this.prompt.Bottom+5;
				YesButton.Top=prompt.Bottom+5;
			}
		}

		/// <summary>
		/// Relabels the buttons only: Yes still returns DialogResult.Yes and No returns
		/// DialogResult.No. Other values leave the labels unchanged.
		/// </summary>
		public void selectFormOperation(XAMLEditor.Data.formOperation op)
		{
			if (op==XAMLEditor.Data.formOperation.YES_NO)
			{ this.YesButton.Text="Yes";this.NoButton.Text="No"; }else
				if (op==XAMLEditor.Data.formOperation.ADD_DELETE)
			{ this.YesButton.Text="Add";this.NoButton.Text="Delete"; }else
				if (op==XAMLEditor.Data.formOperation.ATT_PROP)
			{ this.YesButton.Text="Attribute";this.NoButton.Text="Property"; }
		}
	}
}
