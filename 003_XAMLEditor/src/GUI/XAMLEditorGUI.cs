#region Using directives

using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

using XAMLEditor.Middleware;
using XAMLEditor.Data;

#endregion

namespace XAMLEditor.GUI
{
	using Color = System.Drawing.Color;

	/// <summary>
	/// Summary description for XAMLEditorGUI.
	/// </summary>

	public class XAMLEditorGUI : System.Windows.Forms.Form
	{
		// attributes

		static bool colorElementText;
		static int currentPosition;

        bool paintText = true;
		bool menuBarLocked = false;
		bool printDocReady = false;
		bool dontScale = false;
		bool WindowMaximized = true, colorText = false;
		bool editsAreSaved, dontColorElementText, saveCurrentPosition, toggle;
		int buttonTabIndex = 1;
		int buttonBarGroupBoxWidth;
		int buttonGroupBoxMaximumWidth = 100;
		int cursorPosition = 0, endingPosition = 0;
		int buttonHeight = 23, buttonLocationY = 16, buttonWidth = 120, buttonLocationX = 8;
		int lineStartIndex = 0, longestAttributeName = 0;
		int formHeight, SLheight, numButtons = 16, RedoButtonBottom;
	    float SLchange;
		float FontSize;
		enum buttonTypes {UNDO, REDO, ELEMENT, KEY, 
							  NEW, NONE, OPEN}
		buttonTypes buttonClicked;
		Font SansSerif;
		Font Serif;
		Font Monospace;
		string lastMenu, subMenuName, elementName, path, senderName, toolTipString, CodeBlock = "def:Code";
		string indentation = "";
		string[] fontNames;
		static Dialog startDialog;
		private AddCategoryForm acf;
		private AddElementForm ef;   
		private DeleteForm dmcf, delf;
		public static System.Drawing.Point windowLocation;
		public static System.Windows.Forms.FormStartPosition dialogStartPosition;
		Color ElementColor = Color.Blue;
		XAMLEditorMiddleware mware;
		AboutDialog ad;
		
        // delegate objects

		private System.ComponentModel.CancelEventHandler formClosingEH = null;
		private System.EventHandler formEH = null;
		private System.EventHandler TAheightEH = null;
		private System.EventHandler undoEH = null;
		private System.EventHandler redoEH = null;
		private System.EventHandler insertButtonEH = null;
		private System.EventHandler BAcheckBoxEH = null;
		private System.EventHandler SLcheckBoxEH = null;
		private System.EventHandler colorsEH = null;
		private System.EventHandler richTextBoxEH = null;
		private System.EventHandler splitterWidthComboBoxEH = null;
		private System.EventHandler CBVisibleCheckBoxEH = null;
		private System.EventHandler dataGridAttributesEH = null;
		private System.EventHandler dataGridRefreshEH = null;
		private System.EventHandler dataGridScrollEH = null;
		private System.EventHandler formRefreshEH = null;
		private System.EventHandler SaveButtonEH = null;
		private System.Windows.Forms.KeyEventHandler TAheightKeyEH = null;
		private System.Windows.Forms.SplitterEventHandler splitter1EH = null;

		// Array lists

		ArrayList Buttons, ControlsToolTips, Fonts, ToolTips, ElementNames, CategoryNames;

		// CONTROLS

		private System.Windows.Forms.Button CopyButton;
		private System.Windows.Forms.Button CutButton;
		private System.Windows.Forms.Button codeButton;
		private System.Windows.Forms.Button insertButton;
		private System.Windows.Forms.Button PasteButton;
		private System.Windows.Forms.Button RedoButton;
		private System.Windows.Forms.Button SaveButton;
		private System.Windows.Forms.Button SaveAsButton;
		private System.Windows.Forms.Button TAshorterButton;
		private System.Windows.Forms.Button TAtallerButton;
		private System.Windows.Forms.Button topButton;
		private System.Windows.Forms.Button UndoButton;
		
		private System.Windows.Forms.CheckBox BAcheckBox;
		private System.Windows.Forms.CheckBox CBVisibleCheckBox;
        private System.Windows.Forms.CheckBox checkBoxWordWrap;
		private System.Windows.Forms.CheckBox ShowAttribCheckBox;
		private System.Windows.Forms.CheckBox SLcheckBox;

		private Colors myColors;

		private System.Windows.Forms.ComboBox comboBoxBackgroundColor;
		private System.Windows.Forms.ComboBox comboBoxButtonCount;
		private System.Windows.Forms.ComboBox comboBoxElementColor;
		private System.Windows.Forms.ComboBox comboBoxFontSize;
		private System.Windows.Forms.ComboBox comboBoxTextColor;
		private System.Windows.Forms.ComboBox colorsComboBox;
		private System.Windows.Forms.ComboBox comboBoxFonts;
		private System.Windows.Forms.ComboBox splitterWidthComboBox;
        private System.Windows.Forms.DataGrid dataGridAttributes;
		private System.Windows.Forms.DataGridBoolColumn boolStyle;
		private DataGridMultiStyleColumn multiStyleColumn;

		private System.Windows.Forms.GroupBox attributeGroupBox;
        private System.Windows.Forms.GroupBox buttonBarGroupBox;
		private System.Windows.Forms.GroupBox CBgroupBox;
		private System.Windows.Forms.GroupBox prefGroupBox;
		private System.Windows.Forms.GroupBox splitterPrefGroupBox;
		private System.Windows.Forms.GroupBox SLgroupBox;

		private System.Windows.Forms.Label colorLabel;
		private System.Windows.Forms.Label TAHeightLabel;
		private System.Windows.Forms.Label splitterWidthLabel;

		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.IO.StreamReader printStream = null;

		private System.Windows.Forms.RichTextBox richTextBox;
		private System.Windows.Forms.RichTextBox backupTextBox;

        private System.Windows.Forms.Splitter splitter1;

        private System.Windows.Forms.TextBox SLtextBox;
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.CheckBox checkBoxComplexProperties;
		private System.Windows.Forms.ComboBox comboBoxComplexProperties;
		private System.Windows.Forms.CheckBox checkBoxWindowMaximized;
		private System.Windows.Forms.CheckBox checkBoxColorElementText;


        //

        private System.ComponentModel.Container components = null;

		/// <summary>
		/// This is a class to enable the user to access all editor functions.
		/// </summary>
		public XAMLEditorGUI(string[] args)
		{
			// args[0] is the file to open ("" for none) and args[1] is the application base
			// directory. Main always builds exactly these two entries, and preferences.bin and the
			// data files are looked up under path.
			string firstargs = args[0];
			path = args[1];

			this.Cursor = Cursors.WaitCursor;

			this.Location = XAMLEditorGUI.windowLocation;

			this.ResizeRedraw = true;

			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

			InitializeComponent();

			// initialize copy and paste buttons

			CopyButton = new System.Windows.Forms.Button();
			CutButton = new System.Windows.Forms.Button();
			PasteButton = new System.Windows.Forms.Button();

			this.CopyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.CopyButton.Location = new Point(1, 32);
			this.CopyButton.Name = "CutButton";
			this.CopyButton.Size = new Size(41, 24);
			this.CopyButton.TabIndex = 1;
			this.CopyButton.Text = "Copy";
			this.CopyButton.Visible = true;
			this.CBgroupBox.Controls.Add(this.CopyButton);
			this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);

			this.CutButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.CutButton.Location = new Point(1, 8);
			this.CutButton.Name = "CutButton";
			this.CutButton.Size = new Size(41, 24);
			this.CutButton.TabIndex = 1;
			this.CutButton.Text = "Cut";
			this.CutButton.Visible = true;
			this.CBgroupBox.Controls.Add(this.CutButton);
			this.CutButton.Click += new System.EventHandler(this.CutButton_Click);

			this.PasteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.PasteButton.Location = new Point(42, 32);
			this.PasteButton.Name = "PasteButton";
			this.PasteButton.Size = new Size(42, 24);
			this.PasteButton.TabIndex = 2;
			this.PasteButton.Text = "Paste";
			this.PasteButton.Visible = true;
			this.CBgroupBox.Controls.Add(this.PasteButton);
			this.PasteButton.Click += new System.EventHandler(this.PasteButton_Click);

			this.richTextBox.DetectUrls = true;
		
			myColors = new Colors (this.path);

			this.comboBoxElementColor.Text = myColors.getColorsName(ElementColor.ToArgb());
			
			RedoButtonBottom = RedoButton.Bottom;


			refreshTimer   = new System.Windows.Forms.Timer();
			refreshTimer.Interval = 10000;


			this.richTextBox.AcceptsTab = true;
			this.richTextBox.AllowDrop = true;
			this.richTextBox.AutoWordSelection = true;
			this.richTextBox.DetectUrls = true;

			this.splitterWidthComboBox.Click += new System.EventHandler(this.splitterWidthComboBox_Click);
	
			Buttons = new ArrayList();   //region for the  buttons added by the app.
			ControlsToolTips = new ArrayList();  // region for tooltips for all controls including the buttons added by the app.
			Fonts = new ArrayList(); //region for the Fonts used by the app.
			ToolTips = new ArrayList();   //region for the tooltips for the buttons added by the app. 
		
		    FontSize = 8.25f;

			SansSerif = new Font(FontFamily.GenericSansSerif, FontSize);
			Serif = new Font(FontFamily.GenericSerif, FontSize);
			Monospace = new Font(FontFamily.GenericMonospace, FontSize);
		
			setFonts();
			comboBoxFonts.Items.AddRange(fontNames);
			comboBoxFonts.SelectedIndexChanged += new EventHandler(comboBoxFonts_SelectedIndexChanged);
			comboBoxFontSize.SelectedIndexChanged +=new EventHandler(comboBoxFontSize_SelectedIndexChanged);
			this.comboBoxFontSize.TextChanged += new EventHandler(comboBoxFontSize_TextChanged);
		
			// Build the buttons from the preferences file.

			LoadPreferences("numButtons", null);

			// This will construct the button array called Buttons. numButtons controls the number of buttons.

			buttonMaker(numButtons);

			this.checkBoxWordWrap.CheckedChanged += new EventHandler(this.checkBoxWordWrap_CheckedChanged);
			this.comboBoxBackgroundColor.Click += new EventHandler(this.comboBoxBackgroundColor_Click);
			this.comboBoxBackgroundColor.SelectedIndexChanged += new EventHandler(this.comboBoxBackgroundColor_SelectedIndexChanged);
			this.comboBoxButtonCount.SelectedIndexChanged += new EventHandler(comboBoxButtonCount_SelectedIndexChanged);
			this.comboBoxFonts.Click += new EventHandler(this.comboBoxFonts_Click);
			this.comboBoxFontSize.Click += new EventHandler(this.comboBoxFontSize_Click);
			this.comboBoxTextColor.SelectedIndexChanged += new EventHandler(this.comboBoxTextColor_SelectedIndexChanged);
			this.comboBoxTextColor.Click += new EventHandler (this.comboBoxTextColor_Click);
			this.colorsComboBox.Click += new EventHandler(this.colorsComboBox_Click);
			
			// Set up this one's parents.

			this.buttonBarGroupBox.Controls.Add(this.UndoButton);
			this.buttonBarGroupBox.Controls.Add(this.RedoButton);
			this.buttonBarGroupBox.Controls.Add(this.CBgroupBox);
			this.buttonBarGroupBox.Controls.Add(this.insertButton);

			DataGridTableStyle attribTable = new DataGridTableStyle();

			attribTable.MappingName = "myTable";

			this.boolStyle = new System.Windows.Forms.DataGridBoolColumn();

			this.boolStyle.MappingName = "Selection";
			this.boolStyle.HeaderText = "Select";
			this.boolStyle.Width = 45;

			attribTable.GridColumnStyles.Add(this.boolStyle);

			DataGridTextBoxColumn style2TextBox = new DataGridTextBoxColumn();

			style2TextBox.HeaderText = "Attribute (click for info in Staus Line)";
			style2TextBox.TextBox.Enter += new EventHandler(this.TextBoxStyle_Enter);
			style2TextBox.Width = 200;

			attribTable.GridColumnStyles.Add(style2TextBox);

			multiStyleColumn = new DataGridMultiStyleColumn(this, this.path);

			multiStyleColumn.MappingName = "Value";
			multiStyleColumn.HeaderText = "Value";
			multiStyleColumn.Width = 100;

			attribTable.GridColumnStyles.Add(multiStyleColumn);

			DataGridTextBoxColumn style4TextBox = new DataGridTextBoxColumn();

			style4TextBox.HeaderText = "Data Type (click for info in Staus Line)";
			style4TextBox.Width = 100;
			style4TextBox.TextBox.Enter += new EventHandler(this.style4TextBox_Enter);

			attribTable.GridColumnStyles.Add(style4TextBox);

			// Add the DataGridTableStyle instance to the DataGrid control's collection.

			this.dataGridAttributes.TableStyles.Add(attribTable);

			this.dataGridAttributes.GridLineStyle = DataGridLineStyle.Solid;
			dataGridAttributes.PreferredRowHeight = multiStyleColumn.GetPreferredHeight();
			dataGridAttributes.AlternatingBackColor = System.Drawing.Color.AliceBlue;
			dataGridScrollEH = new System.EventHandler(multiStyleColumn.scrolling);
			dataGridAttributes.Scroll += dataGridScrollEH;

			// region for the delegates

			formEH = new System.EventHandler(this.formChanged);
			formRefreshEH = new System.EventHandler(this.formRefresh);
			this.Resize += formEH;

			this.dataGridAttributes.Click += formRefreshEH;   // refresh window to get rid of focus rectangle
			this.Move += formRefreshEH;
			refreshTimer.Tick += formRefreshEH;
			formClosingEH = new System.ComponentModel.CancelEventHandler(this.formClosing);
			this.Closing += formClosingEH;

			TAheightKeyEH = new KeyEventHandler(this.changeTAheight);
			TAheightEH = new EventHandler(this.changeTAheight);
			this.TAtallerButton.Click += TAheightEH;
			this.TAshorterButton.Click += TAheightEH;
			this.TAtallerButton.KeyDown += TAheightKeyEH;
			this.TAshorterButton.KeyDown += TAheightKeyEH;

			undoEH =  new System.EventHandler(this.undo);
			redoEH =  new System.EventHandler(this.redo);
			this.UndoButton.Click += undoEH;
			this.RedoButton.Click += redoEH;
			this.UndoButton.Enabled = false;
			this.RedoButton.Enabled = false;
			this.RedoButton.LocationChanged += new EventHandler(this.RedoButton_LocationChanged);

			insertButtonEH =  new EventHandler(this.addElementText);
			this.insertButton.Click += insertButtonEH;
			this.codeButton.Click += insertButtonEH;

			this.insertButton.Text = "INSERT \t CODE \t INSERT \t CODE";

			BAcheckBoxEH = new EventHandler(this.buildAssistChanged);
			this.BAcheckBox.CheckedChanged += BAcheckBoxEH;

			SLcheckBoxEH  = new EventHandler(this.statusLineHideShow);
			this.SLcheckBox.CheckStateChanged += SLcheckBoxEH;

			splitter1EH = new SplitterEventHandler(this.splitterChanged);
			colorsEH = new EventHandler(this.splitterColorsChanged);
			richTextBoxEH = new EventHandler(this.richTextBoxChanged);
			this.richTextBox.TextChanged += richTextBoxEH;

			CBVisibleCheckBoxEH = new EventHandler(this.CBVisibleChanged);
			this.CBVisibleCheckBox.CheckedChanged += CBVisibleCheckBoxEH;

			dataGridAttributesEH = new EventHandler(this.dataGridAttributesCellChanged);
			this.dataGridAttributes.CurrentCellChanged += dataGridAttributesEH;
			dataGridRefreshEH = new EventHandler(this.dataGridRefresh);
			this.dataGridAttributes.Click += dataGridRefreshEH;

			this.dataGridAttributes.CaptionText = "Click here to refresh the window.";

			SaveButtonEH = new System.EventHandler(this.SaveFile);
			this.SaveButton.Click += SaveButtonEH;
			this.SaveAsButton.Click += SaveButtonEH;

			// This is to re-adjust the controls and forms if the user moves or resizes the window.
			// Dock these controls.
		
			this.SLgroupBox.Dock = DockStyle.Bottom;
			this.richTextBox.Dock = DockStyle.Top;

			// These are to keep the text and edit dialogs from being hidden behind the box of tools if
			// the user resizes the menu button bar or the form window.

			this.SLtextBox.Dock = DockStyle.Fill;
			this.buttonBarGroupBox.Dock = DockStyle.Left;

			// 23 tooltips are created, one for each control that is given a tip below and for the
			// splitter. k indexes them in order, so adding a control here means raising this
			// count.
			for (int i = 0; i < 23; i++)
			{
				toolTip   = new System.Windows.Forms.ToolTip();

				toolTip.ShowAlways = true;
				toolTip.InitialDelay = 200;
				toolTip.AutoPopDelay = 2000;
				toolTip.Active = true;
				toolTip.ReshowDelay = 50;
			
				this.ControlsToolTips.Add (toolTip);
			}
		
			int k = 0;

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Various information about the editor are displayed here at various times." +
				"\r\n" + "The comments about the element attributes and values are shown here when the attribute or value name is clicked on in the attributes table." +
				"\r\n" + "Use the left and right arrow keys or the Home and End keys to scroll through the text displayed here.";
			toolTip.SetToolTip (this.SLtextBox, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "This check box enables or disables Build Assist. Enabling Build Assist will prevent manual editing of the text area.";
			toolTip.SetToolTip (this.BAcheckBox, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "This will insert a block of text that will allow you to enter a .NET compatible language code into the XAML document.";
			toolTip.SetToolTip (this.codeButton, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "This button will insert the code for the selected element and the selected attributes with the selected values.";
			toolTip.SetToolTip (this.insertButton, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "This check box shows/hides the status line.";
			toolTip.SetToolTip (this.SLcheckBox, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Copy the highlighted portion of the text area to the clipboard.";
			toolTip.SetToolTip (this.CopyButton, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Cut the highlighted portion of the text area to the clipboard.";
			toolTip.SetToolTip (this.CutButton, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Paste the contents of the clipboard into the text area.";
			toolTip.SetToolTip (this.PasteButton, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Save the text to a file with the current filename. If a filename doesn't exist you will be prompted to enter one.";
			toolTip.SetToolTip(this.SaveButton, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Save the text to a file with a filename that you will be prompted to enter.";
			toolTip.SetToolTip(this.SaveAsButton, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Reverses the last undo operation.";
			toolTip.SetToolTip(this.RedoButton, toolTipString);
			
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Reverses the last editing operation.";
			toolTip.SetToolTip(this.UndoButton, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the text area background color.";
			toolTip.SetToolTip(this.comboBoxBackgroundColor, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the maximum number of buttons available for the menu.";
			toolTip.SetToolTip(this.comboBoxButtonCount, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the color for the Element names in the text area.";
			toolTip.SetToolTip(this.comboBoxElementColor, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the text area font.";
			toolTip.SetToolTip(this.comboBoxFonts, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the text area font size.";
			toolTip.SetToolTip(this.comboBoxFontSize, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets the text area Text color.";
			toolTip.SetToolTip(this.comboBoxTextColor, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Sets or unsets word wrapping in the text area.";
			toolTip.SetToolTip(this.checkBoxWordWrap, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Shows or hides the box below the menu.";
			toolTip.SetToolTip(this.CBVisibleCheckBox, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Allows you to choose if you desire the window to always be maximized or not.";
			toolTip.SetToolTip(this.checkBoxWindowMaximized, toolTipString);

			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Allows you to start and stop the text coloring function.";
			toolTip.SetToolTip(this.checkBoxColorElementText, toolTipString);

			// Layout depends on the first menu button. buttonMaker must have made at least one
			// button before this point, or Buttons[0] throws.
			this.topButton = (Button) Buttons [0];
			this.prefGroupBox.Top = this.topButton.Bottom;
			this.prefGroupBox.Height = this.CBgroupBox.Top - this.topButton.Bottom;

			this.attributeGroupBox.Top = this.topButton.Bottom;
			this.attributeGroupBox.Height = this.UndoButton.Top - this.topButton.Bottom;
			this.attributeGroupBox.Width =  attributeGroupBox.Width - insertButton.Width;

			this.checkBoxComplexProperties.Width = attributeGroupBox.Width - 15;
			this.comboBoxComplexProperties.Width = this.checkBoxComplexProperties.Width - 15;
			this.insertButton.Height = this.attributeGroupBox.Height;

			this.richTextBox.Height = this.Height - SLgroupBox.Height - 27;

			// This is the movable splitter

			this.splitter1 = new System.Windows.Forms.Splitter();
			this.splitter1.Width = 5;
			this.splitter1.BackColor = Color.AliceBlue;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
			this.splitter1.MinExtra = this.buttonGroupBoxMaximumWidth;
			this.splitter1.MinSize = 10;
			this.splitter1.SplitterMoved += splitter1EH;
			toolTip = (System.Windows.Forms.ToolTip) ControlsToolTips [k++];
			toolTipString = "Click and drag horizontally to resize the menu button bar and text area.";
			toolTip.SetToolTip(this.splitter1, toolTipString);

			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.richTextBox,
																		  this.splitter1,
																		  this.buttonBarGroupBox});
			// Adding the button bar again sends it behind the preferences on .NET but not under
			// Mono, so the preferences are brought in front of it here.
			this.prefGroupBox.BringToFront();

			// Middleware region.

			mware = new XAMLEditorMiddleware(this, firstargs, path);

			if (mware.getStatus()) 
			{
				style4TextBox.MappingName = mware.getDataTypeColumnName();
				style2TextBox.MappingName = mware.getNameColumnName();
				// The initial (empty) text is pushed so the first undo has a state to return to.
				mware.pushText (rtfWithoutLastPar(this.richTextBox));
				
				
				if (mware.isRegistered) this.SLtextBox.Text = "This software is registered. ";
				else this.SLtextBox.Text = "This software is not yet registered. ";

				if (firstargs != "")
				{
					// RTF files keep their own colors. Any other file type is colored after
					// loading.
					if (Path.GetExtension(firstargs) == ".rtf") this.colorText = false;
					else this.colorText = true;
					this.OpenFile(false, null);
					// The loaded file becomes a further undo state on top of the empty one.
					mware.pushText (rtfWithoutLastPar(this.richTextBox));
				}

				Object[] names = mware.getElementNamesForComboBoxes();
				ElementNames = mware.getElementNames();

				LoadPreferences(null, null);
				dontColorElementText = false;
				colorElementText = this.checkBoxColorElementText.Checked;

				this.splitterWidthComboBoxEH = new System.EventHandler(splitterWidthChanged);
				this.splitterWidthComboBox.SelectedValueChanged += this.splitterWidthComboBoxEH;

				if (colorText) this.makeColoringThread(true);

				CategoryNames = mware.getCategoryNames();
				
				ef = new AddElementForm (path, mware.getElementsDetailsFile(), this, ElementNames, names);
				acf = new AddCategoryForm (path + mware.getMenuStructureFile(), this, CategoryNames, ElementNames);
				dmcf = new DeleteForm (mware.getMenuStructureFile(), this, CategoryNames);
				delf = new DeleteForm (mware.getElementsDetailsFile(), this, ElementNames);

				// Set owners for the added dialogs so that activating them will be done correctly.
				
				acf.Owner = this;
				// startDialog is the splash dialog created in Main before this form. It is hidden
				// once construction finishes.
				startDialog.Owner = this;
				ef.Owner = this;
				dmcf.Owner = this;
				delf.Owner = this;

				Object[] colorNames = getAllColorNames();

				this.colorsComboBox.Items.AddRange(colorNames);
				this.comboBoxBackgroundColor.Items.AddRange(colorNames);
				this.comboBoxTextColor.Items.AddRange(colorNames);
				this.colorsComboBox.SelectedIndexChanged += this.colorsEH;

				this.comboBoxElementColor.Items.AddRange(colorNames);
				this.comboBoxElementColor.SelectedIndexChanged += new System.EventHandler (comboBoxElementColor_SelectedIndexChanged);

				buttonClicked = buttonTypes.NONE;

				// These are here to record the original window width and height so that I can record the changes in those
				// parameters as the user resizes the window.

				buttonBarGroupBoxWidth = this.buttonBarGroupBox.Width;
				formHeight =  this.Height;
				SLheight = this.SLgroupBox.Height;

				loadMainMenu(null,null);

				int firstArg = this.richTextBox.TextLength;
				string thefilename = this.mware.getfilename();

				if (thefilename == "") thefilename = "not set.";

				this.SLtextBox.Text = this.SLtextBox.Text
					+ "Number of characters " + firstArg
					+ ". File name is " + thefilename;
				
				this.Cursor = Cursors.Default;
				startDialog.Hide();
				ad = new AboutDialog(this);
				// Setting WindowState raises Resize, so formChanged runs with the layout already
				// built.
				if (WindowMaximized) this.WindowState = FormWindowState.Maximized;
			}
			else fatalError("Middleware");
		}

		public void register (object sender, EventArgs e)
		{
			DecisionDialog decide = new DecisionDialog ("Do you want to send payment at this time");
			decide.selectFormOperation(formOperation.YES_NO);
			decide.ShowDialog();
			if (decide.DialogResult == DialogResult.Yes) 
			{
				// The machine identifier is sent before the payment page and mail form open.
				mware.sendGUID();
				this.ad.payLinkLabel_LinkClicked(null, null);
				Dialog payDialog = new Dialog("Please use PayPal to pay for the software then email the Email Address used for PayPal. You will be notified when the product is registered.");
				payDialog.ShowDialog();
				String emailString = String.Format ("mailto:{0}?{1}&{2}", "payments@vendor.example", "subject=register XAML Editor", "body=You must send the following information. Email Address used for PayPal:"
					+ "                                " + "Your Name:"
					+ "                                "
					+ " Date paid:");
   
				Help.ShowHelp (this, emailString);
			}
			
		}


		/// <summary>
		/// The comboBoxEventHandlers section

		// This event handler is for changing the text color

		/// </summary>

		private void comboBoxTextColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int itemIndex = this.myColors.getColorsValue((string) this.comboBoxTextColor.SelectedItem);
			this.richTextBox.ForeColor = Color.FromArgb(itemIndex);
			this.SLtextBox.Text = "Changed text color to " + (string) this.comboBoxTextColor.SelectedItem;
		}

		private void comboBoxTextColor_Click(object sender, System.EventArgs e)
		{
			this.comboBoxTextColor.DroppedDown = true;
		}
		
		private void comboBoxBackgroundColor_Click(object sender, System.EventArgs e)
		{
			this.comboBoxBackgroundColor.DroppedDown = true;
		}
		
		private void comboBoxFonts_Click(object sender, System.EventArgs e)
		{
			this.comboBoxFonts.DroppedDown = true;
		}
		
		private void comboBoxFontSize_Click(object sender, System.EventArgs e)
		{
			this.comboBoxFontSize.DroppedDown = true;
		}

		private void splitterWidthComboBox_Click(object sender, System.EventArgs e)
		{
			this.splitterWidthComboBox.DroppedDown = true;
		}

		private void colorsComboBox_Click(object sender, System.EventArgs e)
		{
			this.colorsComboBox.DroppedDown = true;
		}

		// This event handler is for changing the background color

		private void comboBoxBackgroundColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
			int itemIndex = this.myColors.getColorsValue((string) this.comboBoxBackgroundColor.SelectedItem);
		
			this.richTextBox.BackColor = System.Drawing.Color.FromArgb(itemIndex);
			this.SLtextBox.Text = "Changed Background color to " + (string) this.comboBoxBackgroundColor.SelectedItem;
		
		
		}

		// This method is for resetting the names of the Fonts in the array list.

		private void setFonts()
		{
			// Fonts always holds SansSerif, Serif and Monospace in this order. comboBoxFonts'
			// indexes map onto it.
			this.Fonts.RemoveRange(0, this.Fonts.Count);
			this.Fonts.Add(SansSerif);
			this.Fonts.Add(Serif);
			this.Fonts.Add(Monospace);

			fontNames = new string[this.Fonts.Count];

			for (int i = 0; i < this.Fonts.Count; i++) fontNames[i] = ((Font) Fonts[i]).Name;
		}

		// This is for only accepting digits from 0 to 9 and a "."

		private void comboBoxFontSize_TextChanged(object sender, System.EventArgs e)
		{
			string boxtext = this.comboBoxFontSize.Text;

			// Applies a typed size only when the text is all digits with at most one ".", and
			// contains a non-zero digit. "12.5" is applied; "0.0", "" and "1a" are ignored.
			if (boxtext != "")
			{
				bool isdigit = true;
				bool isNot_or_0_00 = false;
				int decimalCount = 0;

				for (int index = 0; index < boxtext.Length; index++)
				{
					char character = boxtext[index];

					if (Char.IsDigit(character))
					{
						if (character != '0') isNot_or_0_00 = true;
						continue;
					}
					else
					{
						if (character == '.') decimalCount++;
						if ( character != '.' || decimalCount > 1)
						{
							isdigit = false;
							break;
						}
					}

				}

				if (isdigit == true)
				{
					if (isNot_or_0_00 == true) 
					{
						this.FontSize = Convert.ToSingle (this.comboBoxFontSize.Text);
						this.setFontSize (FontSize);
					}
				}
			}
		}

		private void setFontSize (float FontSize)
		{
			System.Drawing.Font fonts = this.richTextBox.Font;

			string fonts_name = fonts.FontFamily.Name;

			// Make new font objects

			SansSerif = new Font(FontFamily.GenericSansSerif, FontSize);
			Serif= new Font(FontFamily.GenericSerif, FontSize);
			Monospace= new Font(FontFamily.GenericMonospace, FontSize);

			// Reset the string array of fonts

			setFonts();

			int fontIndex = 0;

			// Keeps the current family after rebuilding the three fonts at the new size. An
			// unmatched name falls back to the sans-serif font at index 0.
			for (int i = 0; i < Fonts.Count; i++) if (fonts_name == ((Font) Fonts[i]).Name) {fontIndex = i; break;}

			this.richTextBox.Font = (Font) this.Fonts[fontIndex];
			
		}
		
		// This event handler is for changing the Font Size

		private void comboBoxFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.FontSize = Convert.ToSingle(this.comboBoxFontSize.SelectedItem);

			setFontSize(FontSize);

		}

		// This event handler is for enabling word wrap

		private void checkBoxWordWrap_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxWordWrap.Checked) this.richTextBox.WordWrap = true;
			else this.richTextBox.WordWrap = false;
		}
		
		// This event handler is for changing the Font

		private void comboBoxFonts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int itemIndex = this.comboBoxFonts.SelectedIndex;

			this.richTextBox.Font = (Font) this.Fonts[itemIndex];

		}

		// methods etc

		/// <summary>
		/// Display a fatal error and stop the program from Building the menus.
		//  so the user will be prevented from further actions. This is for cases where 
		//  the default middleware files were not loaded.
		/// </summary>
		/// <param name="item"></param>
		public void fatalError (string item)
		{
			Dialog dl = new Dialog ("Program failed to load the " + item + " file correctly. Check it for errors. Program will be terminated.");
			dl.ShowDialog();
			Environment.Exit(0);
		}

		/// <summary>
		/// Build and remove menu buttons if the user changes the number of buttons to make.
		/// </summary>
		/// <param name="numButtons"></param>
		private void buttonMaker(int numButtons)
		{
			// A positive count adds that many hidden buttons below the last one. A negative count
			// removes that many from the end, with their tooltips. Undo/Redo are then moved to the
			// new bottom and the form grows or shrinks by the same amount. For example, going from
			// 16 to 18 buttons moves Undo down by 2 × 23 = 46 pixels.
			int previousHeight = this.UndoButton.Top;


			if (numButtons > 0)
			{

				for (int i = 0; i < numButtons; i++)
				{
					// Make the buttons.
				
					Button topButton = new Button();

					topButton.Location = new Point (buttonLocationX, buttonLocationY);
					topButton.Size = new Size (buttonWidth, buttonHeight);
					topButton.TabIndex = buttonTabIndex++; // Using a counter allows restarting the tab index if we remake the buttons.
					// Buttons start hidden, and the middleware's menu loaders make the ones in use
					// visible.
					topButton.Visible = false; // We cannot see the button yet because the makeMenu methods need to set the Visible property.
				
					this.buttonBarGroupBox.Controls.Add (topButton);

					Buttons.Add (topButton);
				
					buttonLocationY += buttonHeight;

					// Make a tooltip for the buttons.

					toolTip = new System.Windows.Forms.ToolTip();
					ToolTips.Add (toolTip); // this is for the buttons only
				
				}
			}

			else if (numButtons < 0)
			{
				int start = Buttons.Count - 1;
				// fin is the first index to remove. With 20 buttons and numButtons −3, indexes 19,
				// 18 and 17 go.
				int fin = Buttons.Count + numButtons;

				for (int i = start; i >= fin; i--)
				{
					Button remb = (Button)Buttons [i];
					Buttons.RemoveAt(i);
					remb.Dispose();
					ToolTip remt = (ToolTip)ToolTips [i];
					ToolTips.RemoveAt(i);
					remt.Dispose();
					this.buttonTabIndex --;

					buttonLocationY -= buttonHeight;
				}
			}

			// This is to preserve formatting for the Undo and Redo buttons.

			this.UndoButton.Top = buttonLocationY;
			int change = this.UndoButton.Top - previousHeight;
			this.RedoButton.Top = this.UndoButton.Top;

			this.Height += change;
		}

		/// <summary>
		/// This is for refreshing the Data Grid each time the window is refreshed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void EnableDataGridRefresh (object sender, EventArgs e)
		{
		}

		/// <summary>
		/// This is for passing the Buttons array to another object wihout creating a new instance of the object.
		/// </summary>
		/// <returns></returns>
		public ArrayList getButtons()
		{
			return this.Buttons;
		}

		/// <summary>
		/// This is for passing the Colors to other objects.
		/// </summary>
		/// <returns></returns>
		public Object[] getAllColorNames()
		{
			return this.myColors.getAllColorNames();
		}
		
		/// <summary>
		/// This is for passing the tool tips to another object wihout creating a new instance of the object.
		/// </summary>
		/// <returns></returns>
		public ArrayList getToolTips()
		{
			return this.ToolTips;
		}

		public DataGridCell getGridCurrentCell()
		{
			return this.dataGridAttributes.CurrentCell;
		}

		public void setGridCurrentRowIndex (int rowNum)
		{
			this.dataGridAttributes.CurrentRowIndex = rowNum;
		}

		public DataGridMultiStyleColumn getMultiStyleColumn()
		{
			return this.multiStyleColumn;
		}

		/// <summary>
		/// This method calls the middleware to get the main menu element names and display them on the menu buttons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void loadMainMenu (Object sender, System.EventArgs e)
		{
			int maxWidth = 0;
			this.Cursor = Cursors.WaitCursor;

			if (sender == null) maxWidth = mware.loadMainMenu();
			else 
			{
				senderName = ((System.Windows.Forms.Button) sender).Text;
				maxWidth = mware.loadMainMenu(sender, e);
			}

			this.buttonBarGroupBox.Text = "Main Menu";
			resizeMenu (maxWidth);
			this.Cursor = Cursors.Default;
			lastMenu = "MainMenu";
		}

		public void resizeMenu (int longestMenuText)
		{
			if (!menuBarLocked) 
			{
				// Converts a text length in characters into a splitter position of about 8 pixels
				// per character plus 10, with a floor of 136. For example, 20 characters give 170,
				// and 10 characters give 90, raised to 136.
				int sm = longestMenuText * 8 + 10;
				this.splitter1.Focus();
				if (sm < 136)
					splitter1.SplitPosition = 136;
				else
					splitter1.SplitPosition = sm;
				this.splitter1.Refresh();
				Button firstButton = (Button) Buttons [0];
				buttonWidth = firstButton.Width;
				buttonLocationX = firstButton.Location.X;
				comboBoxComplexProperties.Width = buttonWidth - 15;
			}
		}

		/// <summary>
		/// This method selects the sub menu to load based on the user's selection.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void loadSubMenu(Object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.topButton = (Button) Buttons [0];
			this.formChanged(null,null);
			// The periodic refresh runs only on terminal menus, and loadTerminalMenu starts it
			// again.
			this.refreshTimer.Stop(); // Stop the data grid refresh feature on the sub menu.

			senderName = ((System.Windows.Forms.Button) sender).Text;
			int maxWidth = mware.loadSubMenu(sender, e);

			// Coming from the main menu or another submenu, only the bar is resized. Coming from a
			// terminal menu via "Up", the attribute and preference panels are also hidden and
			// Undo/Redo are shown again.
			if (lastMenu == "MainMenu" || lastMenu == "subMenu") 
				{resizeMenu (maxWidth); this.subMenuName = this.senderName;}

			else if (senderName == "Up") 
			{
				multiStyleColumn.Abort();
				resizeMenu (maxWidth);
				prefGroupBox.Visible = false;
				attributeGroupBox.Visible = false;
				insertButton.Visible = false;
				this.dataGridAttributes.Visible = false;
				this.comboBoxComplexProperties.Items.Clear();
				this.UndoButton.Visible = true;
				this.RedoButton.Visible = true;
			}

			subMenuName = mware.getMenuName();
			this.buttonBarGroupBox.Text = subMenuName + " Menu";
			this.Cursor = Cursors.Default;
			this.Refresh();
			lastMenu = "subMenu";
		}

		// This method searches the array list for the first valid element name and picks it out
		// of the richTextBox text. Then the method calls another method to see if the 
		// element is in the array list. If it is valid the process is repeated
		// but if not the process is aborted.

		/// <summary>
		/// This method searches for parent elements 
		/// </summary>
		
		private void findParentElements(ArrayList parentElements)
		{
			// Walks every tag from the start of the text up to the caret and builds the list of
			// open elements that enclose it. An opening tag of a known element is pushed. A
			// closing tag removes the latest matching entry. The caret selection is restored at
			// the end.
			string element = "";

			// We get the character position for  the cursor from the text area.

			int lastIndex = richTextBox.SelectionStart;

			int searchIndex = 0;
			int doWhileLoopControl = 0;
			int start = 0;
			int end = 0;
			int breakAt = 0;
			string chunk = "";
			bool found = false;
			bool isClosingTag = false;

			// Get the selected text from the parent element at the beginning of the 
			// text area and then add checking for a form of "</elementname>". If that form
			// is found delete from the list the first element name found in the parent 
			// elements array list that matches the element name in the closing tag.

			do
			{
				// Get the element name.
				// We don't include either the "<" or the " " so we can
				// be able to search the array list for the element search
				// name if it exists. Otherwise we abort.

				searchIndex = this.richTextBox.Text.IndexOf("<", searchIndex);

				// Abort if the richTextBox text does not have an <x> type of formatting.
				// or we cannot find another <x>.

				if (searchIndex == -1 || searchIndex > lastIndex)
					{
						break;
					}

					// Steps over spaces after "<" one character at a time, using Select so
					// SelectedText yields the single character.
					do
					{
						richTextBox.Select (++searchIndex, 1);
						chunk = richTextBox.SelectedText;

					}while (chunk == " ");

				if (chunk == "/")
				{
					isClosingTag = true;
					do
					{
						richTextBox.Select (++searchIndex, 1);
						chunk = richTextBox.SelectedText;

					}while (chunk == " ");
				}

				start = searchIndex;
				// The name ends at the earlier of the next space and the next ">". For "<Grid>"
				// the ">" comes first, so the name is "Grid". For "<Grid Width=...>" the space
				// comes first.
				end = richTextBox.Text.IndexOf(" ", searchIndex); // get next space character.

				if (end == -1) end = this.richTextBox.TextLength;

				// We want to omit other occurrencesof the very same element which are properties of the current element.
				// Check by getting the position of "Element>".
				// For the first occurrence (which we want) the space character will be found first.
				// We delete the end element tag from the text we want and we do not want
				// text that is not an XAML element.

				
				breakAt = richTextBox.Text.IndexOf(">", searchIndex);

				// Text with a "<" but no later ">" ends the search.
				if (breakAt == -1)
				{
					break;
				}
				else
				{
					if (end > breakAt) searchIndex = breakAt;
					else searchIndex = end;

					// A tag whose name ends past the caret lies after the insertion point and is
					// not counted.
					if (lastIndex < searchIndex)
					{
						break;
					}

					int len = searchIndex - start;
					richTextBox.Select(start, len);
					// Search the array List for the same text.
					element = richTextBox.SelectedText;

					if (!isClosingTag)
					{
						found = this.searchElements (element);

						// Adds the element to the list.

						if (found) parentElements.Add (element);
					}
					else if (isClosingTag)
					{
						// Searches from the end so a closing tag removes the innermost open
						// element with that name.
						for (int i = parentElements.Count - 1; i >= 0; i--)
							if (element == (string) parentElements[i])
							{
								parentElements.RemoveAt(i);
								break;
							}
						isClosingTag = false;
					}
				}

				// Update DoWhileLoopControl to prevent infinite loops.

				doWhileLoopControl = searchIndex;

			}while (doWhileLoopControl < lastIndex);

			// Check the list for any repetitions and remove them. 
			// We want only one instance from each element.

			if (parentElements.Count > 1)
			{
				// Removes later copies of each name so the list holds one entry per element name.
				for (int i = 0; i <= parentElements.Count - 1; i++)
				{
					element = (string) parentElements [i];
					
					for (int j = i+1; j <= parentElements.Count - 1; j++)
						if (element == (string) parentElements[j])
							parentElements.RemoveAt(j);
				}
			}

			richTextBox.Select (lastIndex, 0);
		}

		private bool checkForCodeBlockItem (string element)
		{
			// The code block marker matches either the inserted CDATA text or the "def:Code"
			// element name.
			if ("<![CDATA[\n\n]]>\n" == element || CodeBlock == element) return true;
			else return false;
		}

		/// <summary>
		/// This method checks the ArrayList containing the XAML elements for the candidate element name
		/// that is passed to it. If the candidate element name exists it sets the bool value to true.
		/// It also checks for a special case which is a code element type not in the array list.
		/// If the element is not in the array list nor the special case it will do a "Show()"
		/// repot in the status line that tells the user the element was not found.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		private bool searchElements (string element)
		{
			bool found = false;
			bool isCodeBlockItem = false;

			string elementToCheck = "";

			for (int i = 0; i < ElementNames.Count; i ++)
			{
				elementToCheck = (string) ElementNames [i];

				if (elementToCheck == element)
				{
					found = true;
					break;
				}
			}

			if (!found)
			{
				// Unknown names are reported only while Build Assist is on. Code block entries are
				// never reported, but they still count as not found.
				if (BAcheckBox.Checked)
				{
					isCodeBlockItem = checkForCodeBlockItem(element);

					if (!isCodeBlockItem)
					{
						string theError = "Element " + element + " was not found to be a legitimate element. Please check the spelling. Properties of this element will not be displayed. To turn this message off uncheck the Build Assist check box.";
						this.SLtextBox.Text = theError;
						this.showError (theError);
					}
				}
			}

			return found;

		}

		/// <summary>
		/// This method calls the middleware to get the element names for the terminal menu and displays the menu items on the buttons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void loadTerminalMenu(Object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			// This turns on the refresh feature of the data grid.

			multiStyleColumn.EnableRefresh(true);

			refreshTimer.Start();

			// REGION: build an arraylist of current elements ome depth.

			elementName = ((System.Windows.Forms.Button) sender).Text;

			ArrayList parentElements = new ArrayList();

			// Only run this if there are characters in the RichTextBox.

			if (elementName != "Preferences" && richTextBox.TextLength > 0) findParentElements(parentElements);

			// END REGION

			bool drawAttributes = false;

			drawAttributes = mware.loadTerminalMenu(sender, parentElements);

			if (this.elementName == "Preferences")
			{
				this.resizeMenu (30);
				prefGroupBox.Visible = true; 
				this.buttonBarGroupBox.Text = elementName + " Menu";
				this.UndoButton.Visible = false;
				this.RedoButton.Visible = false;
			}

			else if (drawAttributes)
			{
				// The second button holds the element name on element menus, and its text length
				// sizes the bar.
				Button sizer = (Button) this.Buttons [1];
				resizeMenu (sizer.Text.Length);
				this.topButton = (Button) Buttons [1];
				this.formChanged(null,null);	// reset the form height and widths, etc
				this.ShowAttribCheckBox.Checked = true;
				this.comboBoxComplexProperties.Visible = false;
				this.attributeGroupBox.Visible = true;
				this.buttonBarGroupBox.Text = elementName + " Element Menu";
				this.insertButton.Visible = true;

				DataSet MyDataSet = mware.getGridAttributesDataSet();
				// The rows are the element's attributes: the grid offers no new one.
				MyDataSet.Tables["myTable"].DefaultView.AllowNew = false;
				dataGridAttributes.DataSource = MyDataSet.Tables["myTable"].DefaultView;
				// Attaches the columns to the grid again now that it has rows, so the value
				// column builds its editors.
				multiStyleColumn.DataGridTableStyle.DataGrid = null;
				multiStyleColumn.DataGridTableStyle.DataGrid = dataGridAttributes;
				this.dataGridAttributes.Visible = true;
				this.dataGridAttributes.Refresh();

			}

			else setStatusLine ("Element does not have any attributes.");

			this.Cursor = Cursors.Default;
			this.Refresh();
			// The parent list is emptied after the middleware has used it.
			parentElements.RemoveRange(0, parentElements.Count);
			this.lastMenu = "TerminalMenu";

		} // end of method loadTerminalMenu

		public void setComboBoxComplexPropertiesValues (string[] names, int longestName)
		{
			this.longestAttributeName = longestName;
			this.comboBoxComplexProperties.Items.AddRange(names);
		}

		// Send a file name and text to the middleware programs for appropriate action.

		public void SaveFile(object sender, System.EventArgs e)
		{
			bool success = false;

			// The same handler serves the menu items and both buttons. The target is chosen by
			// button text or name.
			if (((System.Windows.Forms.Button) sender).Text == "Save File" || ((System.Windows.Forms.Button) sender).Name == "SaveButton")
			{
				success = mware.SaveFile (rtfWithoutLastPar(this.richTextBox), this.richTextBox.Text);
			}

			else if (((System.Windows.Forms.Button) sender).Name == "SaveAsButton" || ((System.Windows.Forms.Button) sender).Text == "Save File As ...")
			{
			  success = mware.SaveFileAs (rtfWithoutLastPar(this.richTextBox), this.richTextBox.Text);
			}

			if (success)
			{
				this.SLtextBox.Text = "File " + mware.getfilename() + " was saved";
				this.editsAreSaved = true;
			}
			else
			{
				this.SLtextBox.Text = "File " + mware.getfilename() + " was NOT saved";
				this.editsAreSaved = false;
			}

		}

		// Save the current preferences in a file called preferences.bin on the app local path.

		public void SavePreferences (object sender, System.EventArgs e)
		{
			
			string preferences = "";
			// One "key=value" line per setting. Colors are written as 8-digit hex ARGB so
			// LoadPreferences can parse them with base 16, and Color.Red is written as ffff0000.
			preferences = preferences + "splitter1.BackColor.Name=" + splitter1.BackColor.ToArgb().ToString("x8") + "\n";
			preferences = preferences + "splitter1.Width=" + splitter1.Width + "\n";
			preferences = preferences + "richTextBox.Font.Name=" + this.richTextBox.Font.Name + "\n";
			preferences = preferences + "FontSize=" + FontSize + "\n";
			preferences = preferences + "richTextBox.BackColor=" + this.richTextBox.BackColor.ToArgb().ToString("x8") + "\n";
			preferences = preferences + "richTextBox.ForeColor=" + this.richTextBox.ForeColor.ToArgb().ToString("x8") + "\n";
			preferences = preferences + "comboBoxElementColor.SelectedItem=" + this.comboBoxElementColor.Text + "\n";
			preferences = preferences + "comboBoxButtonCount.SelectedItem=" + this.comboBoxButtonCount.SelectedItem + "\n";
			preferences = preferences + "checkBoxWordWrap.Checked=" + this.checkBoxWordWrap.Checked + "\n";
			preferences = preferences + "checkBoxWindowMaximized.Checked=" + this.checkBoxWindowMaximized.Checked + "\n";
			preferences = preferences + "checkBoxColorElementText.Checked=" + this.checkBoxColorElementText.Checked + "\n";

			System.IO.StreamWriter stream;
			
			stream = new System.IO.StreamWriter(path + "preferences.bin");

			stream.Write(preferences);

			stream.Flush();

			stream.Close();

			this.SLtextBox.Text = "Preferences were saved.";
		}

		public void LoadPreferences (object sender, System.EventArgs e)
		{

			string senderTag = "";
			try{senderTag = (string) sender;} catch{}
			string line = ""; string key = ""; string value = ""; 
			int middle = 0;	int lineLength = 0;

			try
			{
				System.IO.StreamReader stream = new System.IO.StreamReader(path + "preferences.bin");

				do
				{   
					line = stream.ReadLine();
					if (line != null)
					{
						// Each line is split at its first "=". Values may contain "=" but keys may
						// not. A line without "=" makes Substring throw, and the catch below ends
						// loading there.
						middle = line.IndexOf("=");
						key = line.Substring(0, middle);
						lineLength = line.Length - middle - 1;
						value = line.Substring(middle + 1, lineLength);

						// With no sender tag, every known key is applied. The tag "numButtons"
						// applies only the button count. An unknown key is ignored.
						if ("" == senderTag || senderTag == null)
						{
							int colorInt = 0;

							switch (key)
							{
								case "splitter1.BackColor.Name" : 
									colorInt = Convert.ToInt32(value,16);
									splitter1.BackColor = Color.FromArgb(colorInt);
									this.colorsComboBox.Text = this.myColors.getColorsName(colorInt);
									break;

								case "splitter1.Width" :  
									splitter1.Width = Convert.ToInt32 (value);
									this.splitterWidthComboBox.Text = value;
									break;

								case "richTextBox.Font.Name" : 
									
									// An unknown font name falls back to the sans-serif font at
									// index 0.
									int fontIndex = 0;
									for (int i = 0; i < this.Fonts.Count; i++)
									if (value == ((Font) this.Fonts[i]).Name)
									{
										fontIndex = i; break;
									}

									this.richTextBox.Font = (Font) this.Fonts[fontIndex];
									this.comboBoxFonts.SelectedIndex = fontIndex;
									
									break;

								case "FontSize" :  
									FontSize = Convert.ToSingle (value);
									setFontSize(FontSize);
									this.comboBoxFontSize.Text = value;
									break;

								case "richTextBox.BackColor" :
									colorInt = Convert.ToInt32(value,16);
									this.richTextBox.BackColor = Color.FromArgb(colorInt);
									this.comboBoxBackgroundColor.Text = this.myColors.getColorsName(colorInt);
									break;

								case "richTextBox.ForeColor" :
									colorInt = Convert.ToInt32(value,16);
									this.richTextBox.ForeColor = Color.FromArgb(colorInt);
									this.comboBoxTextColor.Text = this.myColors.getColorsName(colorInt);
									break;

								case "comboBoxElementColor.SelectedItem" :
									this.ElementColor = Color.FromArgb(this.myColors.getColorsValue(value));
									this.comboBoxElementColor.Text = value;
									break;

								case "checkBoxWordWrap.Checked" :
									this.checkBoxWordWrap.Checked = Convert.ToBoolean(value);
									break;
								
								case "checkBoxWindowMaximized.Checked" :
									this.checkBoxWindowMaximized.Checked = Convert.ToBoolean(value);
									break;
								
								case "checkBoxColorElementText.Checked" :
									this.checkBoxColorElementText.Checked = Convert.ToBoolean(value);
									break;
							}
						
						} // end of if

						else if ("numButtons" == senderTag && key == "comboBoxButtonCount.SelectedItem")
						{
							this.comboBoxButtonCount.SelectedItem = value;
							this.numButtons = Convert.ToInt32 (value);
						}
					}
				}while (line != null);

				stream.Close();
			}

			catch (Exception) {}
		}

		public void printPreview (object sender, System.EventArgs e)
		{
			if (!this.printDocReady) this.setupPrintDocument();

			if (this.printDocReady)
			{
				this.printPreviewDialog1.Document = this.printDocument1;
				this.printPreviewDialog1.ShowDialog();
			}
		}

		private void setupPrintDocument ()
		{
			string filestring = this.mware.getfilename();

			if (filestring != "")
			{
				this.printDocument1.DocumentName = Path.GetFileName(filestring);
				// The handler is removed before it is added so repeated setups leave a single
				// subscription.
				this.printDocument1.PrintPage -= new PrintPageEventHandler (this.setupFileToPrint);
				this.printDocument1.PrintPage += new PrintPageEventHandler (this.setupFileToPrint);
				this.printDocReady = true;
			}
		}

		public void printFile (object sender, System.EventArgs e)
		{

			DialogResult result;

			string filestring = this.mware.getfilename();
			// Get rid of possible Dialog error if user uses print dialog before saving.
			// after the user saves the file make the call again.

				if (!this.editsAreSaved)
				{
					if (filestring == "")
						{
							Dialog dg = new Dialog ("You must save the file first.");
							dg.ShowDialog();
						}
					this.SaveFile (this.SaveButton, null);
					filestring = this.mware.getfilename();
				}

			if (filestring != "")
			{
				if (!this.printDocReady) this.setupPrintDocument();

				result = this.printDialog1.ShowDialog(this);

				if (result == DialogResult.OK) 
				{
					// Mono's print dialog and preview leave their own controllers on the document
					// that they share with this print: it prints through a plain one.
					printDocument1.PrintController = new StandardPrintController();
					printDocument1.Print();
					// Clearing printDocReady makes the next print or preview reread the file name.
					this.printDocReady = false;
				}
			}
		}

		private void setupFileToPrint(object sender,
			System.Drawing.Printing.PrintPageEventArgs ev)
		{

			float linesPerPage = 0;
			float yPos = 0; 
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			String line=null;

			// Sets up an image to draw a string

			System.Drawing.Font printFont = new Font("Arial", 10);

			// The input stream, kept open across the pages of one print job

			if (this.printStream == null) this.printStream = new System.IO.StreamReader(mware.getfilename());
			System.IO.StreamReader inputStream = this.printStream;

			// Calculate the number of lines per page.

			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

			// Print each line of the file.

			while (count < linesPerPage && ((line = inputStream.ReadLine()) != null)) 
			{
				yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
				ev.Graphics.DrawString (line, printFont, Brushes.Black, leftMargin, yPos, new StringFormat());
				count++;
			}

			// If more lines exist, print another page.

			if (line != null)
				ev.HasMorePages = true;
			else
			{
				ev.HasMorePages = false;
				inputStream.Close();
				this.printStream = null;
			}

		}
		public void OpenFile (object sender, System.EventArgs e)
		{
			this.buttonClicked = buttonTypes.OPEN;
			string filestring = sender.ToString();
			bool makeOpenFileDialog = true;
			if (filestring == "False") makeOpenFileDialog = false;

			filestring = mware.OpenFile (makeOpenFileDialog);
			
			if (filestring != "")
			{
				string filename = this.mware.getfilename();
				endingPosition = filestring.Length;

				try
				{
					if (Path.GetExtension (filename) == ".rtf")
					{
						this.richTextBox.Rtf = filestring;
						this.paintText = false;
					}
					else 
					{
						this.richTextBox.Text = filestring;
						this.paintText = true;
					}

					currentPosition = 0;
					this.editsAreSaved = true;
					this.printDocReady = false;
				}
				catch (System.Exception ex) {this.SLtextBox.Text = "File not opened due to error: " + ex.ToString();}
			}

			this.buttonClicked = buttonTypes.NONE;
		}

		public DialogResult makeDecision (string prompt, formOperation op)
		{
			DecisionDialog DL = new DecisionDialog(prompt);
			DL.StartPosition = XAMLEditorGUI.dialogStartPosition;
			DL.Location = XAMLEditorGUI.windowLocation;
			DL.selectFormOperation(op);
			DL.ShowDialog();
			return DL.DialogResult;
		}
		
		public void NewFile (object sender, System.EventArgs e)
		{
			this.printDocReady = false;
			this.editsAreSaved = false;
			this.mware.setfilename("");
			this.richTextBox.Text = "";
			this.buttonClicked = buttonTypes.NEW;
		}

		public void setStatusLine (string text)
		{
			this.SLtextBox.Text = text;
		}

		// These methods pick up the clicking on the data grid cells.

		private void TextBoxStyle_Enter (object sender, System.EventArgs e)
		{
			String textboxText = ((System.Windows.Forms.TextBox) sender).Text;

			this.SLtextBox.Text = mware.getAttributeComment(textboxText);

			this.SLtextBox.Refresh();
		}

		private void dataGridRefresh (object sender, System.EventArgs e)
		{
			this.dataGridAttributes.Refresh();
		}

		public void dataGridAttributesCellChanged (object sender, System.EventArgs e)
		{
			bool sendToStatusLine = false;

			string resultString = "", dataType  = "";

			DataGridCell thiscell;

			// Callers may pass a DataGridCell as sender. Any other sender falls back to the grid's
			// current cell.
			try{thiscell = (DataGridCell) sender;}
			catch(System.InvalidCastException){thiscell = this.dataGridAttributes.CurrentCell;}
			int rowNum = thiscell.RowNumber;
			DataView dataView = (DataView) dataGridAttributes.DataSource;
			DataRow dataRow = dataView.Table.Rows [rowNum];
			int columnNum = thiscell.ColumnNumber;
			// Columns 0–3 of the table are Selection, name, Value and data type.
			dataType = (string) dataView.Table.Rows[rowNum].ItemArray[3];

			if (columnNum == 0)
			{
				// 'Select' column

				if ((bool) dataView.Table.Rows[rowNum].ItemArray[0])
				{
					// This is a set-up to get rid of bleed-through of data from the last edit made
					// to some user input data. A sample to try is: click the "Show Attributes"
					// check box. Then under attribute select "Maximum" by clicking the Select check
					// box. Then enter something under value like -200. Then manually enter
					// something under maximum. Then, off of the data grid uncheck the "Maximum"
					// check box. When you return to the data grid select "Maximum" by checking
					// the select box. You see this attribute is not selected anymore but the
					// data you entered remains. This stops the bleel-through from happening.

					dataView.Table.Rows [rowNum].ItemArray[0] = false;
					this.multiStyleColumn.AbortRowData (rowNum);
				}
				else dataView.Table.Rows [rowNum].ItemArray[0] = true;
			}

			else
			{
				object[] dataTypeExplains = null;
				object[] dataTypeNames = null;
				int index = 0;

				// Combo-box values count as valid when a selection exists, and their description
				// is looked up by the chosen entry's position. Other types are checked by the
				// middleware.
				if ( multiStyleColumn.checkType ("ComboBoxType", dataType))
				{
					resultString = multiStyleColumn.getSelection (rowNum);
					if (resultString != null) sendToStatusLine = true;
					dataTypeExplains = mware.getDataTypeDescriptions (dataType, 1);
					dataTypeNames = mware.getDataTypes(dataType);
					for (int i = 0; i < dataTypeNames.Length; i++)							
						if ((string) dataTypeNames[i] == resultString)
						{
							index = i; break;
						}
				}
				else if ( multiStyleColumn.checkType ("TextBoxType", dataType)) resultString = multiStyleColumn.getText (rowNum);
				else resultString = (string) dataView.Table.Rows[rowNum].ItemArray[2];

				// Check to see whether input from a combo box or text box type was empty string.

				if (resultString != "")
				{
					// Check to see whether the string was sent to the status line or not before
					// refetching it.

					if (!sendToStatusLine) sendToStatusLine = mware.validateInput (rowNum, resultString);

					if (sendToStatusLine)
					{
						// A row is selected only when its value is non-empty and valid, and it is
						// deselected otherwise.
						dataRow [0] = true;

						if (dataTypeExplains != null)
						{
							string commentString = (string) dataTypeExplains [index];
							this.SLtextBox.Text = commentString;
						}
						else
							this.SLtextBox.Text = "Data is validated the correct type.";
					}

					else
					{
						dataRow [0] = false;
						dataType = mware.getAttributeType (rowNum);
						this.SLtextBox.Text = "Incorrect data type. Enter " + dataType + " type of data.";
					}
				}

				else
				{
					dataRow [0] = false;
					dataType = mware.getAttributeType (rowNum);
					this.SLtextBox.Text = "Nothing to validate. Enter " + dataType + " type of data.";
				}

				this.SLtextBox.Refresh();

			} // end of else

		} // end of event handler

		// Change Text Area Height methods.

		private void changeTAheight(object sender, System.EventArgs e)
		{

			// If button (+) grow the height. If button (-) shrink the height.
			
			this.senderName = ((System.Windows.Forms.Button) sender).Text;

			// height adjustment due to Split position control change.

			// add to the height

			if (this.senderName == "taller") this.richTextBox.Height += 1;

			// subtract from the height

			else if(this.senderName == "shorter") this.richTextBox.Height -= 1;

		}

		private void changeTAheight(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// If key pressed and equal to control keypad value + then grow the height.
			// If key pressed and equal to control keypad value - then shrink the height.

			// add to the height

			if (e.KeyCode == Keys.Add) this.richTextBox.Height += 1;

			// subtract from the height

			else if(e.KeyCode == Keys.Subtract) this.richTextBox.Height -= 1;

		}

		// Redo and Undo methods

		private void redo(object sender, System.EventArgs e)
		{
			int i = mware.getRedoStackCount();

			if (i > 0)
			{

				// The current text is pushed onto the undo stack before the redo is applied, so
				// the redo itself can be undone.
				this.mware.pushText (rtfWithoutLastPar(this.richTextBox));

				this.buttonClicked = buttonTypes.REDO;

				this.richTextBox.Rtf = mware.popRedo();
				this.SLtextBox.Text = "redo successful.";

				if (mware.getRedoStackCount() < 1) this.RedoButton.Enabled = false;
			}
			else
			{
				this.RedoButton.Enabled = false;
				this.SLtextBox.Text = "Cannot redo.";
				return;
			}

			this.buttonClicked = buttonTypes.NONE;
		}

		private void undo(object sender, System.EventArgs e)
		{
			// This is here so when the user just presses a key to fix something we can undo the
			// key pressed. The undo button is the only element that calls undo(). All other
			// user activity calls pushtext() in the TextChanged() event before it calls undo().
			if (this.buttonClicked == buttonTypes.KEY) mware.popText();

			int i = this.mware.getTextStackCount();

			if (i > 0)
			{
				// The current text goes onto the redo stack before the undo stack is popped. A
				// later redo then restores exactly this state.
				this.mware.pushRedo (rtfWithoutLastPar(this.richTextBox));
				this.RedoButton.Enabled = true;
				// UNDO marks the next TextChanged as programmatic, so richTextBoxChanged does not
				// push it as a new edit.
				this.buttonClicked = buttonTypes.UNDO;

				this.richTextBox.Rtf = mware.popText();
				this.SLtextBox.Text = "undo successful.";

				if (mware.getTextStackCount() < 1) this.UndoButton.Enabled = false;
				// The next typing is pushed again, as after a redo.
				this.buttonClicked = buttonTypes.NONE;
			}
			else
			{
				this.UndoButton.Enabled = false;
				this.SLtextBox.Text = "Cannot undo.";
				return;
			}
		}

		// Change list of elements methods

		public void addElementXML (object sender, System.EventArgs e)
		{
			DialogResult result = ef.ShowDialog();

			if (result == DialogResult.OK)
			{
                delf.updateListNames(ElementNames);
				bool success = mware.setElementStructure(operationType.READ);
				if (!success) this.fatalError ("elements");
			}
		}
		public bool fileOps (string searchForItem, operationType operation, string fileToSearch, string elementTag, string category)
		{
			return mware.fileOps (searchForItem, operation, fileToSearch, elementTag, category);
		}

		// Change Menu Structure and add to categories file.

		public void addCategoryXML (object sender, System.EventArgs e)
		{
			DialogResult result = acf.ShowDialog();
			if (result == DialogResult.OK) this.dmcf.updateListNames(CategoryNames);
		}

		public void addCategoryXML (ArrayList Strings)
		{
			mware.addCategoryXML(Strings);
		}

		public void deleteCategoryXML (object sender, System.EventArgs e)
		{
			dmcf.changeFormType(formType.CATEGORY);
			dmcf.selectFormOperation (formOperation.DELETE, null);
			DialogResult result = dmcf.ShowDialog();
			acf.updateCategories (mware.getCategoryNames());
		}

		// This method is for passing the loaded elements.txt element
		// names for use in the form to change the elements.txt file.

		public ArrayList getXAMLElementNames ()
		{
				return mware.getXAMLElementNames();
		}

		/// <summary>
		/// This method is for getting the data type descriptions for the chosen
		/// data type name passed in the "type" argument. 
		/// If the "index" number is 0 then the parent data type description from the category
		/// data types is returned. If the "index" number is 1 the chosen value
		/// type name will return the description from the value data types.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		public Object[] getDataTypeDescriptions (string type, int index)
		{
			return mware.getDataTypeDescriptions (type, index);
		}

		public Object[] getDataTypes (string type)
		{
			return mware.getDataTypes (type);
		}

		public string getDataTypeColumnName ()
		{
			return mware.getDataTypeColumnName();
		}

		public string getNameColumnName ()
		{
			return mware.getNameColumnName();
		}

		// Method overloading avoids code duplication - just feed a variable to the same method.

		public void changeElementItemsXML (object sender, System.EventArgs e)
		{
			changeItems(XAMLEditor.Data.formType.ATTRIBPROP);
		}

		public void changeCategoryItemsXML (object sender, System.EventArgs e)
		{
			changeItems(XAMLEditor.Data.formType.CATEGORY);
		}

		private void changeItems (XAMLEditor.Data.formType type)
		{
			DeleteForm df = null;
			ArrayList listNames = null;
			string prompt = "";
			string itemType = "";

			int longestNameLength = mware.getLongestNameLength(type);

			if (type == formType.CATEGORY)
			{
				df = this.dmcf;
				itemType = "category";
				listNames = CategoryNames;
			}
			else if (type == formType.ATTRIBPROP)
			{
				df = this.delf;
				itemType = "element";
				listNames = ElementNames;
			}
				
			char[] charray = new char [longestNameLength];

			DecisionDialog decideForm1 = new DecisionDialog();

			// Keep changing items until the user cancels the selection.

			while (true)
			{
				if (type == formType.CATEGORY) prompt = "Do you want to add or delete a menu item";
				else if (type == formType.ATTRIBPROP) prompt = "Do you want to add or delete an element attribute/property";

				decideForm1.setPrompt (prompt);
				decideForm1.selectFormOperation(formOperation.ADD_DELETE);

				// This is where we choose which category or element to change
				// and then add or delete.

				df.updateListNames(listNames);

				// The dialog returns the chosen name by writing into charray. It is cleared to
				// spaces each round, so an empty (all-space) result means nothing was chosen, and
				// the dialog is shown again.
				for (int i = 0; i < charray.Length; i++) charray.SetValue(' ', i);
				if (type == formType.CATEGORY) df.changeFormType(formType.CATEGORY);
				else if (type == formType.ATTRIBPROP) df.changeFormType(formType.ATTRIBPROP);

				df.selectFormOperation (formOperation.SELECT, charray);
				string itemName = "";
				bool flag = false;
				DialogResult result;

				// This loop is to disable the OK button until the user
				// has selected something.

				do
				{
					result = df.ShowDialog();

					if (result == DialogResult.Cancel)
					{
						flag = true;
						break;
					}

					itemName = new string(charray).Trim();

				}while (itemName == "");

				if (flag) break;

				// END of loop

				// Get the user's choice and record it and the results to the Status Line.

				setStatusLine ("You chose the " + itemName + " " + itemType + ".");

				//Get all the submenu menu names. These will be returned as an
				// ArrayList object. Empty ArrayList if no submenus exist.

				ArrayList submenus = mware.getSubmenus(itemName);

				// Get the length of the longest submenu item name.

				string submenusAsString = "";

				int longestSubmenu = 0;
				int itemLength = 0;

				for (int i = 0; i < submenus.Count; i ++)
				{
					submenusAsString = submenusAsString + (string) submenus[i] + ",";
					itemLength = ((string) submenus[i]).Length;
					if (itemLength > longestSubmenu) longestSubmenu = itemLength;

				}

				char [] trimit = {','};
				submenusAsString = submenusAsString.TrimEnd (trimit);
			
				// This char array will containg the submenus for the form argument
				// "Select" list box that lists the menu items.

				char [] schar_array = new char [longestSubmenu];

				for (int i = 0; i < schar_array.Length; i++) schar_array.SetValue(' ', i);

				// Get the static menu item if needed.

				string item = "";

				if (type == formType.CATEGORY) item = mware.getCategoryOrElementItem(itemName, "category", "menuItems");

				// Ask the user whether to add or delete.

				decideForm1.ShowDialog();

				// This is where we add a static item.

				if (decideForm1.DialogResult == DialogResult.Yes)
				{
					formType category_element = formType.NULL;
				
					setStatusLine("You chose Add.");

					// Here we add the static item to be created.

					XAMLEditor.Middleware.Attribute ai = new XAMLEditor.Middleware.Attribute();

					if (type == formType.CATEGORY)
					{
						if (submenus.Count > 0)
						{
							decideForm1.setPrompt("Do you want to add to a submenu");
							decideForm1.selectFormOperation(formOperation.YES_NO);
							decideForm1.ShowDialog();
							if (decideForm1.DialogResult == DialogResult.Yes)
							{
								df.changeFormType(formType.MENUITEM);
								df.updateListNames(submenus);
								df.selectFormOperation(formOperation.SELECT, schar_array);

								string submenuName = "";
								flag = false;

								do
								{
									result = df.ShowDialog();

									if (result == DialogResult.Cancel)
									{
										flag = true;
										break;
									}

									submenuName = new string(schar_array).Trim();

								}while (submenuName == "");


								ai.setValue("Menu Item");

								if (flag)
								{
									// When the submenu choice is cancelled, the item goes to the
									// category's own menu items instead of a submenu.
									ai.setName(item); // This will only happen if the resulting menu is a submenu.
									category_element = formType.MENUITEM;
								}
								else
								{
									ai.setName(submenusAsString);
									itemName = submenuName;
									category_element = formType.SUBMENU;
								}
							}

							else if (decideForm1.DialogResult == DialogResult.No)
							{
								ai.setValue("Menu Item");
								category_element = formType.MENUITEM;
								ai.setName(item); // This will only happen if the resulting menu is a submenu.
							}
						}
						else
						{
							// A category without submenus takes the item itself.
							ai.setValue("Menu Item");
							category_element = formType.MENUITEM;
							ai.setName(item);
						}
					}	

					else if (type == formType.ATTRIBPROP)
					{
						decideForm1.setPrompt("Do you want to add an attribute or property");
						decideForm1.selectFormOperation(formOperation.ATT_PROP);
						decideForm1.ShowDialog();
						if (decideForm1.DialogResult == DialogResult.Yes)
						{
							ai.setValue("Attribute");
							category_element = formType.ATTRIBUTE;
						}
						else if (decideForm1.DialogResult == DialogResult.No)
						{
							ai.setValue("Property");
							category_element = formType.PROPERTY;
						}

						decideForm1.selectFormOperation(formOperation.ADD_DELETE);
					}

					if (this.acf.getItemAttributes(ai))
					{
						string addName = ai.getName();
						setStatusLine("You chose " + addName + " " + ai.getComment());
						// After the dialog has filled in name and comment, the value field is
						// reused to carry the target category or element name to addItem.
						ai.setValue(itemName);
						mware.addItem (ai, category_element);
					}
				} // end of adding items

				// This is where we delete a static item

				else if (decideForm1.DialogResult == DialogResult.No)
				{
					this.setStatusLine("You chose Delete.");

					if (type == formType.ATTRIBPROP)
					{
						decideForm1.setPrompt("Do you want to delete an attribute or property");
						decideForm1.selectFormOperation(formOperation.ATT_PROP);
						decideForm1.ShowDialog();
						if (decideForm1.DialogResult == DialogResult.Yes)
						{
							df.changeFormType(formType.ATTRIBUTE);
							item = mware.getElementAttributesProperties (itemName, formType.ATTRIBUTE);
						}
						else if (decideForm1.DialogResult == DialogResult.No)
						{
							df.changeFormType(formType.PROPERTY);
							item = mware.getElementAttributesProperties (itemName, formType.PROPERTY);
						}
					}

					else if (type == formType.CATEGORY)
					{
						df.changeFormType(formType.MENUITEM);

						if (submenus.Count > 0)
						{
							decideForm1.setPrompt("Do you want to delete a submenu item");
							decideForm1.selectFormOperation(formOperation.YES_NO);
							decideForm1.ShowDialog();
							if (decideForm1.DialogResult == DialogResult.Yes)
							{
								df.updateListNames(submenus);
								df.selectFormOperation(formOperation.SELECT, schar_array);

								string submenuName = "";
								flag = false;

								do
								{
									result = df.ShowDialog();

									if (result == DialogResult.Cancel)
									{
										flag = true;
										break;
									}
							
									submenuName = new string(schar_array).Trim();

								}while (submenuName == "");

								if (!flag) item = mware.getCategoryOrElementItem (submenuName, "menuItem", "menuItems");
							}
						}
					}

					ArrayList deleteitemsArray = parseStringIntoArray(item);
					df.updateListNames(deleteitemsArray);

					// The DELETE form receives the owning name through this array.
					char[] tobedeleted = itemName.ToCharArray();

					df.selectFormOperation (formOperation.DELETE, tobedeleted);
					DialogResult resultOfDelete = df.ShowDialog();

					if (deleteitemsArray.Count > 0) deleteitemsArray.Clear();
				} // end of deleting items
			}

			decideForm1.Dispose();
			decideForm1.Close();

		} // end of this method

		// Middleware methods

		public void updateElement (XAMLEditor.Middleware.Attribute a, XAMLEditor.Data.formType itemType, XAMLEditor.Data.operationType op)
		{
			mware.updateElement (a, itemType, op);
		}
		
		/// <summary>
		/// This method is for parsing the comma delimited strings returned from the middleware into a 
		/// string array.
		/// </summary>
		/// <param name="itemToParse"></param>
		/// <returns></returns>
		public ArrayList parseStringIntoArray (string itemToParse)
		{
			// Splits a comma-separated string into its parts, keeping empty parts. "a,b,,c" gives
			// "a", "b", "", "c", and "" gives one empty string.
			ArrayList returnString = new ArrayList();
			int start = 0, firstindex = 0, end = 0;

			// Get the elements.

			do
			{
				end = itemToParse.Length - start;
				firstindex = itemToParse.IndexOf (",", start, end);
				if (firstindex != -1) end = firstindex - start;
				returnString.Add(itemToParse.Substring(start, end));
				start = firstindex + 1;

			} while (firstindex != -1);

			return returnString;
		}

		public void deleteElementXML (object sender, System.EventArgs e)
		{
			// The form is shared with Change Element Items, which leaves it on attributes.
			delf.changeFormType(formType.ELEMENT);
			delf.selectFormOperation(formOperation.DELETE, null);
			DialogResult result = delf.ShowDialog();

			bool success = mware.setElementStructure(operationType.READ);
			if (!success) this.fatalError ("elements");

			// Update the Add Element open dialog form to keep the category names exclusing the deleted ones.

			ef.updateParents(ElementNames);
		}

		// Form sizing and closing event handlers

		// This method is to reset the width and length of the Controls if the user resizes the form window.

		private void formChanged(object sender, System.EventArgs e)
		{
			if (!this.dontScale)
			{
				float width = 1.0f;
				int theHeight = this.Height;
				// Height ratio against the last recorded form height, used to scale the grid.
				// Going from 500 to 600 pixels scales it by 1.2, and the new height is then
				// recorded.
				float height = (float) theHeight / (float) this.formHeight;
				formHeight = theHeight;

				this.prefGroupBox.Top = this.topButton.Bottom;
				this.prefGroupBox.Height = this.CBgroupBox.Top - this.topButton.Bottom;

				this.attributeGroupBox.Top = this.topButton.Bottom;
				this.attributeGroupBox.Height = this.UndoButton.Top - this.topButton.Bottom;
				this.insertButton.Top = this.topButton.Bottom;
				this.insertButton.Height = this.attributeGroupBox.Height;

				this.dataGridAttributes.Scale (width, height);

				// This method redraws the DataGrid if it has changed but Visible Property is is still set to false.

				this.Refresh();
			}

			// The text area always fills the form height minus the status line and a 27-pixel
			// allowance.
			this.richTextBox.Height = this.Height - SLgroupBox.Height - 27;
			this.prefGroupBox.Height = this.CBgroupBox.Top - this.topButton.Bottom;
		}

		// This method is to exit the program properly.

		private void formClosing (object sender, System.ComponentModel.CancelEventArgs e)
		{
			DecisionDialog decideExit = new DecisionDialog ("Do you want to save the file");


			decideExit.ShowDialog();

			if (decideExit.DialogResult == DialogResult.Yes) 
			{
				// Cancel is held while saving, and only the following "exit" answer decides
				// whether the form closes.
				e.Cancel = true;
				this.SaveFile(this.SaveButton,e);
			}

			decideExit.setPrompt("Do you want to exit");
			decideExit.ShowDialog();

			if (decideExit.DialogResult == DialogResult.Yes) e.Cancel = false;
			else e.Cancel = true;
			decideExit.Dispose();
		}

		public void closeApp (object sender, System.EventArgs e)
		{
			// Runs the same save/exit questions as closing the window, then ends the process only
			// when exit was confirmed.
			System.ComponentModel.CancelEventArgs c = new System.ComponentModel.CancelEventArgs();
			this.formClosing(null,c);

			if (!c.Cancel)
			{			
				// Environment.Exit ends the process even while a coloring thread is still running.
				this.Dispose();
				Environment.Exit(0);
			}
		}

		public void OpenAboutDialog(object sender, System.EventArgs e)
		{
			this.ad.ShowDialog();
		}

		public void formRefreshStartTimer()
		{
			this.refreshTimer.Start();
		}

		/// <summary>
		/// Uses a timer to refresh the form periodically. This enables complex types and
		/// choice types to show which options are enabled.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		
		private void formRefresh(object sender, System.EventArgs e)
		{
			// This will be true if MultiStyleColumn determines we need to refresh.

			if (this.multiStyleColumn.getRefreshStatus()) 
				this.Refresh();
		}

		// add an element to the text area event handler

		private void addElementText(object sender, System.EventArgs e)
		{

			// variables

			int start = 0;
			string buttonName = ((System.Windows.Forms.Button) sender).Text;
			string complexProperty = null;
			bool showAttribWasChecked = false;
			bool isRawCode = false;

			if (buttonName == "Code Block") 
			{
				isRawCode = true;
				this.elementName = CodeBlock;
			}

			else 
			{
				if (this.ShowAttribCheckBox.Checked) showAttribWasChecked = true;
				this.buttonClicked = buttonTypes.ELEMENT;
			}

			// Insert at the current location.

			string returnString = "";

			if (showAttribWasChecked)
			{
				mware.setSelectedAttributes((DataView) this.dataGridAttributes.DataSource);
			}
			else complexProperty = (string) this.comboBoxComplexProperties.SelectedItem;

			// check the index position of the cursor.

			int cursor = this.richTextBox.SelectionStart;
			this.cursorPosition = cursor;

			// Get my indentation.

			indentation = this.getIndentation(cursor);

			// The above method moves the cursor index. Use the remaining text length and subtract
			// the previous found index of start of line to get the remaining text after
			// the cursor position. Point the index towards the end of the text. Select the remaining
			// text. Return its string value.
			
			int position = richTextBox.TextLength;
			// getIndentation has set lineStartIndex and moved the caret to it. Everything from the
			// start of the caret's line to the end of the text is kept as remainingString, and the
			// text before that line becomes the prefix.
			this.richTextBox.SelectionLength = position - lineStartIndex;
			// The text is cut from Text: Mono's RichTextBox can read a selection that spans lines
			// back as empty.
			string remainingString = richTextBox.Text.Substring(lineStartIndex);

			// Reset the cursor index towards the front of the text. Remove
			// the remaining text. Select the text preceding the start of this line.

			this.richTextBox.SelectionStart = 0;
			this.richTextBox.SelectionLength = lineStartIndex;
			returnString = this.richTextBox.Text.Substring(0, lineStartIndex);

			// Check the index of the current cursor position versus the
			// start of the file.

			start = returnString.Length;


			// assemble the element to be added. IF we are adding an XML document.

			// Element attributes

			string element, closingElement;
			
			// The new element is built as prefix + indentation + "<Name attr = \"value\" ...>\n" +
			// indentation + "</Name>\n" + remainingString. With complex properties the tag is
			// "<Name.Property>". The closing tag gets the same ".Property" suffix so the pair
			// matches.
			element = "<" + this.elementName;

			if (showAttribWasChecked)
			{
				int attribCount = mware.getSelectedAttributesCount();

				// This loop adds the attributes to the element tag

				for (int i = 0; i < attribCount; i++)
				{
					element = element
						+ " " +
						mware.getSelectedAttributeName(i)
						+ " = " +
						"\""
						+
						mware.getSelectedAttributeValue(i)
						+ "\"";
				}
			}

			else if (!isRawCode) element = element + "." + complexProperty;
			// end element attributes
	
			element = element + ">\n";

			returnString = returnString + indentation + element;
			// A Code Block element gets an empty CDATA section between its tags.
			// checkForCodeBlockItem recognises this exact text.
			if (isRawCode) returnString += "<![CDATA[\n\n]]>\n";

			// Reset the index to the current cursor position. Start of element.

			start = returnString.Length;

			// assemble the closing element tag.

			closingElement = "</" + this.elementName;
			if (!showAttribWasChecked && !isRawCode) closingElement = closingElement + "." + complexProperty;
			closingElement = closingElement + ">\n";

			returnString = returnString + indentation + closingElement;


			// End closing element.

			// update the end of test to be sent to the color code list.

			this.endingPosition = returnString.Length;
			// This method keeps the original text from this point on.

			returnString = returnString + remainingString;

			// Put the assembled text in the text area.

			this.richTextBox.Text = returnString;
            
			// Reset the cursor before the closing tag.

			richTextBox.SelectionStart = start;

			// Clears the middleware's selected-attribute list so the next insert starts from a
			// fresh selection.
			if (showAttribWasChecked) mware.removeSelectedAttributes();

			this.richTextBox.Refresh();

		} // end of addElementText() event handler

		/// <summary>
		/// This method keeps the new element indented the same as the last element.
		/// </summary>
		/// <param name="currentPosition"></param>
		/// <returns></returns>
		
		private string getIndentation (int currentPosition)
		{

			string returnString = "";

			// Get the index for the last returnline of rich text before the cursor
			// and count forward to the first "<" and copy the previous spacing to the return string.

			// Start counting left from current index.

			int scrollLeft;
			
			// Scans left from the caret for the previous newline. With none, the caret is on the
			// first line, which starts at 0.
			this.lineStartIndex = 0;
			for (scrollLeft = currentPosition - 1; scrollLeft >= 0; scrollLeft--)
			{
				// Find the first return.

				if (this.richTextBox.Text [scrollLeft] == '\n')
				{
					// Record the index of the starting attribute for this line
					// (the characters in front of it).

					this.lineStartIndex = scrollLeft + 1;
					break;
				}
			}

			// Position the cursor at the start of the line. Get everything in the line
			// before the first "<".

			this.richTextBox.SelectionStart = this.lineStartIndex;

			// See if the < symbol is in this area.

			int truth = this.richTextBox.Text.IndexOf ("<", lineStartIndex);

			// A "<" at index 0 gives no indentation, as does a text with no "<" after the line
			// start.
			if (truth > 0)
			{
				// Select it.

				this.richTextBox.SelectionLength = truth + 2 - lineStartIndex;

				returnString = richTextBox.SelectedText;
				// On a line with no "<" the next "<" lies on a later line: only the spacing in front of
				// it on its own line counts.
				returnString = returnString.Substring (returnString.LastIndexOf ('\n') + 1);

				bool trimboth = false;
				char[] trimthis = {'?','?'};

				// The last two characters are copied into trimthis and then trimmed off the end,
				// leaving only the leading whitespace. When the second character is "/" (a closing
				// tag), three spaces are added. A new element after a closing line then sits one
				// level deeper than the "</".
				returnString.CopyTo (returnString.Length-2, trimthis, 0, 2);
				if (trimthis[1] == '/') trimboth = true;
				returnString = returnString.TrimEnd (trimthis);
				if (trimboth) returnString = returnString + "   ";

			}

			return returnString;
		} // end of method

		/// <summary>
		/// This method creates the thread to color the element names
		/// </summary>
        
		private void makeColoringThread (bool flag)
		{
			// True means the caret position is saved and restored around the scan. False means the
			// scan continues from the static currentPosition.
			saveCurrentPosition = flag;

			// To start from the beginning we save the current cursor position, do the color scan,
			// then restore the cursor position.
			// To continue a scan from where it was interrupted saveCurrentPosition is false
			// and the scan continues from wherever it was when interrupted.
			// The scan changes the text boxes, so it runs on the thread that owns them.

			this.colorElementNames();
		}

		private void paintLastItem()
		{
			bool found = false;
			// Colors the single tag name just left of the caret after a separator is typed, and
			// resets it to the text color when it is not a known element.
			int[] result = this.findNextElementStartIndexAndLength(false, richTextBox.SelectionStart);

			int start = result [0];
			int length = result [1];

			string item = this.richTextBox.Text.Substring(start, length);

			for (int i = 0; i < ElementNames.Count; i++)
			{
				string test = (string) ElementNames[i];

				if (test == item)
				{
					this.richTextBox.Select(start, length);
					richTextBox.SelectionColor = ElementColor;
					found = true;
					break;
				}
			}

			if (!found)
			{
				this.richTextBox.Select(start, length);
				richTextBox.SelectionColor = this.richTextBox.ForeColor;
			}
		}

		/// <summary>
		/// The box's RTF without the paragraph mark that closes it. Mono closes its Rtf with that
		/// mark, one \par more than the Text has line ends, only when the last line has a line end
		/// of its own, and reads the mark back as one more line end; without it the text comes
		/// back as it was.
		/// </summary>
		private static string rtfWithoutLastPar(RichTextBox box)
		{
			string rtf = box.Rtf;
			MatchCollection marks = Regex.Matches(rtf, @"\\par\b");
			if (marks.Count < box.Text.Split('\n').Length) return rtf;
			return rtf.Remove(marks[marks.Count - 1].Index, 4);
		}

		/// <summary>
		/// This method is to color the element tags.
		/// </summary>
		private void colorElementNames()
		{			
			// dontColorElementText stays true while this runs, so the TextChanged caused by the
			// RTF swap at the end does not start another coloring run.
			this.dontColorElementText = true;
            this.richTextBox.ReadOnly = true;

			backupTextBox = new System.Windows.Forms.RichTextBox();

			this.SLtextBox.Text =  "The program is coloring text. You may continue your work";
			
			int startIndex = 0;

			backupTextBox.Rtf = rtfWithoutLastPar(this.richTextBox);

			if (this.saveCurrentPosition) startIndex = this.richTextBox.SelectionStart; 

			if (startIndex == -1) startIndex = 0;

			string item = "";
			int temp = currentPosition;
			int length = 0;

			// Colors one tag name per pass on a copy of the RTF in backupTextBox. The copy is
			// swapped back in after the loop, so the visible text is replaced only once. The loop
			// stops when no further "<" is found, when temp passes endingPosition, or when
			// colorElementText is cleared by the check box.
			do
			{
				int[] result = this.findNextElementStartIndexAndLength(true, temp);

				// A start index of 0 is the "no match" signal from the search, so a tag at the
				// very first character is never colored by this loop.
				if (result [0] > 0)
				{
					temp = result [0];
					length = result [1];

					item = this.richTextBox.Text.Substring(temp, length);

					if ("" != item)
					{
						for (int i = 0; i < ElementNames.Count; i++)
						{
							// A name of its own: elementName is the element that INSERT writes.
							string name = (string) ElementNames[i];

							if (name == item)
							{
								this.backupTextBox.Select(temp, item.Length);
								backupTextBox.SelectionColor = this.ElementColor;
								break;
							}
						}
					}
				}
				else
				{
					currentPosition = 0;
					break;
				}

				// Steps past the name and one more character, so the next search starts after it.
				// An item that matched no element name still advances the scan by its length.
				temp += item.Length+1;

				if (temp >= endingPosition)
				{
					currentPosition = 0;
					break;
				}

				// The static currentPosition records where the scan stopped. A later run with
				// saveCurrentPosition false resumes from here; it is reset to 0 once the scan
				// reaches the end.
				currentPosition = temp;

			}while (colorElementText == true);

			if (this.saveCurrentPosition) this.richTextBox.Select(startIndex, 0);

			this.richTextBox.ReadOnly = this.BAcheckBox.Checked;
			// The colored copy replaces the whole document. Any typing done while the scan ran is
			// overwritten by the snapshot taken at the start.
			this.richTextBox.Rtf = rtfWithoutLastPar(this.backupTextBox);
			this.dontColorElementText = false;
			this.SLtextBox.Text =  "The program is done coloring text.";
		}

		/// <summary>
		/// This method finds the Element contained between a "&lt;" and a " ".
		/// As soon as a space is found the search stops and the word is passed to finish the search.
		/// If word comes back as an Element the Element Color Rules ComboBox color is applied.
		/// Otherwise the regular rich text box forecolor is applied.
		/// </summary>
		/// <param name="forward"></param>
		/// <param name="startIndex"></param>
		/// <returns></returns>

		private int[] findNextElementStartIndexAndLength(bool forward, int startIndex)
		{
			int[] result = new int [2];

			// The text is turned into ASCII bytes so every index matches a char index in
			// richTextBox.Text. ASCII encoding writes one byte per UTF-16 char, so the positions
			// stay aligned.
			System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();

			byte[] input_asciiBytes = ascii.GetBytes (this.richTextBox.Text);

			byte[] lcorner_asciiBytes = ascii.GetBytes ("<");
			byte[] space_asciiBytes = ascii.GetBytes (" ");
			byte[] dot_asciiBytes = ascii.GetBytes (".");
			byte[] hyphen_asciiBytes = ascii.GetBytes ("/");
			byte[] rcorner_asciiBytes = ascii.GetBytes (">");

			bool commence = false;
			bool lcornerFound = false;

			int start = 0;
			int end = 0;

			if (forward)
			{
				for (int i = startIndex; i < input_asciiBytes.Length; i++)
				{
					if (!lcornerFound)
					{
						if (lcorner_asciiBytes[0] == input_asciiBytes[i])
						{
							i++;

							for (; hyphen_asciiBytes[0] == input_asciiBytes[i] | space_asciiBytes[0] == input_asciiBytes[i]; i++)
							{}
							start = i;
							result [0] = start;
							lcornerFound = true;
						}

						else continue;
					}

					else 
					{
							if (space_asciiBytes[0] == input_asciiBytes[i] | dot_asciiBytes[0] == input_asciiBytes[i] | rcorner_asciiBytes[0] == input_asciiBytes[i])
						{
							end = i - 1;
							result [1] = end - start + 1;
							break;
						}
					}
				}
			}

			// If we are searching backwards we check for spaces and line returns and then search for a left angle bracket.
			// We switch this when we find a letter.
			else
			{
				// The search starts from the current cursor position rather than the "startIndex" parameter.

				startIndex = this.richTextBox.SelectionStart;
				
				for (int i = startIndex; i >= 0; i--)
				{
					char character = Convert.ToChar (input_asciiBytes[i]);

					if (commence && Char.IsWhiteSpace(character) || lcorner_asciiBytes[0] == input_asciiBytes[i])
					{
						start = i + 1;
						result [0] = start;
						// A "<" reached before any letter, as in "</", ends an empty name.
						result [1] = commence ? end - start + 1 : 0;
						break;
					}
					else if (!commence && Char.IsLetter (character))
					{
						end = i;
						commence = true;
					}
				}
			}

			return result;

		} // end of method

		private void splitterChanged(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			float width = 1.0f;

			Button lastButton = null;

			// Store the current width.

			int thewidth = this.buttonBarGroupBox.Width;
			int change = thewidth - this.buttonBarGroupBoxWidth;

			// Get the percent of change as a float.

			float height = (float) thewidth / (float) this.buttonBarGroupBoxWidth;

			// Store my new width value

			this.buttonBarGroupBoxWidth = thewidth;

			this.richTextBox.Scale(1/height, width);

			for (int i = 0; i < Buttons.Count; i++ )
			{
				lastButton = (Button) Buttons [i];
				lastButton.Scale (height, width);
			}

			// scale the controls that are always visible.

			this.BAcheckBox.Scale (height, width);
			this.SLcheckBox.Scale (height, width);
			this.SaveButton.Scale (height, width);
			this.CopyButton.Scale (height, width);
			this.CutButton.Scale (height, width);
			this.PasteButton.Scale (height, width);
			this.SaveAsButton.Scale (height, width);
			this.codeButton.Scale (height, width);
			this.UndoButton.Scale (height, width);
			this.RedoButton.Scale (height, width);
			this.prefGroupBox.Scale (height, width);

			// The attribute box grows by the absolute change in pixels rather than the ratio, and
			// the insert button is kept just to its right.
			this.attributeGroupBox.Width = this.attributeGroupBox.Width + change;
			this.insertButton.Left =  this.attributeGroupBox.Width + 2;
			this.checkBoxComplexProperties.Width = attributeGroupBox.Width - 15;
			this.comboBoxComplexProperties.Width = this.checkBoxComplexProperties.Width - 15;

			buttonWidth = lastButton.Width;
			buttonLocationX = lastButton.Left;
		}

		private void buildAssistChanged(object sender, System.EventArgs e)
		{
			if (BAcheckBox.Checked) 
			{
				richTextBox.ReadOnly = true;
				this.SLtextBox.Text = "You cannot edit the text.";
			}
			else 
			{
				richTextBox.ReadOnly = false;
				this.SLtextBox.Text = "You may edit the text.";
			}
		}

		private void statusLineHideShow (object sender, System.EventArgs e)
		{
			float width = 1.0f;

			if (this.SLcheckBox.Checked)
			{
				this.SLchange = 1.0f/this.SLchange;
				this.SLgroupBox.Visible = true;
			}

			// Reverse the SLchange if it is the last time the control is not checked.

			else 
			{
				this.SLgroupBox.Visible = false;
				// On hiding, the ratio (text height + status height) / text height stretches the
				// text area over the freed space. On showing, its inverse shrinks it back. For
				// example, 470 + 40 over 470 gives about 1.085.
				this.SLchange = (float) (this.richTextBox.Height + SLgroupBox.Height)/(float) this.richTextBox.Height;
			}

			this.richTextBox.Scale (width, this.SLchange);
			this.richTextBox.Update();
		}

		// Splitter1 control event handlers.

		private void splitterColorsChanged(object sender, System.EventArgs e)
		{
			int itemIndex = this.myColors.getColorsValue((string) this.colorsComboBox.SelectedItem);
			splitter1.BackColor = System.Drawing.Color.FromArgb(itemIndex);
			splitter1.Update();
			this.SLtextBox.Text = "Changed splitter color to " + (string) this.colorsComboBox.SelectedItem;
		}

		public void showError (string error)
		{
			MessageBox.Show (error);
		}

		private void splitterWidthChanged(object sender, System.EventArgs e)
		{
			// Combo entries are "1" to "10".
			splitter1.Width = System.Convert.ToInt16(this.splitterWidthComboBox.SelectedItem);
			splitter1.Update();
			this.SLtextBox.Text = "Changed splitter width to " + splitter1.Width + " .";
		}

		// If the CBVisibleCheckBox is checked the bottom left menu (CBgroupBox)
		// is made visible.

		private void CBVisibleChanged(object sender, System.EventArgs e)
		{
			string trueorfalse;

			// If visible make CBgroupBox visible.
						
			if (this.CBVisibleCheckBox.Checked)
			{
				this.CBgroupBox.Visible = true;
				trueorfalse = "is";
			}
			
			// Else hide CBgroupBox.

			else 
			{
				this.CBgroupBox.Visible = false;
				trueorfalse = "is not";
			}
			this.SLtextBox.Text = "Bottom Left Menu " + " " + trueorfalse + " Visible";
		}

		// Event handler for changes on the value of the rich text box.

		private void richTextBoxChanged(object sender, System.EventArgs e)
		{

			if (!this.dontColorElementText)
			{
				RichTextBox richTextBox = (RichTextBox) sender;

				// This is a String to hold the current letter in the richTextBox which has just been
				// clicked by the user. It is not a string yet and will be parsed into one
				// so it can be more readily inspected for opening tags

				string Letter = "";

				//Reset the editsAreSaved bool so we check when the user is leaving the program.

				this.editsAreSaved = false;

				// Update the status line with the file name and number of characters therein.

				int temp = this.richTextBox.TextLength;
				string thefilename = this.mware.getfilename();

				if (thefilename == "") thefilename = "not set.";

				this.SLtextBox.Text =  "Number of characters " + temp
					+ ". File name is " + thefilename;

				// region for the undo/redo event handlers etc

				if (this.buttonClicked == buttonTypes.NONE)
				{
					this.cursorPosition = this.richTextBox.SelectionStart;
					this.buttonClicked = buttonTypes.KEY;
					
					// The user is not able to make any changes
					// without clicking a control unless they press a key or drag and drop
					// text around inside the richTextBox.

				}
            
				// If the buttonClicked var is UNDO the boolean var "paintText" is made false
				// so the element names are not colored again.

				if (this.buttonClicked == buttonTypes.UNDO) this.paintText = false; 

				// Record the state of the document before the user made a change
				// to the document. Assume the method was called by the user and not
				// by the redo button.

				if (this.buttonClicked == buttonTypes.REDO && mware.getRedoStackCount() == 0)
				{
					this.mware.pushText (rtfWithoutLastPar(this.richTextBox));
					this.paintText = false;
				}


				if (this.buttonClicked == buttonTypes.KEY)
				{
					this.paintText = false;
					this.mware.pushText (rtfWithoutLastPar(this.richTextBox));
					// Selects the character just typed to reset its color. A typed separator
					// (punctuation, whitespace, ">", newline) triggers coloring of the tag name
					// just before it. The caret is then put back.
					int start = richTextBox.SelectionStart;
					if (start > 0)
					{
						richTextBox.SelectionStart = start - 1;
						richTextBox.SelectionLength = 1;
						Letter = richTextBox.SelectedText;

						// Reset the color of the character just typed.

						richTextBox.SelectionColor = richTextBox.ForeColor;

						// If the character just typed is a ">" or a "white space"
						// go back and color the element contained just to the left of the character.

						if (colorElementText && (Char.IsPunctuation (Letter, 0) || Char.IsWhiteSpace (Letter, 0) || Letter == ">" || Convert.ToChar(Letter) == '\n')) paintLastItem();
						
						// reset the selection length.

						richTextBox.SelectionLength = 0;

						// reset the cursor back to the original position.

						richTextBox.SelectionStart = start;
					}
				}

				// If this is an element normally typed and not with the redo/undo process
				// set the undo stack to one less than it would have been and the paintText
				// variable true so we can paint the element in the color of choice. 
				// Assume the method was called by the user and not
				// by the redo button.

				else if (this.buttonClicked == buttonTypes.ELEMENT)
				{
					// An inserted element pushes one undo state, resets to NONE, and requests a
					// full recolor.
					this.mware.pushText (rtfWithoutLastPar(this.richTextBox));
					this.buttonClicked = buttonTypes.NONE;
					this.paintText = true;
				}

				// Update the undo button status

				if (mware.getTextStackCount() < 1) this.UndoButton.Enabled = false;
				else this.UndoButton.Enabled = true;

				// endregion
            
				// This calls the thread that starts the color coding task unless the user just
				// pressed a letter or number on the keyboard.
				// If colored by previous bool check above, for every test char added
				// the whole document will be scanned for colors which can take time
				// if the document is large.

				if (this.paintText && colorElementText)
				{

					// The RTF length is used as the bound, which is at least the plain text
					// length, so the coloring scan covers all the text.
					this.endingPosition = this.richTextBox.Rtf.Length;

					if (this.endingPosition > 0) {this.makeColoringThread(false);}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XAMLEditorGUI));
			this.buttonBarGroupBox = new System.Windows.Forms.GroupBox();
			this.codeButton = new System.Windows.Forms.Button();
			this.UndoButton = new System.Windows.Forms.Button();
			this.RedoButton = new System.Windows.Forms.Button();
			this.CBgroupBox = new System.Windows.Forms.GroupBox();
			this.SaveAsButton = new System.Windows.Forms.Button();
			this.SaveButton = new System.Windows.Forms.Button();
			this.BAcheckBox = new System.Windows.Forms.CheckBox();
			this.SLcheckBox = new System.Windows.Forms.CheckBox();
			this.insertButton = new System.Windows.Forms.Button();
			this.richTextBox = new System.Windows.Forms.RichTextBox();
			this.SLtextBox = new System.Windows.Forms.TextBox();
			this.prefGroupBox = new System.Windows.Forms.GroupBox();
			this.checkBoxColorElementText = new System.Windows.Forms.CheckBox();
			this.checkBoxWindowMaximized = new System.Windows.Forms.CheckBox();
			this.comboBoxElementColor = new System.Windows.Forms.ComboBox();
			this.comboBoxButtonCount = new System.Windows.Forms.ComboBox();
			this.comboBoxTextColor = new System.Windows.Forms.ComboBox();
			this.comboBoxBackgroundColor = new System.Windows.Forms.ComboBox();
			this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
			this.comboBoxFonts = new System.Windows.Forms.ComboBox();
			this.TAtallerButton = new System.Windows.Forms.Button();
			this.TAshorterButton = new System.Windows.Forms.Button();
			this.CBVisibleCheckBox = new System.Windows.Forms.CheckBox();
			this.splitterPrefGroupBox = new System.Windows.Forms.GroupBox();
			this.splitterWidthComboBox = new System.Windows.Forms.ComboBox();
			this.splitterWidthLabel = new System.Windows.Forms.Label();
			this.colorsComboBox = new System.Windows.Forms.ComboBox();
			this.colorLabel = new System.Windows.Forms.Label();
			this.TAHeightLabel = new System.Windows.Forms.Label();
			this.checkBoxWordWrap = new System.Windows.Forms.CheckBox();
			this.SLgroupBox = new System.Windows.Forms.GroupBox();
			this.attributeGroupBox = new System.Windows.Forms.GroupBox();
			this.comboBoxComplexProperties = new System.Windows.Forms.ComboBox();
			this.checkBoxComplexProperties = new System.Windows.Forms.CheckBox();
			this.ShowAttribCheckBox = new System.Windows.Forms.CheckBox();
			this.dataGridAttributes = new System.Windows.Forms.DataGrid();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printPreviewControl1 = new System.Windows.Forms.PrintPreviewControl();
			this.CBgroupBox.SuspendLayout();
			this.prefGroupBox.SuspendLayout();
			this.splitterPrefGroupBox.SuspendLayout();
			this.SLgroupBox.SuspendLayout();
			this.attributeGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridAttributes)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonBarGroupBox
			// 
			this.buttonBarGroupBox.Location = new System.Drawing.Point(0, 0);
			this.buttonBarGroupBox.Name = "buttonBarGroupBox";
			this.buttonBarGroupBox.Size = new System.Drawing.Size(136, 512);
			this.buttonBarGroupBox.TabIndex = 0;
			this.buttonBarGroupBox.TabStop = false;
			// 
			// codeButton
			// 
			this.codeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.codeButton.Location = new System.Drawing.Point(84, 39);
			this.codeButton.Name = "codeButton";
			this.codeButton.Size = new System.Drawing.Size(43, 30);
			this.codeButton.TabIndex = 5;
			this.codeButton.Text = "Code Block";
			// 
			// UndoButton
			// 
			this.UndoButton.Location = new System.Drawing.Point(8, 400);
			this.UndoButton.Name = "UndoButton";
			this.UndoButton.Size = new System.Drawing.Size(56, 23);
			this.UndoButton.TabIndex = 17;
			this.UndoButton.Text = "Undo";
			// 
			// RedoButton
			// 
			this.RedoButton.Location = new System.Drawing.Point(64, 400);
			this.RedoButton.Name = "RedoButton";
			this.RedoButton.Size = new System.Drawing.Size(64, 23);
			this.RedoButton.TabIndex = 18;
			this.RedoButton.Text = "Redo";
			// 
			// CBgroupBox
			// 
			this.CBgroupBox.Controls.Add(this.codeButton);
			this.CBgroupBox.Controls.Add(this.SaveAsButton);
			this.CBgroupBox.Controls.Add(this.SaveButton);
			this.CBgroupBox.Controls.Add(this.BAcheckBox);
			this.CBgroupBox.Controls.Add(this.SLcheckBox);
			this.CBgroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.CBgroupBox.Location = new System.Drawing.Point(3, 429);
			this.CBgroupBox.Name = "CBgroupBox";
			this.CBgroupBox.Size = new System.Drawing.Size(130, 100);
			this.CBgroupBox.TabIndex = 20;
			this.CBgroupBox.TabStop = false;
			// 
			// SaveAsButton
			// 
			this.SaveAsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SaveAsButton.Location = new System.Drawing.Point(84, 8);
			this.SaveAsButton.Name = "SaveAsButton";
			this.SaveAsButton.Size = new System.Drawing.Size(43, 30);
			this.SaveAsButton.TabIndex = 4;
			this.SaveAsButton.Text = "Save As";
			// 
			// SaveButton
			// 
			this.SaveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SaveButton.Location = new System.Drawing.Point(42, 8);
			this.SaveButton.Name = "SaveButton";
			this.SaveButton.Size = new System.Drawing.Size(42, 24);
			this.SaveButton.TabIndex = 3;
			this.SaveButton.Text = "Save";
			// 
			// BAcheckBox
			// 
			this.BAcheckBox.Location = new System.Drawing.Point(8, 64);
			this.BAcheckBox.Name = "BAcheckBox";
			this.BAcheckBox.Size = new System.Drawing.Size(88, 16);
			this.BAcheckBox.TabIndex = 5;
			this.BAcheckBox.Text = "Build Assist";
			// 
			// SLcheckBox
			// 
			this.SLcheckBox.Checked = true;
			this.SLcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SLcheckBox.Location = new System.Drawing.Point(8, 80);
			this.SLcheckBox.Name = "SLcheckBox";
			this.SLcheckBox.Size = new System.Drawing.Size(80, 16);
			this.SLcheckBox.TabIndex = 6;
			this.SLcheckBox.Text = "Status Line";
			// 
			// insertButton
			// 
			this.insertButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.insertButton.Location = new System.Drawing.Point(117, 40);
			this.insertButton.Name = "insertButton";
			this.insertButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.insertButton.Size = new System.Drawing.Size(16, 440);
			this.insertButton.TabIndex = 22;
			this.insertButton.Visible = false;
			// 
			// richTextBox
			// 
			this.richTextBox.Location = new System.Drawing.Point(144, 0);
			this.richTextBox.Name = "richTextBox";
			this.richTextBox.Size = new System.Drawing.Size(660, 470);
			this.richTextBox.TabIndex = 1;
			this.richTextBox.Text = "";
			// 
			// SLtextBox
			// 
			this.SLtextBox.Location = new System.Drawing.Point(8, 16);
			this.SLtextBox.Name = "SLtextBox";
			this.SLtextBox.Size = new System.Drawing.Size(632, 20);
			this.SLtextBox.TabIndex = 2;
			this.SLtextBox.Text = "";
			// 
			// prefGroupBox
			// 
			this.prefGroupBox.Controls.Add(this.checkBoxColorElementText);
			this.prefGroupBox.Controls.Add(this.checkBoxWindowMaximized);
			this.prefGroupBox.Controls.Add(this.comboBoxElementColor);
			this.prefGroupBox.Controls.Add(this.comboBoxButtonCount);
			this.prefGroupBox.Controls.Add(this.comboBoxTextColor);
			this.prefGroupBox.Controls.Add(this.comboBoxBackgroundColor);
			this.prefGroupBox.Controls.Add(this.comboBoxFontSize);
			this.prefGroupBox.Controls.Add(this.comboBoxFonts);
			this.prefGroupBox.Controls.Add(this.TAtallerButton);
			this.prefGroupBox.Controls.Add(this.TAshorterButton);
			this.prefGroupBox.Controls.Add(this.CBVisibleCheckBox);
			this.prefGroupBox.Controls.Add(this.splitterPrefGroupBox);
			this.prefGroupBox.Controls.Add(this.TAHeightLabel);
			this.prefGroupBox.Controls.Add(this.checkBoxWordWrap);
			this.prefGroupBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.prefGroupBox.Location = new System.Drawing.Point(4, 40);
			this.prefGroupBox.Name = "prefGroupBox";
			this.prefGroupBox.Size = new System.Drawing.Size(128, 376);
			this.prefGroupBox.TabIndex = 3;
			this.prefGroupBox.TabStop = false;
			this.prefGroupBox.Visible = false;
			// 
			// checkBoxColorElementText
			// 
			this.checkBoxColorElementText.Location = new System.Drawing.Point(8, 288);
			this.checkBoxColorElementText.Name = "checkBoxColorElementText";
			this.checkBoxColorElementText.Size = new System.Drawing.Size(112, 16);
			this.checkBoxColorElementText.TabIndex = 17;
			this.checkBoxColorElementText.Text = "Color Element Text";
			this.checkBoxColorElementText.CheckedChanged += new System.EventHandler(this.checkBoxColorElementText_CheckedChanged);
			// 
			// checkBoxWindowMaximized
			// 
			this.checkBoxWindowMaximized.Checked = true;
			this.checkBoxWindowMaximized.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxWindowMaximized.Location = new System.Drawing.Point(8, 272);
			this.checkBoxWindowMaximized.Name = "checkBoxWindowMaximized";
			this.checkBoxWindowMaximized.Size = new System.Drawing.Size(112, 16);
			this.checkBoxWindowMaximized.TabIndex = 16;
			this.checkBoxWindowMaximized.Text = "Window Maximized";
			this.checkBoxWindowMaximized.CheckedChanged += new System.EventHandler(this.checkBoxWindowMaximized_CheckedChanged);
			// 
			// comboBoxElementColor
			// 
			this.comboBoxElementColor.Location = new System.Drawing.Point(8, 208);
			this.comboBoxElementColor.Name = "comboBoxElementColor";
			this.comboBoxElementColor.Size = new System.Drawing.Size(112, 21);
			this.comboBoxElementColor.TabIndex = 15;
			this.comboBoxElementColor.Text = "Element Color";
			// 
			// comboBoxButtonCount
			// 
			this.comboBoxButtonCount.Items.AddRange(new object[] {
																	 "16",
																	 "17",
																	 "18",
																	 "19",
																	 "20"});
			this.comboBoxButtonCount.Location = new System.Drawing.Point(8, 232);
			this.comboBoxButtonCount.Name = "comboBoxButtonCount";
			this.comboBoxButtonCount.Size = new System.Drawing.Size(72, 21);
			this.comboBoxButtonCount.TabIndex = 14;
			this.comboBoxButtonCount.Text = "choose one";
			// 
			// comboBoxTextColor
			// 
			this.comboBoxTextColor.Location = new System.Drawing.Point(8, 184);
			this.comboBoxTextColor.Name = "comboBoxTextColor";
			this.comboBoxTextColor.Size = new System.Drawing.Size(112, 21);
			this.comboBoxTextColor.TabIndex = 13;
			this.comboBoxTextColor.Text = "Text Color";
			// 
			// comboBoxBackgroundColor
			// 
			this.comboBoxBackgroundColor.Location = new System.Drawing.Point(8, 160);
			this.comboBoxBackgroundColor.Name = "comboBoxBackgroundColor";
			this.comboBoxBackgroundColor.Size = new System.Drawing.Size(112, 21);
			this.comboBoxBackgroundColor.TabIndex = 12;
			this.comboBoxBackgroundColor.Text = "Background Color";
			// 
			// comboBoxFontSize
			// 
			this.comboBoxFontSize.Items.AddRange(new object[] {
																  "5",
																  "6",
																  "7",
																  "8",
																  "9",
																  "10",
																  "11",
																  "12",
																  "13",
																  "14",
																  "15",
																  "16",
																  "17",
																  "18",
																  "19",
																  "20",
																  "21",
																  "22",
																  "23",
																  "24"});
			this.comboBoxFontSize.Location = new System.Drawing.Point(8, 136);
			this.comboBoxFontSize.Name = "comboBoxFontSize";
			this.comboBoxFontSize.Size = new System.Drawing.Size(112, 21);
			this.comboBoxFontSize.TabIndex = 11;
			this.comboBoxFontSize.Text = "Font Size";
			// 
			// comboBoxFonts
			// 
			this.comboBoxFonts.Location = new System.Drawing.Point(8, 112);
			this.comboBoxFonts.Name = "comboBoxFonts";
			this.comboBoxFonts.Size = new System.Drawing.Size(112, 21);
			this.comboBoxFonts.TabIndex = 10;
			this.comboBoxFonts.Text = "Font";
			// 
			// TAtallerButton
			// 
			this.TAtallerButton.Location = new System.Drawing.Point(64, 96);
			this.TAtallerButton.Name = "TAtallerButton";
			this.TAtallerButton.Size = new System.Drawing.Size(56, 16);
			this.TAtallerButton.TabIndex = 8;
			this.TAtallerButton.Text = "taller";
			// 
			// TAshorterButton
			// 
			this.TAshorterButton.Location = new System.Drawing.Point(8, 96);
			this.TAshorterButton.Name = "TAshorterButton";
			this.TAshorterButton.Size = new System.Drawing.Size(56, 16);
			this.TAshorterButton.TabIndex = 7;
			this.TAshorterButton.Text = "shorter";
			// 
			// CBVisibleCheckBox
			// 
			this.CBVisibleCheckBox.Checked = true;
			this.CBVisibleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CBVisibleCheckBox.Location = new System.Drawing.Point(8, 64);
			this.CBVisibleCheckBox.Name = "CBVisibleCheckBox";
			this.CBVisibleCheckBox.Size = new System.Drawing.Size(112, 16);
			this.CBVisibleCheckBox.TabIndex = 4;
			this.CBVisibleCheckBox.Text = "Bottom Left Menu Visible";
			// 
			// splitterPrefGroupBox
			// 
			this.splitterPrefGroupBox.Controls.Add(this.splitterWidthComboBox);
			this.splitterPrefGroupBox.Controls.Add(this.splitterWidthLabel);
			this.splitterPrefGroupBox.Controls.Add(this.colorsComboBox);
			this.splitterPrefGroupBox.Controls.Add(this.colorLabel);
			this.splitterPrefGroupBox.Location = new System.Drawing.Point(0, 0);
			this.splitterPrefGroupBox.Name = "splitterPrefGroupBox";
			this.splitterPrefGroupBox.Size = new System.Drawing.Size(128, 64);
			this.splitterPrefGroupBox.TabIndex = 6;
			this.splitterPrefGroupBox.TabStop = false;
			this.splitterPrefGroupBox.Text = "splitter setup";
			// 
			// splitterWidthComboBox
			// 
			this.splitterWidthComboBox.Items.AddRange(new object[] {
																	   "1",
																	   "2",
																	   "3",
																	   "4",
																	   "5",
																	   "6",
																	   "7",
																	   "8",
																	   "9",
																	   "10"});
			this.splitterWidthComboBox.Location = new System.Drawing.Point(40, 40);
			this.splitterWidthComboBox.Name = "splitterWidthComboBox";
			this.splitterWidthComboBox.Size = new System.Drawing.Size(72, 21);
			this.splitterWidthComboBox.TabIndex = 3;
			this.splitterWidthComboBox.Text = "choose one";
			// 
			// splitterWidthLabel
			// 
			this.splitterWidthLabel.Location = new System.Drawing.Point(8, 40);
			this.splitterWidthLabel.Name = "splitterWidthLabel";
			this.splitterWidthLabel.Size = new System.Drawing.Size(32, 16);
			this.splitterWidthLabel.TabIndex = 2;
			this.splitterWidthLabel.Text = "width";
			// 
			// colorsComboBox
			// 
			this.colorsComboBox.Location = new System.Drawing.Point(40, 16);
			this.colorsComboBox.Name = "colorsComboBox";
			this.colorsComboBox.Size = new System.Drawing.Size(72, 21);
			this.colorsComboBox.TabIndex = 1;
			this.colorsComboBox.Text = "choose one";
			// 
			// colorLabel
			// 
			this.colorLabel.Location = new System.Drawing.Point(8, 16);
			this.colorLabel.Name = "colorLabel";
			this.colorLabel.Size = new System.Drawing.Size(32, 16);
			this.colorLabel.TabIndex = 0;
			this.colorLabel.Text = "color";
			// 
			// TAHeightLabel
			// 
			this.TAHeightLabel.Location = new System.Drawing.Point(8, 80);
			this.TAHeightLabel.Name = "TAHeightLabel";
			this.TAHeightLabel.Size = new System.Drawing.Size(96, 16);
			this.TAHeightLabel.TabIndex = 4;
			this.TAHeightLabel.Text = "Text Area Height";
			// 
			// checkBoxWordWrap
			// 
			this.checkBoxWordWrap.Checked = true;
			this.checkBoxWordWrap.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxWordWrap.Location = new System.Drawing.Point(8, 256);
			this.checkBoxWordWrap.Name = "checkBoxWordWrap";
			this.checkBoxWordWrap.Size = new System.Drawing.Size(80, 16);
			this.checkBoxWordWrap.TabIndex = 8;
			this.checkBoxWordWrap.Text = "Word Wrap";
			this.checkBoxWordWrap.CheckedChanged += new System.EventHandler(this.checkBoxWordWrap_CheckedChanged);
			// 
			// SLgroupBox
			// 
			this.SLgroupBox.Controls.Add(this.SLtextBox);
			this.SLgroupBox.Location = new System.Drawing.Point(136, 472);
			this.SLgroupBox.Name = "SLgroupBox";
			this.SLgroupBox.Size = new System.Drawing.Size(648, 40);
			this.SLgroupBox.TabIndex = 4;
			this.SLgroupBox.TabStop = false;
			this.SLgroupBox.Text = "Status Line";
			// 
			// attributeGroupBox
			// 
			this.attributeGroupBox.Controls.Add(this.comboBoxComplexProperties);
			this.attributeGroupBox.Controls.Add(this.checkBoxComplexProperties);
			this.attributeGroupBox.Controls.Add(this.ShowAttribCheckBox);
			this.attributeGroupBox.Location = new System.Drawing.Point(4, 40);
			this.attributeGroupBox.Name = "attributeGroupBox";
			this.attributeGroupBox.Size = new System.Drawing.Size(128, 304);
			this.attributeGroupBox.TabIndex = 5;
			this.attributeGroupBox.TabStop = false;
			this.attributeGroupBox.Text = "Attributes";
			this.attributeGroupBox.Visible = false;
			// 
			// comboBoxComplexProperties
			// 
			this.comboBoxComplexProperties.Location = new System.Drawing.Point(8, 112);
			this.comboBoxComplexProperties.Name = "comboBoxComplexProperties";
			this.comboBoxComplexProperties.Size = new System.Drawing.Size(112, 21);
			this.comboBoxComplexProperties.TabIndex = 2;
			this.comboBoxComplexProperties.Text = "Complex Properties";
			// 
			// checkBoxComplexProperties
			// 
			this.checkBoxComplexProperties.Location = new System.Drawing.Point(8, 64);
			this.checkBoxComplexProperties.Name = "checkBoxComplexProperties";
			this.checkBoxComplexProperties.Size = new System.Drawing.Size(80, 40);
			this.checkBoxComplexProperties.TabIndex = 1;
			this.checkBoxComplexProperties.Text = "Show Complex Properties";
			this.checkBoxComplexProperties.CheckedChanged += new System.EventHandler(this.checkBoxComplexProperties_CheckedChanged);
			// 
			// ShowAttribCheckBox
			// 
			this.ShowAttribCheckBox.Checked = true;
			this.ShowAttribCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShowAttribCheckBox.Location = new System.Drawing.Point(8, 24);
			this.ShowAttribCheckBox.Name = "ShowAttribCheckBox";
			this.ShowAttribCheckBox.Size = new System.Drawing.Size(72, 32);
			this.ShowAttribCheckBox.TabIndex = 0;
			this.ShowAttribCheckBox.Text = "Show Attributes";
			this.ShowAttribCheckBox.CheckedChanged += new System.EventHandler(this.ShowAttribCheckBox_CheckedChanged);
			// 
			// dataGridAttributes
			// 
			this.dataGridAttributes.DataMember = "";
			this.dataGridAttributes.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridAttributes.Location = new System.Drawing.Point(300, 0);
			this.dataGridAttributes.Name = "dataGridAttributes";
			this.dataGridAttributes.Size = new System.Drawing.Size(500, 465);
			this.dataGridAttributes.TabIndex = 6;
			this.dataGridAttributes.Visible = false;
			// 
			// printDialog1
			// 
			this.printDialog1.Document = this.printDocument1;
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(166, 132);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			// 
			// printPreviewControl1
			// 
			this.printPreviewControl1.AutoZoom = false;
			this.printPreviewControl1.Location = new System.Drawing.Point(176, 64);
			this.printPreviewControl1.Name = "printPreviewControl1";
			this.printPreviewControl1.Size = new System.Drawing.Size(100, 100);
			this.printPreviewControl1.TabIndex = 7;
			this.printPreviewControl1.Visible = false;
			this.printPreviewControl1.Zoom = 0.3;
			// 
			// XAMLEditorGUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(808, 521);
			this.Controls.Add(this.printPreviewControl1);
			this.Controls.Add(this.dataGridAttributes);
			this.Controls.Add(this.SLgroupBox);
			this.Controls.Add(this.richTextBox);
			this.Controls.Add(this.attributeGroupBox);
			this.Controls.Add(this.buttonBarGroupBox);
			this.Controls.Add(this.prefGroupBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "XAMLEditorGUI";
			this.Text = "XAML Editor by Pat Example";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.XAMLEditorGUI_HelpRequested);
			this.CBgroupBox.ResumeLayout(false);
			this.prefGroupBox.ResumeLayout(false);
			this.splitterPrefGroupBox.ResumeLayout(false);
			this.SLgroupBox.ResumeLayout(false);
			this.attributeGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridAttributes)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// Change number of menu buttons region

		public void buttonAdder(int numButtons)
		{
			// dontScale stops formChanged from rescaling the grid while the form height changes
			// with the button count. formHeight is then reset so the next resize compares against
			// the new height.
			this.dontScale = true;
			buttonMaker(numButtons);
			this.formHeight =  this.Height;
			this.dontScale = false;
			SLtextBox.Text = "Number of available Buttons = " + this.Buttons.Count;
		}

		private void comboBoxButtonCount_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			// Convert the element into a number.

			numButtons = Convert.ToInt32 (this.comboBoxButtonCount.SelectedItem); 

			// The first selection during startup (from LoadPreferences) happens before any buttons
			// exist, and only sets numButtons for buttonMaker.
			if (this.Buttons.Count != 0)
			{
				int change = numButtons - this.Buttons.Count;
				this.buttonAdder (change);
			}

		}

		// This event handler is for changing the default Element Color

		private void comboBoxElementColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int itemIndex = this.myColors.getColorsValue((string) this.comboBoxElementColor.SelectedItem);

			this.ElementColor = System.Drawing.Color.FromArgb(itemIndex);

			// If the checkbox is unchecked just save it and use the next time dont color element text is correspondingly rechecked.

			if (colorElementText)
			{
				// A new element color restarts the scan from the top so earlier names are
				// recolored.
				currentPosition = 0;
				this.makeColoringThread (false);
			}

		}

		// This keeps track of the bottom of the Redo button.

		private void RedoButton_LocationChanged(object sender, System.EventArgs e)
		{
			// Tracks the Redo bottom between moves; change is computed per move.
			int change = this.RedoButton.Bottom - RedoButtonBottom;
			RedoButtonBottom = this.RedoButton.Bottom;
		}

		private void style4TextBox_Enter (object sender, System.EventArgs e)
		{
			String textboxText = ((System.Windows.Forms.TextBox) sender).Text;
			object[] getDataTypeComments = mware.getDataTypeDescriptions(textboxText, 0);
			if (getDataTypeComments.Length > 0) this.SLtextBox.Text = (string) getDataTypeComments[0];
			this.SLtextBox.Refresh();
		}

		private void checkBoxComplexProperties_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxComplexProperties.Checked) 
				{
					// Complex properties and the attribute grid are exclusive. Checking one
					// unchecks the other.
					this.ShowAttribCheckBox.Checked = false;
					this.comboBoxComplexProperties.Visible = true;
					this.resizeMenu (this.longestAttributeName);
				}
			else 
				{
					this.comboBoxComplexProperties.Visible = false;
					Button sizer = (Button) this.Buttons [1];
					resizeMenu (sizer.Text.Length);
				}
		}

		private void checkBoxWindowMaximized_CheckedChanged(object sender, System.EventArgs e)
		{
			WindowMaximized = this.checkBoxWindowMaximized.Checked;
			if (WindowMaximized) this.WindowState = FormWindowState.Maximized;
			else this.WindowState = FormWindowState.Normal;
		}

		private void checkBoxColorElementText_CheckedChanged(object sender, System.EventArgs e)
		{
			colorElementText = this.checkBoxColorElementText.Checked;
			// Turning coloring on starts a scan only when some text has been loaded or inserted.
			if (colorElementText && endingPosition > 0) this.makeColoringThread(false);
		}

		private void ShowAttribCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.ShowAttribCheckBox.Checked) 
			{
				this.dataGridAttributes.Visible = true;
				this.checkBoxComplexProperties.Checked = false;
			}
			else this.dataGridAttributes.Visible = false;
		}

		public void toggleShowAttrib(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ToolTip tip = (System.Windows.Forms.ToolTip) this.ToolTips[1];
			Button b = (Button) this.Buttons[1];
			string text = tip.GetToolTip (b);
			int index = 0;
			int length = 0;

			do
			{
				// Removes every "\r\n" from the tooltip of the second button so the text shows as
				// one paragraph in the dialog. A match at index 0 ends the loop.
				length = text.Length - index;
				index = text.IndexOf("\r\n", index, length);
				if (index > 0) text = text.Remove (index, 2);
			}while (index > 0);

			Dialog showAttribInfo = new Dialog (text);
			showAttribInfo.ShowDialog();
		}

		// Open the user's guide when help is requested.

		private void XAMLEditorGUI_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// HelpRequested is handled only on every second call, so the user's guide opens once
			// per pair of events.
			this.toggle = !toggle;

			if (toggle) 
			{
				// StartProcess reads the target from the sender button's Tag. The first menu
				// button's Tag is swapped for the guide path during the call and restored
				// afterwards.
				Button fakeButton = (Button) this.Buttons[0];
				string copyTag = (string) fakeButton.Tag;
				fakeButton.Tag = this.mware.Users_Guide_Path;
				this.mware.StartProcess (fakeButton, null);
				fakeButton.Tag = copyTag;
			}
		}

		// Copy and Paste methods

		private void PasteButton_Click(object sender, System.EventArgs e)
		{
			richTextBox.Paste();
		}

		private void CutButton_Click(object sender, System.EventArgs e)
		{
			richTextBox.Cut();
		}

		private void CopyButton_Click(object sender, System.EventArgs e)
		{
			richTextBox.Copy();
		}

		/// <summary>
		/// The main entry point for the application.
		/// The form gets the file name as first argument and the app local path as second.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{

			// The splash dialog is shown before the form is built, because the constructor's file
			// and middleware loading can take time.
			startDialog = new Dialog ("Please wait while the program loads.");
			startDialog.Show();
			startDialog.Refresh();


			AppDomain currentDomain = AppDomain.CurrentDomain;
			
			string firstargs = "";

			// All command-line words are rejoined with single spaces, so a file path containing
			// spaces survives being split by the shell.
			for (int i = 0; i < args.Length; i++) firstargs = firstargs + args[i] + " ";
			firstargs = firstargs.Trim();

			string [] myargs = {firstargs, currentDomain.BaseDirectory};

			Application.Run (new XAMLEditorGUI(myargs));
		}
	}
}
