using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security;
using XAMLEditor.Middleware;
using XAMLEditor.GUI;
using Attribute = XAMLEditor.Middleware.Attribute;

namespace XAMLEditor
{
	/// <summary>
	/// Summary description for AddElementForm.
	/// </summary>
	public class AddElementForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.ComboBox comboBoxParent;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Label labelComment;
		private System.Windows.Forms.Label labelParent;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonAddProperty;
		private System.Windows.Forms.Button buttonAddAttrib;
		private System.Windows.Forms.ListBox listBoxAttribute;
		private System.Windows.Forms.ListBox listBoxProperty;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string initialDirectory="";
		private string xmlDirectory="";
		private string elementsDetailsFile;
		private XAMLEditorGUI GUI;
		private string lastKey;
		private int lastIndex;
		private object[] elementNames;
		private System.ComponentModel.CancelEventHandler formClosingEH;

		private System.Collections.ArrayList Attributes;
		private System.Collections.ArrayList Parents;
		private System.Collections.ArrayList Strings;
		private System.Collections.ArrayList XAMLElementNames;
		private System.Windows.Forms.Button buttonRemoveAttrib;
		private System.Windows.Forms.Button buttonRemoveProperty;
		private System.EventHandler comboBoxParentClickedEH;
		private System.EventHandler comboBoxTypeClickedEH;
		private System.Windows.Forms.KeyEventHandler comboBoxParentTypedEH;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.ComboBox comboBoxType;

		public AddElementForm(string path, string file, XAMLEditorGUI editor, ArrayList Elements, Object[] enfcb)
		{
			initialDirectory=path;
			this.elementsDetailsFile=file;
			this.GUI=editor;
			Parents=Elements;
			this.elementNames=enfcb;
			this.xmlDirectory=initialDirectory+"xml";
			InitializeComponent();
			StartPosition=XAMLEditor.GUI.XAMLEditorGUI.dialogStartPosition;
			Location=XAMLEditor.GUI.XAMLEditorGUI.windowLocation;
			Attributes = new ArrayList();
			Strings = new ArrayList();
			XAMLElementNames = this.GUI.getXAMLElementNames();
			this.formClosingEH = new System.ComponentModel.CancelEventHandler(this.formClosing);
			
			//BEGIN COMBO BOX STUFF
			//add any events to the combo box after adding the 
			//items to the combo box otherwise the event is called
			//for each element added.
			this.updateParents(Parents);
			this.comboBoxParentTypedEH = new System.Windows.Forms.KeyEventHandler(this.comboBoxParentTyped);
			this.comboBoxParent.KeyUp += this.comboBoxParentTypedEH;
			this.comboBoxParentClickedEH = new System.EventHandler(this.comboBoxParentClicked);
			this.comboBoxParent.Click += this.comboBoxParentClickedEH;
			this.comboBoxTypeClickedEH = new System.EventHandler(this.comboBoxTypeClicked);
			this.comboBoxType.Click += this.comboBoxTypeClickedEH;
			//END COMBO BOX STUFF
		}

		//makes sure drop down shows up when comboBox is clicked
		private void comboBoxParentClicked(object sender, System.EventArgs e)
		{
			comboBoxParent.DroppedDown=true;
		}

		//makes sure drop down shows up when comboBox is clicked
		private void comboBoxTypeClicked(object sender, System.EventArgs eventArgs)
		{
			comboBoxType.DroppedDown=true;
		}

		//selects matching entry from dropdown box as the user types the value
		private void comboBoxParentTyped(object sender, KeyEventArgs e)
		{
			// The text is cleared on every key release, so only the most recent key decides the
			// match and earlier letters do not build up.
			comboBoxParent.Text="";//if you don't clear the box it shows the letters underneath 
									//the word because it is not an overwrite action just an place an action
			int theKey=e.KeyValue;
			int theStart=0;
			//for some reason all the lower case letters of am given by the CompareTo
			//function to be greater than all the upper case letters in comparison
			//for teh case of mapping to complete words...so I made all to lower case
			//in the list of strings only.
			if(theKey>=32&&theKey<=126)//32-126 are characters I want to accept
			{
				char theChar=Convert.ToChar(theKey);
				string theString = Convert.ToString(theChar);
				string theCurrentString=comboBoxParent.Text;
				// Pressing the same key again moves on to the next entry that starts with that
				// letter, rather than landing on the first one again.
				if(lastKey==theString)//if the same key was typed twice in a row
				{
					theStart=lastIndex+1;
				}
				// Wraps back to the top after the last entry. Parents must not be empty, or
				// Parents[0] below fails.
				if(theStart==Parents.Count)//makes sure you don't go off the end
				{
					theStart=0;
				}
				
				//this code presumes that parents is already alphabetized
				//and added forlowering upper to lower so it has a 
				//greater effect as described above.				
				string theFirstLetter=Convert.ToString(((string)Parents[theStart])[0]).ToUpper();
				// When the entry at the start position already comes after the typed letter, the
				// search restarts from the top so that earlier matches are not missed.
				int theMyDiff=theFirstLetter.CompareTo(theString);
				if(theMyDiff>0)//you started behind the needed entry, go back to the top
				{
					theStart=0;
				}
				
				//go through all the elements in the list, start at the last key press
				//startnig value of for loop could be 0 because we want to move from 
				//top of list to end of list...try to find match.
				//the first match, and only the first match gets to be those
				//selected 9before updating the combo box value.  I had to call this function,
				//copy it outside and paste it here because something about the
				//type conversion to a ComboBox restricted me from calling the setSelectedValue
				//that works on actual ListBoxes.
				for(int j=theStart; j<Parents.Count; j++)
				{					
					// Compares upper case against upper case, so typing "b" or "B" finds the same
					// entries.
					if(((string)Parents[j]).ToUpper().StartsWith(theString))
					{ 
						this.comboBoxParent.SelectedIndex= j;//get index to listBox item
						lastIndex=j;//gets index to apply towards the current
						break;
					}
				}
				//allows you to see if the last key press was the same key as this the current key press.
				lastKey=theString;//new lastKey
			}
		}
		
		//makes sure that if the text is changed on the selectedItem, that it is
		//applied to the entire element in the comboBox.
		private void comboBoxParentChanged(object sender, System.EventArgs e)
		{
			if(comboBoxParent.Text=="")
			{
				comboBoxParent.SelectedIndex = -1; 
			}
			else if(comboBoxParent.Text!=((string)comboBoxParent.SelectedItem))
			{
				string currentSelection= comboBoxParent.Text;
				for(int i=0; i<Parents.Count; i++)
				{					
					// Matching here is done in lower case, so text that contains capital letters
					// never matches.
					if(((string)Parents[i]).ToLower().StartsWith(currentSelection))
					{ 
						comboBoxParent.SelectedIndex=i;
						break;//match made, can't look anymore
					}
				}
			}
		}
		private void formClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the window is turned into a hide through the cancel path, which lets the
			// same form instance be shown again.
			e.Cancel=true;
			buttonCancel_Click(sender, null);
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddElementForm));
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.comboBoxParent = new System.Windows.Forms.ComboBox();
			this.labelName = new System.Windows.Forms.Label();
			this.labelComment = new System.Windows.Forms.Label();
			this.labelParent = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonAddProperty = new System.Windows.Forms.Button();
			this.buttonAddAttrib = new System.Windows.Forms.Button();
			this.listBoxAttribute = new System.Windows.Forms.ListBox();
			this.listBoxProperty = new System.Windows.Forms.ListBox();
			this.buttonRemoveAttrib = new System.Windows.Forms.Button();
			this.buttonRemoveProperty = new System.Windows.Forms.Button();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(64, 8);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(200, 20);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.Text = "";
			// 
			// textBoxComment
			// 
			this.textBoxComment.Location = new System.Drawing.Point(64, 56);
			this.textBoxComment.Name = "textBoxComment";
			this.textBoxComment.Size = new System.Drawing.Size(200, 20);
			this.textBoxComment.TabIndex = 1;
			this.textBoxComment.Text = "";
			// 
			// comboBoxParent
			// 
			this.comboBoxParent.Location = new System.Drawing.Point(64, 88);
			this.comboBoxParent.Name = "comboBoxParent";
			this.comboBoxParent.Size = new System.Drawing.Size(200, 21);
			this.comboBoxParent.TabIndex = 2;
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(24, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(40, 20);
			this.labelName.TabIndex = 6;
			this.labelName.Text = "Name";
			// 
			// labelComment
			// 
			this.labelComment.Location = new System.Drawing.Point(0, 56);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(59, 20);
			this.labelComment.TabIndex = 7;
			this.labelComment.Text = "Comment";
			// 
			// labelParent
			// 
			this.labelParent.Location = new System.Drawing.Point(16, 88);
			this.labelParent.Name = "labelParent";
			this.labelParent.Size = new System.Drawing.Size(43, 20);
			this.labelParent.TabIndex = 8;
			this.labelParent.Text = "Parent";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(136, 304);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(48, 304);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 23);
			this.buttonAdd.TabIndex = 5;
			this.buttonAdd.Text = "Add Element";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonAddProperty
			// 
			this.buttonAddProperty.Location = new System.Drawing.Point(144, 120);
			this.buttonAddProperty.Name = "buttonAddProperty";
			this.buttonAddProperty.Size = new System.Drawing.Size(56, 32);
			this.buttonAddProperty.TabIndex = 4;
			this.buttonAddProperty.Text = "Add Property";
			this.buttonAddProperty.Click += new System.EventHandler(this.buttonAddProperty_Click);
			// 
			// buttonAddAttrib
			// 
			this.buttonAddAttrib.Location = new System.Drawing.Point(8, 120);
			this.buttonAddAttrib.Name = "buttonAddAttrib";
			this.buttonAddAttrib.Size = new System.Drawing.Size(56, 32);
			this.buttonAddAttrib.TabIndex = 3;
			this.buttonAddAttrib.Text = "Add Attribute";
			this.buttonAddAttrib.Click += new System.EventHandler(this.buttonAddAttrib_Click);
			// 
			// listBoxAttribute
			// 
			this.listBoxAttribute.Location = new System.Drawing.Point(8, 160);
			this.listBoxAttribute.Name = "listBoxAttribute";
			this.listBoxAttribute.Size = new System.Drawing.Size(120, 134);
			this.listBoxAttribute.TabIndex = 9;
			// 
			// listBoxProperty
			// 
			this.listBoxProperty.Location = new System.Drawing.Point(144, 160);
			this.listBoxProperty.Name = "listBoxProperty";
			this.listBoxProperty.Size = new System.Drawing.Size(120, 134);
			this.listBoxProperty.TabIndex = 10;
			// 
			// buttonRemoveAttrib
			// 
			this.buttonRemoveAttrib.Location = new System.Drawing.Point(72, 120);
			this.buttonRemoveAttrib.Name = "buttonRemoveAttrib";
			this.buttonRemoveAttrib.Size = new System.Drawing.Size(56, 32);
			this.buttonRemoveAttrib.TabIndex = 11;
			this.buttonRemoveAttrib.Text = "Remove Attribute";
			this.buttonRemoveAttrib.Click += new System.EventHandler(this.buttonRemoveAttrib_Click);
			// 
			// buttonRemoveProperty
			// 
			this.buttonRemoveProperty.Location = new System.Drawing.Point(208, 120);
			this.buttonRemoveProperty.Name = "buttonRemoveProperty";
			this.buttonRemoveProperty.Size = new System.Drawing.Size(56, 32);
			this.buttonRemoveProperty.TabIndex = 12;
			this.buttonRemoveProperty.Text = "Remove Property";
			this.buttonRemoveProperty.Click += new System.EventHandler(this.buttonRemoveProperty_Click);
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(24, 32);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(40, 20);
			this.labelType.TabIndex = 14;
			this.labelType.Text = "Type";
			// 
			// comboBoxType
			// 
			this.comboBoxType.Location = new System.Drawing.Point(64, 32);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(200, 20);
			this.comboBoxType.TabIndex = 13;
			this.comboBoxType.Text = "";
			this.comboBoxType.Items.AddRange(new object[] {
															   "nonXAML",
															   "XAML"});
			this.comboBoxType.SelectedIndex = 1;
			// 
			// AddElementForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 333);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.buttonRemoveProperty);
			this.Controls.Add(this.buttonRemoveAttrib);
			this.Controls.Add(this.listBoxProperty);
			this.Controls.Add(this.listBoxAttribute);
			this.Controls.Add(this.buttonAddAttrib);
			this.Controls.Add(this.buttonAddProperty);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.labelParent);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.comboBoxParent);
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.textBoxName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AddElementForm";
			this.Text = "Add Element to XML File";
			this.ResumeLayout(false);

		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			// Starts as None so the dialog stays open on every failure path; it is set to OK only
			// once the element has been written.
			this.buttonAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			//first check to see if the element is already in the list..if it is show warning
			for (int i = 0; i < elementNames.Length; i++)
				if (this.textBoxName.Text == (String)elementNames[i])
				{
					this.GUI.setStatusLine("Element not added. Element already exists.");
					Dialog alert = new Dialog("Element not added. Element already exists.");
					alert.ShowDialog();				    
					this.DialogResult=this.buttonAdd.DialogResult;   
					return;
				}
			//proceed when element is not already in the list
			//now check other input for data
			bool dataFilled = false;
			
			// Name, parent and comment must all be filled in; the attribute list may be empty.
			if (this.textBoxName.Text != "" && this.comboBoxParent.SelectedIndex > -1 && this.textBoxComment.Text != "")
				dataFilled = true;
			
			if (dataFilled && this.comboBoxType.SelectedIndex>-1)
			{
				FileStream fs = new FileStream(xmlDirectory+elementsDetailsFile,FileMode.Open, FileAccess.ReadWrite);
				// Moves back over the last 11 bytes of the file so the new element overwrites
				// them; the closing "</elements>" tag is written again at the end. The count
				// assumes the file ends in exactly that tag and nothing else.
				fs.Seek(-11, SeekOrigin.End);
				String str="";
				// The typed name and comment are escaped for XML, so a quote, & or < stays text.
				this.Strings.Add("\t<element name=\""+SecurityElement.Escape(this.textBoxName.Text)+"\" type=\""+(string)this.comboBoxType.SelectedItem+"\" comment=\""+SecurityElement.Escape(this.textBoxComment.Text)+"\">\n");
				this.Strings.Add("\t\t<parent name=\""+(String)this.comboBoxParent.SelectedItem+"\"/>\n");
				for (int i = 0; i < Attributes.Count; i++)
				{
					Attribute temp = (Attribute) this.Attributes[i];
					//make sure tha attrib is not missing any information
					//-can have no type and no parent
					//-can't have no comment and no name but no comment to 
					//go with a name is name is nothing.
					if (temp.getType()!="" && temp.getName()!="" && temp.getComment()!="")
					{
						String value="";
						if (temp.getValue()=="Attribute")
							value="attribute";
						else if (temp.getValue()=="Property")
							value="property";
			
						this.Strings.Add("\t\t<"+value+" type=\""+temp.getType()+"\" name=\""+SecurityElement.Escape(temp.getName())+"\" comment=\""+SecurityElement.Escape(temp.getComment())+"\"/>\n");
					}
					else
						this.GUI.setStatusLine("Attribute "+temp.getName()+" not added due to not all information was provided.");
				}
				this.Strings.Add("\t</element>\n");
				this.Strings.Add("</elements>");

				//write to the file
				for(int i=0; i<Strings.Count; i++)
				{
					str=((string)Strings[i]);
					// The file is read as UTF-8, as XML without a declaration is.
					Byte[] temp = System.Text.Encoding.UTF8.GetBytes(str);
					fs.Write(temp, 0, temp.Length);
					str="";
				}
				//clear the ArrayList for other use
				this.Strings.RemoveRange(0, Strings.Count);
				fs.Close();
				//alphabetize list and update set of parents to be displayed
				//in other menu formats; the form's result is set before it hides (see AddCategoryForm)
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Hide();
				// The new name is added to the shared parent list and sorted again, because the
				// typing search in comboBoxParentTyped relies on that list being in alphabetical
				// order.
				this.Parents.Add(this.textBoxName.Text);
				this.Parents.Sort();
				this.updateParents(this.Parents);

				if(((string)this.comboBoxType.SelectedItem)=="XAML")
				{
					this.XAMLElementNames.Add(this.textBoxName.Text);
					this.XAMLElementNames.Sort();
				}
				//gui level message
				this.GUI.setStatusLine("Element "+this.textBoxName.Text+" was added to file "+this.xmlDirectory+this.elementsDetailsFile);
				this.buttonAdd.DialogResult=System.Windows.Forms.DialogResult.OK;
				clearForm();
			}
			else
			{	
				this.GUI.setStatusLine("Element not added due to not all information was provided.");
				Dialog alert = new Dialog("Element not added due to not all information was provided.");
				alert.ShowDialog();
			}
			this.DialogResult=this.buttonAdd.DialogResult;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{  
			this.buttonCancel.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.DialogResult=this.buttonCancel.DialogResult;
			this.clearForm();
			this.Hide();
		}

		private void buttonAddAttrib_Click(object sender, System.EventArgs e)
		{
			this.AddAttribProp("Attribute");
		}

		private void buttonAddProperty_Click(object sender, System.EventArgs e)
		{
			this.AddAttribProp("Property");
		}

		private void AddAttribProp(String type)
		{
			String alertDialogMsg = "none";
			Attribute temp = new Attribute();
			temp.setValue(type);
			AddAttribPropMenuItemForm attrib = new AddAttribPropMenuItemForm(null, temp);
			attrib.ShowDialog();
			// The sub-dialog fills in temp directly; name, type and comment are checked in that
			// order, and only the first one missing is reported.
			if (temp.getName() != "")
			{
				if (temp.getType() != "")
				{
					if (temp.getComment() != "")
					{
						if (type == "Attribute")
							this.listBoxAttribute.Items.Add(temp.getName());
						else if (type == "Property")
							this.listBoxProperty.Items.Add(temp.getName());
						this.Attributes.Add(temp);
					}
					else
						alertDialogMsg = "Comment";
				}
				else
					alertDialogMsg = "Type";
			}
			else
				alertDialogMsg = "Name";

			if (alertDialogMsg != "none")
			{
				Dialog alert = new Dialog(type + " was missing " + alertDialogMsg + " so it was not saved.");
				alert.ShowDialog();
			}
			attrib.Dispose();
			attrib.Close();
		}

		//overwrite updateParents so that the ability to add elements is the same
		//as the ability to remove elements on the same criteria.
		public void updateParents(ArrayList list)
		{
			// Allocates one slot more than the list so that "NONE" always comes last in the parent
			// choices, after the sorted names.
			object[] temp = new Object[list.Count+1];
			for (int i = 0; i < list.Count; i++)
			{
				temp[i]=(String)list[i];
			}
			temp[list.Count] ="NONE";
			// elementNames is replaced as well, so the duplicate check in buttonAdd_Click also
			// sees names added during this session.
			elementNames=temp;
			this.comboBoxParent.Items.Clear();
			this.comboBoxParent.Items.AddRange(temp);
		}

		private void clearForm()
		{
			this.textBoxComment.Text = "";
			this.textBoxName.Text = "";
			this.listBoxAttribute.Items.Clear();
			this.listBoxProperty.Items.Clear();
			
			// Attributes not yet saved are disposed and dropped, so cancelling or finishing an add
			// leaves nothing for the next element.
			for (int i = 0; i < this.Attributes.Count; i++)
			{
				((Attribute) this.Attributes[i]).Dispose();
			}
			this.Attributes.RemoveRange(0,this.Attributes.Count);
			this.comboBoxParent.Text="";
			this.comboBoxParent.SelectedIndex=-1;
		}

		private void buttonRemoveAttrib_Click(object sender, System.EventArgs e)
		{
			this.removeAttribProperty(this.listBoxAttribute);
		}

		private void buttonRemoveProperty_Click(object sender, System.EventArgs e)
		{
			this.removeAttribProperty(this.listBoxProperty);
		}

		//common code for removing both attribs and properties
		private void removeAttribProperty(ListBox box)
		{
			int temp = box.SelectedIndex;
			if (temp >= 0)
			{
				String str = (string)box.SelectedItem;
				for (int i = 0; i < Attributes.Count; i++)
				{
					// Removes the first attribute that has the selected name. If an attribute and
					// a property share a name, the one found first is removed, which may belong to
					// the other list.
					if (((Attribute)Attributes[i]).getName() == str)
					{
						Attributes.RemoveAt(i);
						break;
					}
				}
				box.SelectedIndex = -1;
				box.Items.RemoveAt(temp);
			}
			else
			{
				Dialog m = new Dialog("Please select a menu item before clicking the Remove button."); 
				m.ShowDialog();
			}
		}

	}
}
