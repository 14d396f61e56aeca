using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using XAMLEditor.Data;
using XAMLEditor.Middleware;
using XAMLEditor.GUI;

namespace XAMLEditor
{
	/// <summary> Dialog window for deleting different types of elements from the application.</summary>
	public class DeleteForm : System.Windows.Forms.Form
	{
		/// <summary>This is the list of elements being added to the application</summary>
		private System.Collections.ArrayList listNames;
		/// <summary>This is an arry of categories that cannot be deleted</summary>
		private string[] permanentCategoryNames = new String[] { "File", "Setup", "Help", "Shutdown" };
		/// <summary>The name of the file that this element will be put in</summary>
		private string detailsFile;
		/// <summary>This is the default name of the element to be added</summary>
		private string elementName;
		/// <summary>This is the name of the xml node that represents this element</summary>
		private string elementTag = "";
		/// <summary>The type of element being added</summary>
		private formType formType = formType.NULL;
		/// <summary>This is the operation the form is being used for</summary>
		private formOperation formOperation = formOperation.NULL;
		/// <summary>The category the menu item is being added to</summary>
		private string menuItemCategory = "NA";
		/// <summary>The category from the GUI is being used in</summary>
		private char[] selectedCategory;
		/// <summary>This is the GUI which creates XAML based on the users specifications</summary>
		private XAMLEditorGUI GUI;
		/// <summary>This is the previous key the user has pressed when using alphabetic shortcuts
		/// to sort through the drop-down lists. This provides support for cycling through
		/// the elements above the current element</summary>
		private string lastKey;
		/// <summary>The index of the element that was last shown when using alphabetic
		/// shortcuts to sort through the drop-down lists</summary>
		private int lastIndex;

		private System.Windows.Forms.ComboBox comboBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary> Required designer variable.</summary>
		private System.ComponentModel.Container components = null;
		/// <summary> The EventHandler for the comboBoxName click function</summary>
		private System.EventHandler comboBoxNameClickedEH;

		/// <summary>This constructor is used to create a form which is intialized with
		/// all of the values which can be deleted from the list </summary>
		/// <param name="file">The file which is currently being edited</param>
		/// <param name="editor">The GUI which is currently being used</param>
		/// <param name="list">The list with the global information nodes for this file</param>
		public DeleteForm(string file, XAMLEditorGUI editor, ArrayList list)
		{
			// The list is kept by reference, so deletions made here also change the caller's list.
			detailsFile = file;
			GUI = editor;
			listNames = list;
			// Only the file name without extension picks the type, e.g. "categories.xml" gives
			// CATEGORY; any other name leaves formType NULL and elementTag empty.
			string fileName = Path.GetFileNameWithoutExtension(file);
			if (fileName == "categories"){
				elementTag = "category";
				formType = formType.CATEGORY;
				this.Text = "Delete Menu Category";
			}
			else if (fileName == "elements"){
				elementTag = "element";
				formType = formType.ELEMENT;
				this.Text = "Delete Element";
			}
			// The controls must exist before the list is loaded into comboBoxName below.
			InitializeComponent();
			this.StartPosition = XAMLEditorGUI.dialogStartPosition; 
			this.Location = XAMLEditorGUI.windowLocation;
			// For categories the list must hold each of the four permanent names exactly once, so
			// the array of list.Count - 4 slots fits the rest; e.g. 10 names give 6 items.
			updateListNames(listNames);
			comboBoxNameClickedEH = new System.EventHandler(comboBoxNameClicked);
			comboBoxName.Click += comboBoxNameClickedEH;
			comboBoxName.TextChanged += new System.EventHandler(this.comboBoxName_TextChanged);
			comboBoxName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxName_KeyUp);
		}

		/// <summary> Sets the type of element that this form will operate with.</summary>
		public void changeFormType(formType type)
		{
			this.formType = type;
			if(type == Data.formType.CATEGORY)
				elementTag = "category";
			else if (type == Data.formType.ELEMENT)
				elementTag = "element";
			else {
				// MENUITEM, ATTRIBPROP, ATTRIBUTE and PROPERTY return before the drop-down is
				// refreshed, and ATTRIBPROP keeps the previous elementTag.
				if (type == Data.formType.MENUITEM){
					elementTag = "menuItem";
					return;
				}
				if (type == Data.formType.ATTRIBPROP)
					return;
				if (type == Data.formType.ATTRIBUTE){
					elementTag = "attribute";
					return;
				}
				if (type == Data.formType.PROPERTY){
					elementTag = "property";
					return;
				}
			}
			updateListNames(listNames);
		}

		/// <summary> This is the event handler to open the drop-down list of the comboBoxName</summary>

		private void comboBoxNameClicked(object sender, EventArgs e){
			comboBoxName.DroppedDown = true;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeleteForm));
			this.comboBoxName = new System.Windows.Forms.ComboBox();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxName
			// 
			this.comboBoxName.Location = new System.Drawing.Point(64, 10);
			this.comboBoxName.Name = "comboBoxName";
			this.comboBoxName.Size = new System.Drawing.Size(200, 20);
			this.comboBoxName.TabIndex = 0;
			this.comboBoxName.Text = null;

			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(16, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(40, 20);
			this.labelName.TabIndex = 6;
			this.labelName.Text = "Name";
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(48, 104);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			buttonDelete.DialogResult = DialogResult.OK;
			// 
			// buttonSelect
			// 
			this.buttonSelect.Location = new System.Drawing.Point(48, 104);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.TabIndex = 3;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			this.buttonSelect.Visible = false;
			buttonSelect.DialogResult = DialogResult.OK;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(128, 104);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			buttonCancel.DialogResult = DialogResult.Cancel;
			// 
			// DeleteForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 133);
			this.Controls.Add( this.buttonCancel);
			this.Controls.Add( this.buttonSelect);
			this.Controls.Add( this.buttonDelete);
			this.Controls.Add( this.labelName);
			this.Controls.Add( this.comboBoxName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DeleteForm";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>This method is the event handler for the delete button on this form </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e){
			// With nothing selected the form still clears and closes with OK.
			if (comboBoxName.SelectedItem != null)
				DeleteItem((string)comboBoxName.SelectedItem);
			clearForm();
			this.DialogResult = buttonDelete.DialogResult;
			this.Hide();
		}

		/// <summary>This method is the event handler for the select button on this form </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e){
			// With nothing selected the dialog stays open.
			if (comboBoxName.SelectedItem != null){
				string selected = comboBoxName.SelectedItem.ToString();
				// The name is written into the caller's array from index 0, so the caller sees the
				// choice; the array must be at least as long as the name.
				selected.CopyTo(0, this.selectedCategory, 0, selected.Length);
				clearForm();
				this.DialogResult = buttonSelect.DialogResult;
				this.Hide();
			}
		}

		/// <summary> This method sets up this form to use the delete or select operations.
		/// This form will function differently based on the operation set. </summary>
		/// <param name="op">The operations to be used with this form</param>
		public void selectFormOperation(formOperation op, char[] category){
			formOperation = op;
			// A null category keeps the array set by an earlier call.
			if(category != null){
				selectedCategory = category;
			}
			if (op == Data.formOperation.SELECT){
				if (this.formType == Data.formType.CATEGORY)
					this.Text = "Select A Category";
				else if (this.formType == Data.formType.ELEMENT || this.formType == Data.formType.ATTRIBPROP)
					this.Text = "Select An Element";

				this.buttonDelete.Visible = false;
				this.buttonSelect.Visible = true;
			}
			else if (op == Data.formOperation.DELETE){
				// The trimmed category text becomes the element name that DeleteItem puts into an
				// attribute's value.
				if (category != null)
					this.elementName = (new string(category)).Trim();

				if (this.formType == Data.formType.CATEGORY)
					this.Text = "Delete Menu Category";
				else if (this.formType == Data.formType.MENUITEM)
					this.Text = "Delete A Menu Item";
				else if (this.formType == Data.formType.ELEMENT)
					this.Text = "Delete An Element";
				else if (this.formType == Data.formType.ATTRIBUTE)
					this.Text = "Delete An Element Attribute";
				else if (this.formType == Data.formType.PROPERTY)
					this.Text = "Delete An Element Property";

				this.buttonDelete.Visible = true;
				this.buttonSelect.Visible = false;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e){
			// This depends on the exact title set by selectFormOperation for category selection.
			if (this.Text == "Select A Category")
				this.selectedCategory.Initialize();
			clearForm();
			this.DialogResult = buttonCancel.DialogResult;
			this.Hide();
		}

		/// <summary>Resets this form fo its initial values</summary>
		private void clearForm(){
			comboBoxName.Text = null;
			comboBoxName.SelectedIndex = -1;
		}

		/// <summary> This method deletes the selected item from this detail file or from the GUI display, depending
		/// on the formType field </summary>
		private void DeleteItem(string itemToDelete){
			if (formType == Data.formType.MENUITEM || formType == Data.formType.CATEGORY || formType == Data.formType.ELEMENT){
				if (formType == Data.formType.CATEGORY || formType == Data.formType.ELEMENT)
					menuItemCategory = "NA";
				else
					menuItemCategory = (new string(selectedCategory)).Trim();
				// The name leaves the list only when the file operation reports success.
				if(GUI.fileOps(itemToDelete, operationType.DELETE, detailsFile, elementTag, menuItemCategory)){
					listNames.Remove(itemToDelete);
					updateListNames(listNames);
				}
				// Reset so a later category delete does not carry this menu category.
				menuItemCategory = "NA";
			}
			else if (formType == Data.formType.ATTRIBUTE || formType == Data.formType.PROPERTY){
				// The attribute carries the element as its value, the item as its name and the tag
				// as its type; the drop-down is not refreshed on this path.
				XAMLEditor.Middleware.Attribute at = new XAMLEditor.Middleware.Attribute();
				at.setValue(elementName);
				at.setName(itemToDelete);
				at.setType(elementTag);
				GUI.updateElement(at, formType, operationType.DELETE);
			}
		}

		/// <summary> This methods resets the drop down list with the proper elements
		/// taken out, based on the formType field </summary>
		/// <param name="list">The new list of permanent elements</param>
		public void updateListNames(ArrayList list){
			listNames = list;
			int j = 0;
			bool b;
			object[] items = null;
			if (formType == Data.formType.CATEGORY)
				items = new object[list.Count - permanentCategoryNames.Length];
			else
				items = new object[list.Count];
			for (int i = 0; i < list.Count; i++){
				if (formType == Data.formType.CATEGORY){
					b = true;
					for (int k = 0; k < permanentCategoryNames.Length; k++){
						if (permanentCategoryNames[k] == (string)list[i]){
							b = false;
							break;
						}
					}
					if (b)
						items[j++] = (string)list[i];
				}
				else
					items[i] = (string)list[i];
			}
			comboBoxName.Items.Clear();
			if(items.Length > 0){
				comboBoxName.Items.AddRange(items);
			}
		}

		/// <summary> This method handles the highlighting of relevent items in the drop-down list of this form</summary>

		private void comboBoxName_TextChanged(object sender, System.EventArgs e){
			if (comboBoxName.Text == "" || comboBoxName.Text == null){
				// Empty text clears the selection only when there is more than one item.
				if (comboBoxName.Items.Count > 1)
					comboBoxName.SelectedIndex = -1;
			}
			else if (comboBoxName.Text != (string)comboBoxName.SelectedItem){
				string selection = comboBoxName.Text;
				for (int i = 0; i < comboBoxName.Items.Count; i++){
					// Stops at the first item whose text starts with the typed text, in any case.
					if (((string)comboBoxName.Items[i]).ToLower().StartsWith(selection.ToLower())){
						comboBoxName.SelectedIndex = i;
						break;
					}
					else
						comboBoxName.Text = null;
				}
			}
		}

		/// <summary> This method allows the alphabetic scrolling shortcuts to function in this form</summary>

		private void comboBoxName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e){
			// 32 to 126 is printable ASCII. For letter keys KeyValue is the upper-case code, e.g.
			// 'a' gives 65, "A", which is why items are upper-cased below.
			int value = e.KeyValue;
			int initialIndex = 0;
			//Shows that the key pressed was an ascii character
			if (value >= 32 && value <= 126 && comboBoxName.Items.Count > 0){
				
				char ch = Convert.ToChar(value);
				string selection = Convert.ToString(ch);
				// Pressing the same key again starts after the last match, wrapping to 0; e.g.
				// with 5 items and lastIndex 4, or fewer items since, the search restarts at 0.
				if (lastKey == selection){
					initialIndex = lastIndex + 1;
					if (initialIndex >= comboBoxName.Items.Count)
						initialIndex = 0;
				}
				
				string firstItem = Convert.ToString(((string)comboBoxName.Items[initialIndex])[0]);
				string firstItemUpper = firstItem.ToUpper();
				// If the start item's first letter sorts after the key, searching begins at the
				// top; e.g. start item "Zoom" with key "B" restarts at 0.
				int temp = firstItemUpper.CompareTo(selection);
				if (temp > 0)
					initialIndex = 0;
				for (int i = initialIndex; i < comboBoxName.Items.Count; i++){
					if (((string)comboBoxName.Items[i]).ToUpper().StartsWith(selection)){
						comboBoxName.SelectedIndex = i;
						lastIndex = i;
						break;	
					}
					else
						comboBoxName.Text = null;
				}
				// Remembered even when nothing matched.
				lastKey = selection;
			}
			else if (13 == value){
				if (formOperation == XAMLEditor.Data.formOperation.SELECT)
					this.buttonSelect_Click(null, null);
				else if (formOperation == XAMLEditor.Data.formOperation.DELETE)
					this.buttonDelete_Click(null, null);
			}
		}
	}
}
