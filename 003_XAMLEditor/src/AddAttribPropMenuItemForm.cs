/*
 * Edits one Attribute object handed in by the caller, in a mode taken from that attribute's
 * current value. "Menu Item" mode shows an editable name combo filled from the given list, beside
 * a locked type combo. "Attribute" or "Property" mode shows a free name box and a string/int type
 * choice. Add writes the type, name and comment back into the same Attribute and hides the form
 * with OK, so the results reach the caller through the object it passed in. Cancel hides the form
 * with Cancel and leaves the attribute untouched. Any other value matches neither mode, and both
 * the type list and the name list stay empty.
 */
namespace XAMLEditor
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using XAMLEditor.Middleware;
	using XAMLEditor.GUI;


	/// <summary>
	/// Dialog for adding an element attribute, property or menu item.
	/// </summary>
	public class AddAttribPropMenuItemForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox comboBoxType;
		private XAMLEditor.Middleware.Attribute attrib;
		private System.Windows.Forms.ComboBox comboBoxElementNames;
		private System.Windows.Forms.TextBox textBoxAttribPropName;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Copied once from the attribute's value; fixes the mode for the whole life of the form.
		/// </summary>
		private string formType;
		private string categoryName = "";
		/// <summary>
		/// Kept as given; entries must be strings, because updateElementNames casts each one.
		/// </summary>
		private ArrayList ElementNames;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AddAttribPropMenuItemForm(ArrayList elementList, XAMLEditor.Middleware.Attribute a)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			StartPosition = XAMLEditorGUI.dialogStartPosition;
			Location = XAMLEditorGUI.windowLocation;

			this.ElementNames = elementList;
			this.attrib = a;

			formType = a.getValue();
			if( formType == "Menu Item" )
			{
				categoryName = a.getName();
				textBoxAttribPropName.Visible = false;
				comboBoxElementNames.Visible = true;
				comboBoxType.Visible = true;
				updateElementNames(ElementNames);
				// In menu mode the type is worked out from the name by
				// comboBoxElementNames_TextChanged, so the user cannot pick it.
				comboBoxType.Enabled = false;
				// The order matters: the text handler selects index 0 for menu and index 1 for
				// element.
				comboBoxType.Items.AddRange(new object[] {"menu","element"});
			}
			else if( formType == "Attribute" || formType == "Property" )
			{
				textBoxAttribPropName.Visible = true;
				comboBoxElementNames.Visible = false;
				comboBoxType.Items.AddRange(new object[] {"string","int"});
				comboBoxType.Enabled = true;
			}

			// The handlers are hooked up only after the item lists are filled, so they always work
			// on the final sets.
			comboBoxElementNames.TextChanged += new System.EventHandler(this.comboBoxElementNames_TextChanged);
			comboBoxElementNames.KeyUp +=new KeyEventHandler(this.comboBoxElementNames_KeyUp);
			comboBoxElementNames.SelectedIndexChanged += new System.EventHandler(this.comboBoxElementNames_SelectedIndexChanged);
			comboBoxElementNames.Click += new EventHandler(comboBoxElementNamesClicked);
			comboBoxType.Click += new EventHandler(comboBoxTypeClicked);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddAttribPropMenuItemForm));
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxElementNames = new System.Windows.Forms.ComboBox();
			this.textBoxAttribPropName = new System.Windows.Forms.TextBox();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelComment = new System.Windows.Forms.Label();
			this.labelType = new System.Windows.Forms.Label();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxType
			// 
			this.comboBoxType.Location = new System.Drawing.Point(64, 72);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(200, 21);
			this.comboBoxType.TabIndex = 2;
			// 
			// comboBoxElementNames
			// 
			this.comboBoxElementNames.Location = new System.Drawing.Point(64, 10);
			this.comboBoxElementNames.Name = "comboBoxElementNames";
			this.comboBoxElementNames.Size = new System.Drawing.Size(200, 21);
			this.comboBoxElementNames.TabIndex = 0;
			// 
			// textBoxAttribPropName
			// 
			this.textBoxAttribPropName.Location = new System.Drawing.Point(64, 10);
			this.textBoxAttribPropName.Name = "textBoxAttribPropName";
			this.textBoxAttribPropName.Size = new System.Drawing.Size(200, 20);
			this.textBoxAttribPropName.TabIndex = 0;
			this.textBoxAttribPropName.Text = "";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Location = new System.Drawing.Point(64, 40);
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(200, 20);
			this.textBoxComment.TabIndex = 1;
			this.textBoxComment.Text = "";
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(16, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(40, 20);
			this.labelName.TabIndex = 6;
			this.labelName.Text = "Name";
			// 
			// labelComment
			// 
			this.labelComment.Location = new System.Drawing.Point(5, 40);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(59, 32);
			this.labelComment.TabIndex = 7;
			this.labelComment.Text = "Comment";
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(24, 72);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(32, 20);
			this.labelType.TabIndex = 8;
			this.labelType.Text = "Type";
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(48, 104);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.TabIndex = 3;
			this.buttonAdd.Text = "Add";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(128, 104);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// AddAttribPropMenuItemForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 133);
			this.Controls.Add(this.comboBoxElementNames);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.textBoxAttribPropName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddAttribPropMenuItemForm";
			this.Text = "Add Element Attribute or Property";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			if( formType == "Menu Item" )
			{
				attrib.setType(comboBoxType.Text);
				// A listed name is taken from the selection; a new name not in the list falls back
				// to the typed text.
				if (comboBoxElementNames.SelectedIndex >= 0)
					attrib.setName( (string)comboBoxElementNames.SelectedItem );
				else
					attrib.setName( comboBoxElementNames.Text );

				// In menu mode an empty comment keeps the attribute's existing comment, whereas
				// attribute and property mode below always overwrite it, even with "".
				if( textBoxComment.Text != "" )
					attrib.setComment(textBoxComment.Text);
			}
			else if( formType == "Attribute" || formType == "Property" )
			{
				attrib.setType(comboBoxType.Text);
				attrib.setName(textBoxAttribPropName.Text);
				attrib.setComment(textBoxComment.Text);
			}
			// The form's own result ends the dialog: a modal form hidden without one leaves the
			// other forms disabled under Mono.
			DialogResult = buttonAdd.DialogResult = DialogResult.OK;
			Hide();
		}

		private void comboBoxTypeClicked(object sender, EventArgs e)
		{
			comboBoxType.DroppedDown = true;
		}

		private void comboBoxElementNamesClicked(object sender, EventArgs e)
		{
			comboBoxElementNames.DroppedDown = true;
			// Reruns the name logic on click, so the type and comment label match whatever text is
			// already there.
			comboBoxElementNames_TextChanged(sender, e);
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = buttonCancel.DialogResult = DialogResult.Cancel;
			Hide();
		}

		private void updateElementNames(ArrayList list)
		{
			object[] arr = new object[list.Count];
			for (int i=0; i < list.Count; i++)
				arr[i] = (string)list[i];

			comboBoxElementNames.Items.AddRange(arr);
		}

		/// <summary>
		/// Sorts the typed name into new or existing. With items {"Button","Grid"}, typing "Grid"
		/// selects index 1, sets the type to element and makes the comment optional. Typing "Gri"
		/// finds no match, so the type is set to menu and the comment is marked required.
		/// </summary>
		private void comboBoxElementNames_TextChanged(object sender, System.EventArgs e)
		{
			if( comboBoxElementNames.Text == "" )
			{
				comboBoxType.SelectedIndex = -1;
				comboBoxType.Text = "";
			}
			else
			{
				//if a existing name, find it
				string name = comboBoxElementNames.Text;
				// Exact, case-sensitive match; the first equal item wins.
				for (int i = 0; i < comboBoxElementNames.Items.Count; i++)
				{
					if ((string)comboBoxElementNames.Items[i] == name)
					{
						comboBoxElementNames.SelectedIndex = i;
						break;
					}
				}

				if (name != (string)comboBoxElementNames.SelectedItem)
				{
					//a new name, select menu type, required comment
					labelComment.Text = "Comment (required)";
					comboBoxType.SelectedIndex = 0;//menu
					// Clearing a stale selection also blanks the combo text, so the typed name is
					// put back and the caret is moved to its end, letting the user keep typing.
					comboBoxElementNames.SelectedIndex = -1;
					comboBoxElementNames.Text = name;
					comboBoxElementNames.SelectionStart = comboBoxElementNames.Text.Length;
				}
				else if (comboBoxElementNames.SelectedIndex >= 0)
				{
					//an existing name, select element type, optional comment
					comboBoxType.SelectedIndex = 1;//element
					labelComment.Text = "Comment (optional)";
				}
			} // end of else combobox name not empty
		} // end of textchanged

		private void comboBoxElementNames_KeyUp(object sender, KeyEventArgs e)
		{
			int keyValue = e.KeyValue;
			// Key value 13 is Enter, which submits the form just as Add does.
			if (13 == keyValue)
				buttonAdd_Click(null, null);

		}

		private void comboBoxElementNames_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking from the drop-down list runs the same logic as typing.
			comboBoxElementNames_TextChanged(sender, e);
		}
	}
}
