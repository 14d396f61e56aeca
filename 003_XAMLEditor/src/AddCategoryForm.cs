using System;
using System.Drawing;
using System.Collections;
using System.Security;
using System.ComponentModel;
using System.Windows.Forms;
using XAMLEditor.GUI;
using XAMLEditor.Middleware;


namespace XAMLEditor
{
    /// <summary>
    /// Summary description for AddCategoryForm.
    /// </summary>
    public class AddCategoryForm : System.Windows.Forms.Form
    {
        private XAMLEditorGUI GUI; //calling XAMLEditorGUI object
        private string filePath = ""; //default file path
        private string[] categories; //list of categories (used to check to see if current catagory entry already exists)
        private bool successful; //indicates if category was successfully completed (all info entered)
        private string missingInfo; //indicates name of missing information preventing category to be successful
        private ArrayList XAMLElementNames; //xaml element names
        private ArrayList CategoryNames; //names of exisiting categories
        private ArrayList ElementNames; //names of existing elements
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelComment;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAddCategory;
        private System.Windows.Forms.Button buttonAddMenuItem;
        private System.Windows.Forms.ListBox listBoxMenuItems;
        private System.Windows.Forms.Button buttonRemoveMenuItem;
        //list of menu item elements to be added to xml file
        private ArrayList MenuItems; //created from attribute dialog box, & list is reset each time add Category button is clicked
        private ArrayList Strings; //initially entire category info is in this, passed back to XAMLEditorGui to be added to xml file
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AddCategoryForm( string path, XAMLEditorGUI editor, ArrayList catList, ArrayList elementList )
        {
            filePath = path;
            GUI = editor;
            CategoryNames = catList;
            ElementNames = elementList;
            
            // The element names are read once when the form is constructed, so later changes in
            // the editor are not shown in this dialog.
            XAMLElementNames = GUI.getXAMLElementNames();
            // This must run before any click handler, because buttonAdd_Click reads the categories
            // array and would fail if it were null.
            updateCategories();

            InitializeComponent();

            //set form location & size
            this.StartPosition = XAMLEditorGUI.dialogStartPosition;
            this.Location = XAMLEditorGUI.windowLocation;

            //create array of menu items
            MenuItems = new ArrayList();

            //create an array list of xml file strings to give to gui to add to xml file
            Strings = new ArrayList();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddCategoryForm));
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.labelComment = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAddCategory = new System.Windows.Forms.Button();
            this.buttonAddMenuItem = new System.Windows.Forms.Button();
            this.listBoxMenuItems = new System.Windows.Forms.ListBox();
            this.buttonRemoveMenuItem = new System.Windows.Forms.Button();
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
            this.textBoxComment.Location = new System.Drawing.Point(64, 40);
            this.textBoxComment.Name = "textBoxComment";
            this.textBoxComment.Size = new System.Drawing.Size(200, 20);
            this.textBoxComment.TabIndex = 1;
            this.textBoxComment.Text = "";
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
            this.labelComment.Location = new System.Drawing.Point(0, 40);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(59, 20);
            this.labelComment.TabIndex = 5;
            this.labelComment.Text = "Comment";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(120, 224);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonAddCategory
            // 
            this.buttonAddCategory.Location = new System.Drawing.Point(24, 224);
            this.buttonAddCategory.Name = "buttonAddCategory";
            this.buttonAddCategory.Size = new System.Drawing.Size(88, 23);
            this.buttonAddCategory.TabIndex = 4;
            this.buttonAddCategory.Text = "Add Category";
            this.buttonAddCategory.Click += new System.EventHandler(this.buttonAdd_Click);
            this.buttonAddCategory.DialogResult = System.Windows.Forms.DialogResult.None;
            // 
            // buttonAddMenuItem
            // 
            this.buttonAddMenuItem.Location = new System.Drawing.Point(40, 72);
            this.buttonAddMenuItem.Name = "buttonAddMenuItem";
            this.buttonAddMenuItem.Size = new System.Drawing.Size(96, 23);
            this.buttonAddMenuItem.TabIndex = 2;
            this.buttonAddMenuItem.Text = "Add Menu Item";
            this.buttonAddMenuItem.Click += new System.EventHandler(this.buttonAddMenuItem_Click);
            // 
            // listBoxMenuItems
            // 
            this.listBoxMenuItems.Location = new System.Drawing.Point(56, 104);
            this.listBoxMenuItems.Name = "listBoxMenuItems";
            this.listBoxMenuItems.Size = new System.Drawing.Size(120, 108);
            this.listBoxMenuItems.TabIndex = 0;
            // 
            // buttonRemoveMenuItem
            // 
            this.buttonRemoveMenuItem.Location = new System.Drawing.Point(144, 72);
            this.buttonRemoveMenuItem.Name = "buttonRemoveMenuItem";
            this.buttonRemoveMenuItem.Size = new System.Drawing.Size(112, 23);
            this.buttonRemoveMenuItem.TabIndex = 3;
            this.buttonRemoveMenuItem.Text = "Remove Menu Item";
            this.buttonRemoveMenuItem.Click += new System.EventHandler(this.buttonRemoveMenuItem_Click);
            // 
            // AddCategoryForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(272, 253);
            this.Controls.Add(this.buttonRemoveMenuItem);
            this.Controls.Add(this.listBoxMenuItems);
            this.Controls.Add(this.buttonAddMenuItem);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAddCategory);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxComment);
            this.Controls.Add(this.textBoxName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddCategoryForm";
            this.Text = "Add Category to XML File";
            this.ResumeLayout(false);

        }
        #endregion

        // BUTTON CLICK METHODS
        //------------------------------------------------------------------------------
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            int i; //counter
            Dialog dlg;

            //check to make sure category doesn't exists already
            for (i = 0; i < categories.Length; i++)
                if (textBoxName.Text == categories[i])
                {
                    GUI.setStatusLine("Category not added. Category already exists.");

                    dlg = new Dialog("Category not added. Category already exists.");
                    dlg.ShowDialog();

                    // Add Category uses DialogResult.None, so a duplicate name leaves the form
                    // open for the user to correct instead of closing it.
                    this.DialogResult = buttonAddCategory.DialogResult;
                    return;
                }
            
            //verify category is complete
            successful = false;
            missingInfo = "none";
            int m = 0;
            // Name is checked before Comment, so when both are blank only "Name" is reported.
            if ( textBoxName.Text != "" )
                if ( textBoxComment.Text != "" )
                    successful = true;
                else
                    missingInfo = "Comment";
            else
                missingInfo = "Name";

            //add xml lines for category if successful
            if ( successful )
            {
                //add category info & opening category tag to arraylist strings
                //the typed text is escaped for XML, so a quote, & or < stays text
                Strings.Add("\t<category name=\"" + SecurityElement.Escape(textBoxName.Text) + "\" type=\"menu\" comment=\"" + SecurityElement.Escape(textBoxComment.Text) + "\">\n");
                
                //add menu items to the arraylist strings
                for ( m = 0; m < MenuItems.Count; m++ )
                {
                    // <menuItem type="bla" name="bla" comment=" "/>
                    XAMLEditor.Middleware.Attribute menuItem = (XAMLEditor.Middleware.Attribute)MenuItems[m];
                    // Each menu item becomes one self-closing line, in the order it was added;
                    // with no items the category holds only its opening and closing tags.
                    Strings.Add("\t\t<menuItem type=\"" + menuItem.getType() + "\" name=\"" + SecurityElement.Escape(menuItem.getName()) + "\" comment=\"" + SecurityElement.Escape(menuItem.getComment()) + "\"/>\n");
                }
                
                //add closing tag
                Strings.Add("\t</category>\n");
                // The closing root tag is appended after the category, so the lines passed on are
                // expected to replace the file's existing closing tag rather than sit inside it.
                Strings.Add("</categories>");

                //add lines to xml file
                GUI.addCategoryXML(Strings);

                //hide Add Category form, with its result set first: a modal form hidden without
                //one leaves the other forms disabled under Mono
                this.DialogResult = DialogResult.OK;
                this.Hide();

                //set file status line
                GUI.setStatusLine("Category " + textBoxName.Text + " was added to file " + filePath);

                //add category name to list of category names
                CategoryNames.Add(textBoxName.Text);
                // The cached categories array is rebuilt here so the duplicate check sees the name
                // just added the next time this form is reused.
                updateCategories(); //update categories list

                //reset forms
                this.DialogResult = DialogResult.OK;
                // The form is hidden and reused rather than closed, so the fields and menu items
                // must be reset before it is shown again.
                clearForm();
            }
            
            //if not successful cannot save category, notify user of missing info
            if ( !successful )
            {
                GUI.setStatusLine("Category not added due to not providing all information.");
                
                dlg = new Dialog(missingInfo + " was not given so category was not saved.");
                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            //clear form fields
            this.DialogResult = DialogResult.Cancel;
            // The DialogResult is set before the fields are cleared and the form is hidden, so the
            // caller sees Cancel.
            clearForm();

            //hide element form
            this.Hide();
        }

        //reset form fields to inital setting
        private void clearForm()
        {
            textBoxComment.Text = "";
            textBoxName.Text = "";
            listBoxMenuItems.Items.Clear(); //clear menu items

            //dispose of menu items
            for ( int i = 0; i < MenuItems.Count; i++ )
                ((XAMLEditor.Middleware.Attribute)MenuItems[i]).Dispose();
                
            // The items are disposed first, then removed, so none are still held in the list after
            // they have been disposed.
            MenuItems.RemoveRange(0,MenuItems.Count); //clear elements
        }

        private void buttonAddMenuItem_Click(object sender, EventArgs e)
        {
            //open attributes/properties dialog box
            XAMLEditor.Middleware.Attribute attrib = new XAMLEditor.Middleware.Attribute();
            attrib.setValue("Menu Item");

            //get element attribute info
            successful = getItemAttributes(attrib);

            if ( successful )
            {
                //add element to list
                listBoxMenuItems.Items.Add(attrib.getName());
                MenuItems.Add(attrib);
            }
        }

        /// <summary>
        /// This returns true only if the dialog leaves the attribute with both a name and a type.
        /// It also sets the shared successful and missingInfo fields.
        /// </summary>
        public bool getItemAttributes(XAMLEditor.Middleware.Attribute attrib)
        {
            string attribType;
            string itemName = "";

            successful = false;
            missingInfo = "none";

            attribType = attrib.getValue();

            //filter unchoosen xaml items out of the list
            ArrayList comboList;
            // A menu item's current name is split into parts, and XAML element names already among
            // those parts are left out of the choices offered in the dialog.
            if ( attribType == "Menu Item")
            {
                comboList = new ArrayList();

                //get name string
                itemName = attrib.getName();
                ArrayList parsedItemList = GUI.parseStringIntoArray(itemName);

                for (int i = 0; i < XAMLElementNames.Count; i++)
                {
                    bool addToList = true;
                    for ( int j = 0;  j < parsedItemList.Count; j++ )
                    {
                        string nodeString = parsedItemList[j].ToString();
                        if (XAMLElementNames[i].ToString()==nodeString )
                        {
                            addToList = false;
                            break;
                        }
                    }
                    // An element name is offered only if it matches none of the parsed parts; the
                    // comparison is exact and case-sensitive.
                    if ( addToList ) comboList.Add(XAMLElementNames[i]);
                }
            }
            else
                comboList = XAMLElementNames;

            //open dialog box & get name & comment & type
            AddAttribPropMenuItemForm dlg = new AddAttribPropMenuItemForm(comboList, attrib);
            dlg.Text = "Add " + attrib.getValue();
            dlg.ShowDialog();
            
            //check if name provided
            if ( attrib.getName() != "" )
                if (attrib.getType() != "")
                    successful = true;
                else
                    missingInfo = "Type";
            else
                missingInfo = "Name";

            //if not successful, report missing info
            if ( !successful )
            {
                //element/attribute/property not saved
                Dialog dlgNameCheck = new Dialog(missingInfo + " was not given so menu item was not saved.");
                dlgNameCheck.ShowDialog();
            }

            dlg.Dispose();
            dlg.Close();
            return successful;
        }
                
        //overloaded method
        public void updateCategories(ArrayList list)
        {
            // The list is stored by reference, so names added later by buttonAdd_Click are also
            // added to the caller's list.
            CategoryNames = list;
            updateCategories();
        }

        //update category list from CategoryNames arraylist
        private void updateCategories()
        {
            // The string array is a snapshot of CategoryNames; it goes stale until this method is
            // called again.
            string[] strArray = new string[CategoryNames.Count];
            for (int i=0; i<CategoryNames.Count; i++)
                strArray[i] = (string)CategoryNames[i];
            categories = strArray;
        }

        private void buttonRemoveMenuItem_Click(object sender, System.EventArgs e)
        {
            //remove attribute selected from list
            int index = listBoxMenuItems.SelectedIndex;
            if ( index >= 0 )
            {
                // MenuItems and the list box share the same indexes because both are appended
                // together in buttonAddMenuItem_Click, so the same index removes the matching
                // entry from each.
                MenuItems.RemoveAt(index);
                // The selection is cleared before the item is removed, so the list box never
                // points at an entry that no longer exists.
                listBoxMenuItems.SelectedIndex = -1;
                listBoxMenuItems.Items.RemoveAt(index);
            }
            else
            {
                Dialog dlgNameCheck = new Dialog("Please select a menu item before clicking the Remove Menu Item button.");
                dlgNameCheck.ShowDialog();
            }
        }

    }
}
