using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using XAMLEditor.Data;
using XAMLEditor.GUI;
using Microsoft.Win32;


namespace XAMLEditor.Middleware
{
    /// <summary>
    /// Connects the editor's user interface with the data manager.
    /// </summary>
    public class XAMLEditorMiddleware
    {
        private bool IsRootElement = false;

        private bool registered = false;

        public bool isRegistered
        {
            get { return registered; }
        }

        private IComparer ac = new AttributeComparer();

        private int counter = 0;
        /// <summary>
        /// Caps the reads while loadMainMenu looks for the next category.
        /// </summary>
        private int MAXTRIES = 1000;

        private int NumCategoryAttribs = 3;

        private ArrayList Attributes;
        private ArrayList ButtonEHlist;
        private ArrayList Buttons;

        private ArrayList menuEHStack;
        private ArrayList menuNameStack;
        private ArrayList Properties;
        private ArrayList RedoStack;
        private ArrayList SelectedAttributes;
        private ArrayList ToolTips;
        private ArrayList TextStack;

        private bool dataManagerStatusOK;

        private DataGridMultiStyleColumn multiStyleColumn;

        private System.Diagnostics.ProcessStartInfo startInfo = new ProcessStartInfo();
        private DataSet myDataSet;

        private EventHandler addElementXMLEH;
        private EventHandler addCategoryXMLEH;
        private EventHandler ButtonEH;
        private EventHandler changeCategoryItemsXMLEH;
        private EventHandler changeElementItemsXMLEH;
        private EventHandler CheckRegistrationEH;
        private EventHandler deleteCategoryXMLEH;
        private EventHandler deleteElementXMLEH;
        private EventHandler EnableDataGridRefreshEH;
        private EventHandler loadMainMenuEH;
        private EventHandler loadPreferencesEH;
        private EventHandler loadSubMenuEH;
        private EventHandler loadTerminalEH;
        private EventHandler lastMenu;
        private EventHandler NewFileButtonEH;
        private EventHandler nothingEH;
        private EventHandler OpenAboutDialogEH;
        private EventHandler OpenFileButtonEH;
        private EventHandler PrintFileButtonEH;
        private EventHandler PrintPreviewButtonEH;
        private EventHandler registerEH;
        private EventHandler SaveButtonEH;
        private EventHandler savePreferencesEH;
        private EventHandler ShutdownButtonEH;
        private EventHandler StartProcessEH;
        private System.Windows.Forms.MouseEventHandler toggleShowAttribEH;

        /// <summary>
        /// Empty until the constructor reads the registry; stays empty if that read fails.
        /// </summary>
        private string UsersGuidePath = "";
        public string Users_Guide_Path {
            get{return UsersGuidePath;}
           
        }
        private OpenFileDialog OpenFileDialog1;

        private string initialDirectory = "";
        private string currentFileName;
        /// <summary>
        /// Both names start with a backslash because they are appended to xmlDirectory.
        /// </summary>
        private string elementsDetailsFile = "\\elements.xml";
        private string menuStructureFile = "\\categories.xml";
        private string xmlDirectory = "";
        
        private string ProductId;
        private string senderName;

        private SaveFileDialog SaveFileDialog1;

        private XAMLEditorGUI GUI;
        private XAMLEditorData dataManager;


        private XmlNodeReader categoryFileReader;

        public XAMLEditorMiddleware(XAMLEditorGUI editor, string filename, string path)
        {
            GUI = editor;
            currentFileName = filename;
            initialDirectory = path;
            // path is joined without a separator here, in sendGUID and in StartProcess, so it is
            // expected to end with one.
            xmlDirectory = initialDirectory + "xml";
            multiStyleColumn = editor.getMultiStyleColumn();
            Buttons = editor.getButtons();

            dataManager = new XAMLEditorData(this, currentFileName, initialDirectory);

            dataManagerStatusOK = dataManager.getStatus();

            // When the data manager reports failure nothing below runs: the lists, handlers and
            // dialogs stay null, so this object is usable only when getStatus returns true.
            if (dataManagerStatusOK)
            {
                ToolTips = editor.getToolTips();

                Attributes = new ArrayList();
                ButtonEHlist = new ArrayList();
                menuNameStack = new ArrayList();
                menuEHStack = new ArrayList();
                Properties = new ArrayList();
                RedoStack = new ArrayList();
                SelectedAttributes = new ArrayList();
                TextStack = new ArrayList();

                ////Set all the Event Handlers.
                addElementXMLEH = new EventHandler(editor.addElementXML);
                addCategoryXMLEH = new EventHandler(editor.addCategoryXML);
                changeCategoryItemsXMLEH = new EventHandler(editor.changeCategoryItemsXML);
                changeElementItemsXMLEH = new EventHandler(editor.changeElementItemsXML);
                CheckRegistrationEH = new EventHandler(checkRegistration);
                deleteCategoryXMLEH = new EventHandler(editor.deleteCategoryXML);
                deleteElementXMLEH = new EventHandler(editor.deleteElementXML);
                EnableDataGridRefreshEH = new EventHandler(editor.EnableDataGridRefresh);
                loadMainMenuEH = new EventHandler(editor.loadMainMenu);
                loadPreferencesEH = new EventHandler(editor.LoadPreferences);
                loadSubMenuEH = new EventHandler(editor.loadSubMenu);
                loadTerminalEH = new EventHandler(editor.loadTerminalMenu);
                NewFileButtonEH = new EventHandler(editor.NewFile);
                OpenAboutDialogEH = new EventHandler(editor.OpenAboutDialog);
                OpenFileButtonEH = new EventHandler(editor.OpenFile);
                PrintFileButtonEH = new EventHandler(editor.printFile);
                PrintPreviewButtonEH = new EventHandler(editor.printPreview);
                registerEH = new EventHandler(editor.register);
                SaveButtonEH = new EventHandler(editor.SaveFile);
                savePreferencesEH = new EventHandler(editor.SavePreferences);
                StartProcessEH = new EventHandler(StartProcess);
                ShutdownButtonEH = new EventHandler(editor.closeApp);
                toggleShowAttribEH = new System.Windows.Forms.MouseEventHandler(editor.toggleShowAttrib);

                ////Use these EventHandlers for the Buttons.
                ButtonEH = new EventHandler(nothing);
                // lastMenu starts as a handler that does nothing, so an Up before any menu has
                // loaded does nothing.
                nothingEH = new EventHandler(nothing);
                ////Keep track of the last menu

                lastMenu = nothingEH;

                SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.AddExtension = true;
                SaveFileDialog1.DefaultExt = "*.xaml";
                SaveFileDialog1.Filter =
                    "XAML Files|*.xaml|XML Files|*.xml|Rich Text Files|*.rtf|Text Files|*.txt|All Files|*.*";

                SaveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();

                OpenFileDialog1 = new OpenFileDialog();
                OpenFileDialog1.Filter = SaveFileDialog1.Filter;
                OpenFileDialog1.DefaultExt = SaveFileDialog1.DefaultExt; 
            
                string subKeyValue = null;

                // Read the registry keys
                try
                {
                    // OpenSubKey returns null for a missing key, and calling GetValue on it throws
                    // the NullReferenceException caught below.
                    RegistryKey RootKey = Registry.LocalMachine;
                    RegistryKey SubKey = RootKey.OpenSubKey("Software\\Jalmetix\\");
                    UsersGuidePath = (string) SubKey.GetValue("Users Guide");

                    RegistryKey GUIDKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\GUID"); 
                    subKeyValue = (string) GUIDKey.GetValue("key");
                    if (subKeyValue != null)
                    {
                        try
                        {
                            ProductId = subKeyValue;
                        }
                        catch(Exception exc)
                        {
                            string test = exc.ToString();
                            test = exc.ToString();
                        }
                    }
                    else
                    {
                        makeGUID();
                    }
                }
                        ///This Exception is for checking if the key was not created already
                        ///and then it creates it.
                catch(NullReferenceException exc)
                {
                    // A missing key is read as the ID not being stored yet, so a new one is made
                    // and written.
                    string test = exc.ToString();
                    test = exc.ToString();
                    makeGUID();
                }
            }
        }

        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens. CreateSubKey opens the key if it exists,
        /// so this overwrites any stored value.
        /// </summary>
        private void makeGUID()
        {
            //Build the UID
            string uidToBeWritten = System.Guid.NewGuid().ToString("N");
                        
            //Generate a random 128-bit identification for the product.
            RegistryKey RootKey2 = 
                        Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\GUID");
                        
            RootKey2.SetValue("key", uidToBeWritten);
            ProductId = uidToBeWritten;

        }

        public string getProductWebSite()
        {
            RegistryKey SubKey = Registry.LocalMachine.OpenSubKey("Software\\Jalmetix\\WebSite");
            string webSite = (string) SubKey.GetValue("URL");
            return webSite;
        }

        /// <summary>
        /// Returns the proudct's GUID, a 32 character string assigned the first time the program runs.
        /// </summary>
        /// <returns></returns>
        public string getProductId()
        {
            return ProductId;
        }

        private void checkRegistration(object sender, EventArgs e)
        {
            // The overload sets the registered field, which the status text reads.
            checkRegistration(ProductId);
            //I'm doing this here because the Form just passed the click off to the Middleware
            //and it's easier to keep the text here
            
            //it also lets the form use the user defined tool tips.
            if(isRegistered)
                this.GUI.setStatusLine("This software is registered.");
            else
                this.GUI.setStatusLine("This software is not yet registered.");
        }

        /// <summary>
        /// When the user clicks the registration link this method sends the user's
        /// guid and other information to their web site in a file for comparision
        /// later.
        /// </summary>
        public bool sendGUID()
        {
            bool sent = false;

            //a text representation of the guid
            string userGuid = ProductId;
            
            //a string representation of the current time
            string curTime = DateTime.Now.ToString();
            
            //create a new name for the user's guid file using the current
            //time to make it unique
            for (int i = 0; i < curTime.Length; i++)
                if ((curTime[i] == '/') || (curTime[i] == ':') || (curTime[i] == ' '))
                    curTime = curTime.Remove(i, 1);

            // Only '/', ':' and ' ' are removed from the time; any other separator of the current
            // culture stays in the name.
            string userGuidFileName = "GUID_" + curTime + ".txt";
            //now we have new file name in the form of 'GUID_20030719152353507.txt'

            //create a path that represents the new file in the users folder
            string pathAndFileName = initialDirectory + userGuidFileName;
            //now we have 'c:\temp\myfiles\GUID_20030719152353507.txt'

            //Tripod Login URL for form post of Tripod required information
            string tripodLoginUrl = @"http://ldbauth.lycos.com/cgi-bin/mayaLogin";
            string post = tripodLoginUrl;
            post += "?m_PR=26";
            post += "&m_LANG=1";
            post += "&Z=1114985523";
            post += "&m_AL=26";
            post += "&m_U=sampleuser";
            post += "&m_P=PASSWORD_PLACEHOLDER";
            post += "&m_AS=1";

            //Tripod Logout  URL for the required information
            string tripodLogoutUrl = @"http://build.tripod.lycos.com/adm/redirect/www/bin/membership/logout";

            //Tripod URL for my account NOTE - NO HTTPS ON THIS PAGE!
            string tripodPostUrl = @"http://build.tripod.lycos.com/servlet/HPSFileUploadServlet";
            string url = tripodPostUrl;
            url += "?debug=false";
            url = url + "&file1=" + pathAndFileName;

            //convert our GUID to a byte array for transmission.
            byte[] guidStreamReader = Encoding.ASCII.GetBytes(userGuid);

            //convert our TripodLogin form post ulr to a byte array.
            byte[] tripodLoginRequest = Encoding.ASCII.GetBytes(post);

            //convert our TripodLogout form post ulr to a byte array.
            byte[] tripodLogoutRequest = Encoding.ASCII.GetBytes(tripodLogoutUrl);

            //Create a WebClient instance.  WebClient is a .Net class for simple 
            //access to the Web.
            WebClient connection = new WebClient();

            //Encoding is required to be "multipart/form-data" for file transfer, 
            //we are adding this Encoding to the list of existing Request Headers
            connection.Headers.Add("Content-Type","multipart/form-data");

            //My credentials (on Tripod)
            NetworkCredential myLoginInformation = new NetworkCredential("sampleuser", "PASSWORD_PLACEHOLDER");
            connection.Credentials = myLoginInformation;

            //create new streams
            Stream post_stream = null;
            FileStream fileStream = null;

            // The login is posted before the file is written, and the file must exist before
            // UploadFile below sends it.
            try
            {
                //open the Tripod Log In screen.
                post_stream = connection.OpenWrite(tripodLoginUrl, "POST");	// URI or file name to open for writing.

                //Write the login info to the login.
                post_stream.Write(tripodLoginRequest, 0, tripodLoginRequest.Length);
                //Closing the stream sends the login.
                post_stream.Close();

                //we create a new filestream instance, we also add the path name to
                //where the file will be located.
                fileStream = new FileStream(pathAndFileName, FileMode.Create, FileAccess.Write);

                //complete the file creation.
                fileStream.Write(guidStreamReader, 0, guidStreamReader.Length);

                //Close the file stream.
                fileStream.Close();
            }
            catch (WebException)	
            {
                // Answering Yes retries the whole method, login included, and its result becomes
                // the result here.
                DialogResult myResult = this.GUI.makeDecision("An internet connection is not present. Do you wish to continue", formOperation.YES_NO);
                if (myResult == DialogResult.Yes)
                {
                    showError("Establish an internet connection then click OK");
                    sent = sendGUID();
                }
            }

            //Once our file has been uploaded, we need to logout of Tripod.
            try
            {
                // Runs even after a failed login; sent is true only if this returns or the 401
                // case below applies.
                connection.UploadFile(url, "POST", pathAndFileName);	// URI or file name to open for writing.
                sent = true;
            }
            catch(InvalidOperationException exc)
            {
                // An InvalidOperationException whose message holds "401" after its first character
                // is still counted as sent.
                int search = exc.Message.IndexOf("401", 0, exc.Message.Length); 
                if( search < 1)
                    showError("cannot send registration data. " + exc);
                else
                    sent = true;
            }
            finally
            {
                ////We need to delete the file we just streamed and loaded up to the Web
                fileStream = new FileStream(pathAndFileName, FileMode.Open, FileAccess.Write);
                // The local file is deleted and the logout posted whether or not the upload
                // worked.
                fileStream.Close();

                //OK, lets go ahead and delete this file.
                System.IO.File.Delete(pathAndFileName);

                post_stream = connection.OpenWrite(tripodLogoutUrl, "POST");	// URI or file name to open for writing.
                post_stream.Write(tripodLogoutRequest, 0, tripodLogoutRequest.Length);
                post_stream.Close();
            }

            return sent;
        }
        
        /// <summary>
        /// This method can be used to learn if the current user is registered to receive
        /// updates from the product web site.
        /// </summary>
        /// <returns></returns>
        private bool checkRegistration(string thisGuid)
        {
            try
            {
                //first we get the guid from our list of registered users
                string receivedGuid = "";

                string webSite = getProductWebSite();
                string listOfGuidsURL = webSite + "/registeredusers.txt";

                WebClient readRegisteredList = new WebClient();
                Stream receivedStream = readRegisteredList.OpenRead(listOfGuidsURL);
                StreamReader guidReader = new StreamReader(receivedStream);

                // ReadLine returns null at the end of the list; the match must be exact, whole
                // line against whole GUID.
                do
                {
                    receivedGuid = guidReader.ReadLine();
                    // A match sets the field, which this class never sets back to false.
                    if (receivedGuid == thisGuid)
                        {
                            registered = true;
                            break;
                        }
                }
                while (receivedGuid != null);

                //if not found, return
                receivedStream.Close();
                guidReader.Close();

            }
            catch(WebException)		// the web site could not be reached
            {
                // Answering Yes checks again, and that result is returned.
                DialogResult myResult = this.GUI.makeDecision("An internet connection is not present. Do you wish to continue", formOperation.YES_NO);
                if (myResult == DialogResult.Yes)
                {
                    showError("Establish an internet connection then click OK");
                    registered = checkRegistration(thisGuid);
                }
            }

            return registered;
        }

        public void showError(string item)
        {
            this.GUI.showError(item);
        }

        public void fatalError(string item)
        {
            this.GUI.fatalError(item);
        }

        public int getLongestNameLength(formType type)
        {
            return dataManager.getLongestNameLength(type);
        }

        public bool getStatus()
        {
            return dataManagerStatusOK;
        }

        public void setStatusLine(string text)
        {
            this.GUI.setStatusLine(text);
        }

        private bool checkType(string type, string input)
        {
            return multiStyleColumn.checkType(type, input);
        }

        public string getfilename()
        {
            return currentFileName;
        }

        public void setfilename(string name)
        {
            this.currentFileName = name;
        }

        private void nothing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the menu starting at an XMLReader (better than ArrayList because it
        /// uses the read() method by moving forward and not puting all the items
        /// in memory at once) and then moving a pointer to the appropriate point.
        /// </summary>
        public int loadMainMenu()
        {
                                   
            int longest = 0;
            
            XmlDocument structureFile = new XmlDocument();
            structureFile.Load(xmlDirectory + menuStructureFile);
            categoryFileReader = new XmlNodeReader(structureFile);

            // Moves past the start tag of the root element.
            categoryFileReader.ReadStartElement();

            int count = 0;

            ////Read the categories in the xml file and then output the main menu
            ////buttons as they are read because we must repeat through all the 
            ////XmlNodes in the categories file
            while (!categoryFileReader.EOF)
            {   
                // When there are more categories than buttons, the GUI is asked for one more.
                if (count >= Buttons.Count)
                    this.GUI.buttonAdder(1);

                // The indexing here relies on buttonAdder having added to the same list that
                // Buttons refers to.
                Button mainMenuButton = (Button) Buttons[count++];

                counter = 0;

                // Skips to the start tag of the next category. MAXTRIES caps the reads at 1000, so
                // a file with long stretches between categories can end the loop before the next
                // one is reached.
                while((categoryFileReader.Name != "category") || (categoryFileReader.NodeType != XmlNodeType.Element))
                {
                    counter ++;
                    categoryFileReader.Read();
                    if(categoryFileReader.EOF || (counter > MAXTRIES))
                    {
                        break;
                    }
                }

                // A button is taken before the reader finds out the file has ended, so the last
                // pass leaves one spare button.
                if(categoryFileReader.EOF)
                {
                    break;
                }
                
                categoryFileReader.MoveToFirstAttribute();

                //once we reach the right place to read attributes, read until we get the name
                counter = 0;
                // Walks the attributes of the category until "name", at most 50 steps.
                while(categoryFileReader.Name != "name")
                {
                    counter ++;
                    categoryFileReader.MoveToNextAttribute();
                    if(categoryFileReader.EOF || (counter > 50))
                    {
                        break;
                    }
                }
                mainMenuButton.Text = categoryFileReader.Value;

                // Shutdown closes the application; every other category opens its submenu by the
                // button text.
                if (mainMenuButton.Text == "Shutdown")
                {
                    mainMenuButton.Click += ShutdownButtonEH;
                    ButtonEHlist.Add(ShutdownButtonEH);
                }
                else
                {
                    mainMenuButton.Click += loadSubMenuEH;
                    ButtonEHlist.Add(loadSubMenuEH);
                }

                if (longest < mainMenuButton.Text.Length)
                    longest = mainMenuButton.Text.Length;

                mainMenuButton.Visible = true;
            }

            // Because of that spare button, count - 1 is the number of category buttons filled.
            int butsLength = count - 1;

            ////close the reader that we used to parse the file for categories
            categoryFileReader.Close();

            ////Set the tool tips
            setToolTips("main", butsLength);

            ////set all the other buttons to no text
            clearButtons(butsLength);

            ////the last menu to be loaded is the main menu so set that in case we need it
            lastMenu = loadMainMenuEH;

            return longest;
        }

        /// <summary>
        /// "Up" from a first-level submenu: unloads the submenu, empties the menu stacks
        /// and loads the main menu again.
        /// </summary>
        public int loadMainMenu(object sender, EventArgs e)
        {
            // The stacks are cleared, not popped, because the main menu is the bottom level.
            unloadMenu();
            menuNameStack.Clear();
            menuEHStack.Clear();
            return loadMainMenu();
        }

        /// <summary>
        /// Loads the buttons of a category, or of a menuItem of type menu, from the categories
        /// file. Button 0 is "Up", which goes back through the menu stacks; "Up" itself reloads
        /// the menu one level above the one shown. Returns the length of the longest button text.
        /// </summary>
        public int loadSubMenu(object sender, EventArgs e)
        {
            string menuName = ((Button) sender).Text;
            // The handler that loaded the menu now on screen becomes the Up handler of the new
            // one: loadMainMenuEH for a category, loadSubMenuEH for a nested menu.
            EventHandler upEH = lastMenu;

            unloadMenu();

            if (menuName == "Up")
            {
                // The Up button always carries the handler that loads the menu above. The first
                // pop drops the entry for the menu being left, the second gets the menu above and
                // its own Up handler, and both are pushed back below so that menu becomes the
                // current entry again.
                popMenuName();
                popMenuEH();
                menuName = popMenuName();
                upEH = popMenuEH();
            }

            pushMenuName(menuName);
            pushMenuEH(upEH);

            XmlDocument structureFile = new XmlDocument();
            structureFile.Load(xmlDirectory + menuStructureFile);

            // menuItems stays null when no category or menu-type menuItem carries this name.
            XmlNodeList menuItems = null;
            foreach (XmlElement menu in structureFile.SelectNodes("//category | //menuItem[@type='menu']"))
                if (menu.GetAttribute("name") == menuName)
                {
                    menuItems = menu.SelectNodes("menuItem");
                    break;
                }

            Button upButton = (Button) Buttons[0];
            upButton.Text = "Up";
            upButton.Click += upEH;
            ButtonEHlist.Add(upEH);
            upButton.Visible = true;

            int longest = upButton.Text.Length;
            // Button 0 is taken by "Up", so the items fill from button 1 and count ends as the
            // number of buttons shown.
            int count = 1;

            foreach (XmlElement menuItem in menuItems)
            {
                if (count >= Buttons.Count)
                    this.GUI.buttonAdder(1);

                Button subMenuButton = (Button) Buttons[count++];
                subMenuButton.Text = menuItem.GetAttribute("name");
                ////the program to run or the help to show, for StartProcess
                subMenuButton.Tag = menuItem.GetAttribute("path");

                EventHandler itemEH = getMenuItemEH(menuItem.GetAttribute("type"), subMenuButton.Text);
                subMenuButton.Click += itemEH;
                ButtonEHlist.Add(itemEH);

                if (longest < subMenuButton.Text.Length)
                    longest = subMenuButton.Text.Length;

                subMenuButton.Visible = true;
            }

            setToolTips("sub", count);

            clearButtons(count);

            // loadTerminalMenu pushes senderName as the menu it was opened from, so this must be
            // the name of the menu now shown.
            senderName = menuName;
            lastMenu = loadSubMenuEH;

            return longest;
        }

        /// <summary>
        /// Hides the buttons from the first unused one on, with no text.
        /// </summary>
        private void clearButtons(int firstUnused)
        {
            for (int i = firstUnused; i < Buttons.Count; i++)
            {
                Button clearloadButton = (Button) Buttons[i];
                clearloadButton.Text = "";
                clearloadButton.Visible = false;
            }
        }

        /// <summary>
        /// The items of the File, Setup and Help menus are known by their name; elements,
        /// submenus and the other help items by their type.
        /// </summary>
        private EventHandler getMenuItemEH(string type, string name)
        {
            // A name match wins over the type, so a known name keeps its handler whatever type the
            // file gives it.
            switch (name)
            {
                case "New File": return NewFileButtonEH;
                case "Open File": return OpenFileButtonEH;
                case "Save File":
                case "Save File As ...": return SaveButtonEH;
                case "Print File": return PrintFileButtonEH;
                case "Print Preview": return PrintPreviewButtonEH;
                case "Run File": return StartProcessEH;
                case "Preferences": return loadTerminalEH;
                case "Load Preferences": return loadPreferencesEH;
                case "Save Preferences": return savePreferencesEH;
                case "Add Category": return addCategoryXMLEH;
                case "Delete Category": return deleteCategoryXMLEH;
                case "Change Category Items": return changeCategoryItemsXMLEH;
                case "Add Element": return addElementXMLEH;
                case "Delete Element": return deleteElementXMLEH;
                case "Change Element Items": return changeElementItemsXMLEH;
                case "About": return OpenAboutDialogEH;
                case "Register": return registerEH;
                case "Check Registration": return CheckRegistrationEH;
            }

            // Elements open the attribute view, menus a nested submenu, help items a process; any
            // other type does nothing.
            if (type == "element")
                return loadTerminalEH;
            if (type == "menu")
                return loadSubMenuEH;
            if (type == "help" || type == "webhelp")
                return StartProcessEH;

            return nothingEH;
        }

        /// <summary>
        /// We call this method to remove all the EventHandlers from the previous menu 
        /// before we load it up with new event handlers
        /// </summary>
        private void unloadMenu()
        {
            int size = ButtonEHlist.Count;

            // The list does not record which button got a handler, so each one is removed from
            // every button; removing a handler a button does not hold changes nothing.
            for (int i = 0; i < size; i++)
            {
                //a button may hold more than one handler, so each one leaves every button
                foreach (Button button in Buttons)
                {
                    try
                    {
                        // ButtonEHlist holds both Click handlers and the MouseDown handler from
                        // loadTerminalMenu; casting the MouseDown one to EventHandler throws, and
                        // the catch removes it from MouseDown instead.
                        ButtonEH = (EventHandler) ButtonEHlist[i];
                        button.Click -= ButtonEH;
                    }
                    catch
                    {
                        MouseEventHandler mouseHandler = (MouseEventHandler) ButtonEHlist[i];
                        button.MouseDown -= mouseHandler;
                    }
                }

                // ToolTips is indexed by handler position, so it must hold at least as many
                // entries as ButtonEHlist.
                ToolTip tips = (ToolTip) ToolTips[i];
                tips.RemoveAll();
            }

            // Cleared only after every handler has left every button.
            ButtonEHlist.RemoveRange(0, size);
        }

        private void setToolTips(string source, int length)
        {
            string comment;
            string itemName;

            string xmlNodeType = "";

            if (source == "main")
                xmlNodeType = "category";
            else if (source == "sub")
                xmlNodeType = "menuItem";

            // length is the number of buttons filled, counting "Up" on a submenu; only those
            // buttons get a tooltip.
            for (int i = 0; i < length; i++)
            {
                Button button = (Button) Buttons[i];
                itemName = button.Text;
                comment = "";

                ToolTip tips = (ToolTip) ToolTips[i];
                tips.ShowAlways = true;
                tips.InitialDelay = 200;
                tips.AutoPopDelay = 9000;
                tips.Active = true;
                tips.ReshowDelay = 50;
                ////Special case
                ////find the button with an Up that causes us to go to the main menu
                if (itemName == "Up")
                {
                    comment = "This button will load the menu one level above the " +
                        "present level.";
                    tips.SetToolTip(button, comment);
                }
                else
                {
                    // The button text is the lookup key, so the text must be set before this runs;
                    // a category is looked up for the main menu and a menuItem for a submenu.
                    comment = dataManager.getCategoryOrElementItem(itemName, xmlNodeType, "comment");

                    //max length of comment tips before we put in a hardcoded return
                    int maxLength = 60;
                    int removeIndex;
                    int lineCount = 1;

                    try
                    {
                        while(true)
                        {
                            if (comment.Length > maxLength)
                            {
                                removeIndex = maxLength * lineCount++;
                                // removeIndex is 60, 120, 180 and so on, so each break goes at the
                                // first space at or after the next multiple of 60. Inserted new
                                // lines shift the text, and the loop has no other exit: it ends
                                // when IndexOf or Insert throws past the last space, and the empty
                                // catch keeps the breaks made so far.
                                int replaceIndex = comment.IndexOf(" ", removeIndex, comment.Length - removeIndex);
                                comment = comment.Insert(replaceIndex, Environment.NewLine);
                            }
                            else
                                break;
                        }
                    }
                    catch(Exception)
                    {
                    }
                    ////So we output the text in the ToolTips for each button.
                    if(comment == "")
                        tips.RemoveAll();
                    else
                        tips.SetToolTip(button, comment);
                }

            }
        }
        
        /// <summary>
        /// Gets something like the Open, Close, and Attributes (etc.) comments
        /// from the Categories XML File.
        /// </summary>
        /// <param name="nameAttribute"></param>
        /// <param name="nodeType"></param>
        /// <param name="itemToGet"></param>
        /// <returns></returns>
        public string getCategoryOrElementItem(string nameAttribute, string nodeType, string itemToGet)
        {
            return dataManager.getCategoryOrElementItem(nameAttribute, nodeType, itemToGet);
        }

        
        /// <summary>
        /// Loads up a string representations of the element's allowable
        /// attributes and properties. 
        /// </summary>
        /// <param name="element">The name of the Element that you wish to 
        /// get attributes and properties for.</param>
        /// <param name="type">The desired formType.ATTRIBUTES or formType.PROPERTIES is acceptable.</param>
        /// <returns></returns>
        public string getElementAttributesProperties(string element, formType type)
        {
            return dataManager.getElementAttributesProperties(element, type);
        }

        /// <summary>
        /// Loads the web site 'Users Guide' or launches a program to edit/view XAML.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void StartProcess(object sender, EventArgs e)
        {
            // Tag holds the path attribute of the menu item, set in loadSubMenu.
            string path = (string) ((Button) sender).Tag;

            senderName = ((Button) sender).Text;

            string tempXamlFile = "";

            ////if Run File was chosen that means launch the program associated
            ////with the underlying current file
            if (senderName == "Run File")
            {
                tempXamlFile = getfilename();
                
                // An rtf file is refused before anything runs.
                if(Path.GetExtension(tempXamlFile) == ".rtf")
                {
                    GUI.setStatusLine("ERROR: You cannot run an rtf file. Save as an XAML type and run again.");
                    return;
                }

                string htmlString = "%20";

                if (tempXamlFile.Length > 0)
                {
                    int foundIndex = 0;

                    //ASSURE NO SPACES EXIST IN THE URL
                    do
                    {
                        int fileNameLength = tempXamlFile.Length - 1;
                        // The search leaves out the last character. Each space becomes "%20" at
                        // the same place, so "C:\My File.xaml" becomes "C:\My%20File.xaml", and
                        // the next search starts at the inserted '%'.
                        foundIndex = tempXamlFile.IndexOf(" ", foundIndex, fileNameLength - foundIndex);

                        if (foundIndex >= 0)
                        {
                            tempXamlFile = tempXamlFile.Remove(foundIndex, 1);
                            tempXamlFile = tempXamlFile.Insert(foundIndex, htmlString);
                        }

                    }
                    while (foundIndex >= 0);
                }

                ////Set the arguments
                startInfo.FileName = path;
                // startInfo is a field and keeps its values between calls; a Run File sets both
                // file name and arguments again.
                startInfo.Arguments = tempXamlFile;
            }
            try
            {
                ////Start the process: either a user defined run file or channel or the User's Guide.
                if (senderName == "Run File")
                {
                    // No file name means nothing to run, so the message is raised to the catch
                    // below and shown.
                    if(startInfo.Arguments != "")
                        Process.Start(startInfo);
                    else
                    {
                        FormatException formatException = new FormatException("The path " +
                            "has not been set. Save the file first then run it.");
                        throw formatException;
                    }
                }
                else
                {
                    if (path.Length > 0)
                    {
                        int foundIndex = 0;

                        //if a '#' exists in the path, launch Internet Explorer instead
                        do
                        {
                            int length = path.Length - 1;
                            foundIndex = path.IndexOf("#", foundIndex, length - foundIndex);
                            
                            // The exception is raised on purpose so the catch below opens the path
                            // with iexplore.exe instead of Help.ShowHelp. A '#' at the very end of
                            // the path is not seen.
                            if (foundIndex >= 0)
                                throw new Exception("Trying to launch Internet Explorer");
                        }
                        while (foundIndex >= 0);
                    }

		            GUI.setStatusLine(path);
	                Help.ShowHelp(this.GUI, path);
                }
            }
            catch(Exception exc)
            {
                // For Run File the catch only reports; every other item falls back to
                // iexplore.exe.
                if (senderName == "Run File")
                    GUI.showError(exc.Message);
                else
                {
                    ////This coding is to handle the most common problem of an sub-item where
                    ////no Run File was chosen or found to be launched, so we should simply
                    ////launch the .xaml file, if it's not an Internet address
                    try
                    {
                        startInfo.FileName = "iexplore.exe";

                        // A path that does not start with "http" is taken as relative to
                        // initialDirectory and opened as a file URL.
                        if(path.StartsWith("http"))
                            startInfo.Arguments = path;
                        else
                            startInfo.Arguments =  "file:///" + initialDirectory + path;

                        GUI.setStatusLine(startInfo.Arguments);
                        Process.Start(startInfo);
                    }
                    catch
                    {
                        string errorMsg = "A problem with the file name exists or Internet Explorer " +
                            "was not found on this system. The URL for the chosen web site is " + path +
                            ". You can copy it from the status line below.";
                        GUI.showError(errorMsg);
                        Help.ShowHelp(this.GUI, path);
                    }
                }
            }
        }

        /// <summary>
        /// This is the method that the Tool Menu buttons call for thier logic.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="parentElements"></param>
        public bool loadTerminalMenu(object sender, ArrayList parentElements)
        {
            //for loading the attributes
            bool errorHasOccurredRetrieving = false;

            //The amount of buttons that need to be populated additionally to the next row
            //we also force a row for the next level up button

            int numSubButs = 1;

            // With no parent elements this is the root element, the only one that also gets the
            // properties of Object, such as ObjectData.
            if(parentElements.Count == 0)
                IsRootElement = true;
            else
                IsRootElement = false;

            //clear the stack of EventHandlers (by popping them off)
            unloadMenu();

            //store the menu name
            pushMenuName(senderName);

            //store the menu's topic EventHandler
            pushMenuEH(lastMenu);

            // The name pushed above is the menu this element was chosen from; only now does
            // senderName become the element.
            senderName = ((Button) sender).Text;

            //set the up button
            Button upButton = (Button) Buttons[0];
            upButton.Text = "Up";

            // lastMenu is loadSubMenuEH here, so "Up" runs loadSubMenu, whose two pops drop this
            // entry and return to the menu named by senderName.
            upButton.Click += lastMenu;

            ButtonEHlist.Add(lastMenu);

            upButton.Visible = true;

            if (senderName != "Preferences")
            {
                Button sourceButton = (Button) Buttons[1];
                ////set the name of the tool
                sourceButton.Text = senderName; 
                sourceButton.MouseDown += toggleShowAttribEH;
                ButtonEHlist.Add(toggleShowAttribEH);

                numSubButs = 2;

                // The tooltip is looked up while the button still shows the element name, before
                // its text changes to the question below.
                setToolTips("sub", 2);

                //set the button to go to the User's Guide
                sourceButton.Text = "What is a " + senderName + "?";
                sourceButton.Click += EnableDataGridRefreshEH;
                ButtonEHlist.Add(EnableDataGridRefreshEH);
                //the last element's attributes and properties go
                Attributes.Clear();
                //set the properties
                for (int i = 0; i < parentElements.Count; i++)
                    setAttributesOrProperties((string) parentElements[i], "Properties");

                //set the attributes
                errorHasOccurredRetrieving = setAttributesOrProperties(senderName, "Attributes");
                // Attributes now holds the properties of each parent followed by the attributes of
                // the element, sorted as one list. errorHasOccurredRetrieving is true when that
                // last call left the list non-empty.
                if (Attributes.Count > 0)
                {
                    string[] strings = new string[Attributes.Count];
                    int longest = 0;

                    for (int i = 0; i < Attributes.Count; i++)
                    {
                        Attribute tempAttribute = (Attribute) Attributes[i];
                
                        strings[i] = tempAttribute.getName();

                        if(longest < strings[i].Length)
                            longest = strings[i].Length;
                    }
                    GUI.setComboBoxComplexPropertiesValues(strings, longest);
                }
            }

            // Buttons from numSubButs on are hidden but keep their text: one button for
            // Preferences, which has no element, two otherwise.
            for (int i = numSubButs; i < this.Buttons.Count; i++)
            {
                Button extraButton = (Button) this.Buttons[i];
                extraButton.Visible = false;
            }

            return errorHasOccurredRetrieving;
        }

        public System.Collections.ArrayList getXAMLElementNames()
        {
            return dataManager.getXAMLElementNames();
        }

        /// <summary>
        /// This method gets items from the DB based on the item passed to it. (That's a silly
        /// way to say it because it's fairly obvious.) So it gets attributes or
        /// properties for a certain element and and the attributes and properties for the parents
        /// of that element as well.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="type"></param>
        private bool setAttributesOrProperties(string elementName, string type)
        {
            //OK - if none is returned don't bother looking for parents
            if (elementName == "NONE")
                return true;

            //This logic also supports the property 'ObjectData', we want it available only to the root element.
            if(!IsRootElement && elementName == "Object")
                return true;

            string parentName = "";

            // The chain ends at the parent name "NONE"; "Object" is skipped unless the element is
            // the root, and that stops the chain there too.
            parentName = dataManager.getElementParent(elementName);

            // Adds to the shared Attributes list; nothing here clears it.
            dataManager.setElementAttributesOrProperties(Attributes, elementName, type);

            //Run a recursion on the parents so we keep procuring its properties
            setAttributesOrProperties(parentName, type); 

            //try to sort all of the properties 
            try
            {
                // The whole list is sorted again at each level, after the parents have been added.
                // An empty list or a comparer that throws makes this return false; the result of
                // the recursive call is not used.
                Attributes.Sort(ac);
                if(Attributes.Count < 1)
                    return false;
            }
            catch(InvalidOperationException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method opens the file stream window for opening and closing
        /// the category or element file so that the calling function doesn't need
        /// to do the work.
        /// </summary>
        /// <param name="searchForItem">The element to perform the operation on.</param>
        /// <param name="operation">The operation to do: Find or Delete.</param>
        /// <param name="fileToSearch">The file to search for. Must be ELEMENT or CATEGORY.</param>
        /// <param name="elementTag">The name of the XAML element that (if) comprises the search term.</param>
        /// <param name="category">The name of the category that (if) comprises the search term.</param>
        public bool fileOps(string searchForItem, operationType operation, string 
            fileToSearch, string elementTag, string category)
        {
            ////gotta set this guy up because it's global across objects.
            if(fileToSearch == "MenuStructureFile")
                return dataManager.fileOps(searchForItem, operation, menuStructureFile, 
                    elementTag, category);
            else
                return dataManager.fileOps(searchForItem, operation, 
                    fileToSearch, elementTag, category);
        }

        public void addCategoryXML(ArrayList Strings)
        {
            dataManager.addCategoryXML(Strings);
        }

        public void updateElement(Attribute theAttribute, formType itemType, operationType op)
        {
            dataManager.updateElement(theAttribute, itemType, op);
        }

        public void addItem(Attribute theAttribute, formType itemType)
        {
            dataManager.addItem(theAttribute, itemType);
        }

        /// <summary>
        /// This method opens the reader for readiing the elements xml file
        /// and assures that the reader is at the right node.
        /// </summary>
        /// <param name="opType">The form op that is passed to us by the calling function.</param>
        /// <returns></returns>
        public bool setElementStructure(operationType opType)
        {
                //set the xml reader to know where the FIRST category is located in the XML doc.
            return dataManager.setElementStructure(opType);
        }

        
        public object[] getDataTypeDescriptions(string type, int index)
        {
            return dataManager.getDataTypeDescriptions(type, index);
        }

        public object[] getDataTypes(string type)
        {
            return dataManager.getDataTypes(type);
        }

        public string getDataTypeColumnName()
        {
            return dataManager.DataTypeColumnName;
        }

        public string getNameColumnName()
        {
            return dataManager.nameColumnName;
        }

        public string getAttributeComment(string attribute)
        {
            string theComment = "";

            // The last attribute with that name wins; no match gives an empty string.
            foreach (Attribute theAttribute in Attributes)
            {
                if (theAttribute.getName() == attribute)
                    theComment = theAttribute.getComment();
            }

            return theComment;
        }

        public object[] getElementNamesForComboBoxes()
        {
            return dataManager.getElementNamesForComboBoxes();
        }

        public ArrayList getElementNames()
        {
            return dataManager.getElementNames();
        }

        public ArrayList getSubmenus(string item)
        {
            return dataManager.getSubmenus(item);
        }

        public ArrayList getCategoryNames()
        {
            return dataManager.getCategoryNames();
        }
        
        /// <summary>
        /// This method tells us which item from members from the DataView source that were
        /// &quot;Selected&quot; in the DataView (checkbox checked) are stored and
        /// retrieved against other features (such as a complement of attributes) for use 
        /// later with the dom. Also, we store the settings so that we may use them again
        /// for later operations without having to set the values again.
        /// </summary>
        /// <param name="source">The data to look at</param>
        public void setSelectedAttributes(DataView source)
        {
            DataTable tempAttribTable = source.Table;
            // The grid rows were built from Attributes in the same order by
            // getGridAttributesDataSet, so row i and Attributes[i] describe the same attribute.
            // The table must hold at least Attributes.Count rows.
            int attribCount = Attributes.Count;

            for (int i = 0; i < attribCount; i++)
            {
                //check to see if this row was selected
                DataRow tempAttribRow = tempAttribTable.Rows[i];
                
                // Column 0 is the Selection flag, 2 the Value and 3 the type name, in the order
                // getGridAttributesDataSet adds them.
                if ((bool) tempAttribRow[0])  
                {
                    string rowType = (string) tempAttribRow[3];

                    // Combo box and text box cells hold their edit in the multi-style column, not
                    // in the row, so the value is read from there by the same row index.
                    if (checkType("ComboBoxType", rowType))
                        ((Attribute) Attributes[i]).setValue(multiStyleColumn.getSelection(i));
                    else if (checkType("TextBoxType", rowType))
                        ((Attribute) Attributes[i]).setValue(multiStyleColumn.getText(i));
                    else
                    {
                        string val = (string) tempAttribRow[2];
                        ((Attribute) Attributes[i]).setValue(val);
                    }
                    Attribute tempAttribAttrib = (Attribute) Attributes[i];
                    // XAML writes the culture as the xml:lang attribute, so the name is changed
                    // before the attribute is kept.
                    if(tempAttribAttrib.getName() == "CultureInfo")
                        tempAttribAttrib.setName("xml:lang");
                    
                    // This method only appends; earlier selections stay in the list until
                    // removeSelectedAttributes runs.
                    SelectedAttributes.Add(tempAttribAttrib);
                }
            }
        }

        public DataSet getGridAttributesDataSet()
        {
            // Each call builds a fresh data set from Attributes and disposes the one handed out
            // before.
            if (myDataSet != null)
                myDataSet.Dispose();

            myDataSet = new DataSet("myDataSet");
            DataTable table = new DataTable("myTable");
            DataColumn column;
            DataRow row;

            // Column order matters: setSelectedAttributes reads these columns by index, 0
            // Selection, 1 name, 2 Value, 3 type.
            column = new DataColumn("Selection", typeof(bool)); 
            table.Columns.Add(column);

            column = new DataColumn(dataManager.nameColumnName, typeof(string)); 
            table.Columns.Add(column);

            column = new DataColumn("Value", typeof(string));
            ////Also, remember to keep checkType updated for new data 
            //types created in this way we can test the values entered to make
            //sure they fit the bill.
            table.Columns.Add(column);

            column = new DataColumn(dataManager.DataTypeColumnName, typeof(string)); 
            table.Columns.Add(column);

            foreach (Attribute theAttribute in Attributes)
            {
                row = table.NewRow();
                row[0] = false;
                row[1] = theAttribute.getName();
                row[2] = theAttribute.getValue();
                row[3] = theAttribute.getType();
                table.Rows.Add(row);
            }
            myDataSet.Tables.Add(table);

            // The name and type columns are read-only, so only the check box and the value can be
            // edited in the grid.
            myDataSet.Tables[0].Columns[1].ReadOnly = true;
            myDataSet.Tables[0].Columns[3].ReadOnly = true;

            return myDataSet;
        }

        /// <summary>
        /// This method is called from the DataGrid update so that input can be validated
        /// before a change is applied to the underlying array.
        /// </summary>
        /// <param name="number"></param>
        /// <param name="toValidate"></param>
        /// <returns></returns>
        public bool validateInput(int number, string toValidate)
        {
            //if a comma exists then they are attempting to use a Thickness
            bool commaFound = false;
            bool trailingCommaFound = false;
            bool percentFound = false;
            
            bool digitFound = false;
            bool alphaFound = false;
            bool decimalFound = false;

            char[] characters = new char[1] { ' '};
            int commasFound = 0, periodsFound = 0;

            // number is a row index into Attributes. A type with an alias from the data manager is
            // checked as the alias.
            string type = getAttributeType(number);

            string alias = dataManager.getAlias(type);
            if(alias != "")
                type = alias;

                //just in the case of strings or "never checked" types.
            if (type == "string")
                return true;

            // Stays "string" when nothing below matches. A null input is left here, so it fails
            // for every type but "string".
            string dataFound = "string";

            if (toValidate != null)
            {
                ////count the characters
                characters = toValidate.ToCharArray(0, toValidate.Length);

                // Characters that are not a digit, letter, '.', ',' or a trailing '%' are ignored,
                // so "-5" counts as an int.
                for(int i=0; i < characters.Length; i++)
                    if(Char.IsDigit(toValidate, i))
                        digitFound = true;
                    else if(Char.IsLetter(toValidate, i))
                        alphaFound = true;
                    else if(characters[i] == '.')
                    {
                        decimalFound = true;
                        periodsFound += 1;
                    }
                    else if((characters[i] == '%') && 
                        (i== (characters.Length-1)) && 
                        (digitFound != false) && 
                        (alphaFound != true))
                    {
                        percentFound = true;
                        ////We wait until the end to return because 
                        //if there are letters in the thing it most likely is
                        //not a number but a color
                    }
                    else if(characters[i] == ',')
                        {
                            commaFound = true;
                            commasFound += 1;
                            
                            if(i == characters.Length - 1)
                                trailingCommaFound = true;
                        }
            }

            //check the amount of commas (return false if the
            //tring's not being used correctly for its type)

            //now we check for colors
            if(digitFound == true)  //then let's check to see if it's a number or color
            {
                // Commas take precedence over periods, so "0.5,1,1,1" is still a Thickness; any
                // letter makes the input alphanumeric, which no type accepts.
                if(alphaFound == true) //look for an error string in the input
                    dataFound = "alphanumeric";
                else if(commaFound == true) //check to see that Thicknesses are ok
                {
                    // A Thickness needs exactly three commas and none at the end: "0,5,0,5"
                    // passes, "0,5,0," and "1,2" do not.
                    if(commasFound == 3)
                        if(trailingCommaFound == false)
                            dataFound = "Thickness";
                }
                else if(decimalFound == true) //check to see that Doubles are ok
                {
                    // Exactly one period makes a Double: "2.5" passes, "1.2.3" stays a string and
                    // fails.
                    if(periodsFound == 1)
                        dataFound = "Double";
                }
                else  //it's only a number so set it to that
                    dataFound = "int";
                ////string is set by default
            }//now the assumption is that if the first character is an alpha we have a color
            else if(alphaFound == true) //then let's check to see if it's a number or color
            {
                // Letters with no digits: one letter is a char, anything longer must equal a color
                // name exactly, in the same case.
                if(characters.Length == 1) //a single letter is a char
                    dataFound = "char";
                else
                {
                    //MUST MAKE SURE THE COLOR EXISTS
                    object[] names = this.GUI.getAllColorNames();
                    // A color name is accepted at once for Brush, Brushes, color and Color; for
                    // any other type it falls through and fails.
                    for(int i=0; i < names.Length; i++)
                        if(toValidate == (string) names[i])
                        {
                            dataFound = "Brushes";
                            if(type == "Brush" || type == "Brushes" || type == "color" || type == "Color")
                                return true;
                            else
                                break;
                        }
                }
            }

            //special case
            if(type == "Length")
                if((dataFound == "int") || percentFound)
                    return true;
            
            // Length accepts an int or a percentage, so "12.5%" passes through the percent flag
            // though it classifies as Double. Double also takes an int such as "3"; otherwise the
            // type must equal the detected kind.
            if((type == "Double") && (dataFound == "int"))
                return true;
            else if(type.CompareTo(dataFound) == 0)
                return true;
            else
                return false;
        }
        
        /// <summary>
        /// This method invokes the Open File Dialog Box and retrieves the contents
        /// for an open file. The file name is set to the value of the file name of the open file as well.
        /// </summary>
        /// <param name="flag">This parameter will cause the openFileDialog to be shown when set to true.</param>
        /// <returns></returns>
        public string OpenFile(bool flag)
        {
            string formedTotalString = "";

            try
            {
                // With flag false no dialog is shown and currentFileName is read again.
                DialogResult fileOpenResult = DialogResult.OK;
                if(flag == true)  //if true, do the openfile presentation
                {
                    fileOpenResult = OpenFileDialog1.ShowDialog();
                    //a cancelled dialog keeps the current file
                    if(fileOpenResult == DialogResult.OK)
                        currentFileName = OpenFileDialog1.FileName;
                }
                    // A cancelled dialog reads nothing and returns an empty string; read errors
                    // are shown and also return an empty string.
                    if(fileOpenResult == DialogResult.OK)
                    {
                        StreamReader input = new StreamReader(currentFileName);
                        formedTotalString = input.ReadToEnd();
                        SaveFileDialog1.InitialDirectory = Path.GetDirectoryName(currentFileName);
                        input.Close();
                    }
            }
            catch(Exception exc)
            {
                showError(exc.Message);
            }
            
            return formedTotalString;
        }

        public bool SaveFile(string rtftext, string text)
        {
            bool saved = true;
            
            // No file name yet goes through Save As, which calls back here once the name is set,
            // so the two calls do not repeat.
            if (currentFileName == "")
                saved = SaveFileAs(rtftext, text);
            else
            {
                try
                {
                    string saveString;

                    // A file ending in .rtf gets the rich text; any other name gets the plain text
                    // plus a copy of the rich text next to it, so "page.xaml" also writes
                    // "page.rtf".
                    if (Path.GetExtension(currentFileName) == ".rtf")
                    { 
                            saveString = rtftext;
                    }
                    else
                    {
                        saveString = text;
                        //we need to replace the current fle name with the ext of the rtf so as 
                        //to not confuse the user.
                        string rtfFileName =
                            Path.ChangeExtension(currentFileName, ".rtf"); 

                        StreamWriter rtfOutput = new StreamWriter(rtfFileName);
                        rtfOutput.Write(rtftext);
                        ////this line is invoked because otherwise the text is not always
                        //written to the file buffer.
                        rtfOutput.Flush();
                        rtfOutput.Close();
                    }
                    // Any failure while writing returns false.
                    StreamWriter output = new StreamWriter(currentFileName);
                    output.Write(saveString);
                    ////this line is invoked because otherwise the text is not always
                    //written to the file buffer.
                    output.Flush();
                    output.Close();
                } 
                catch (Exception)
                {
                    return false;
                }
            } 
            return saved;
        }

        /// <summary>
        /// This method invokes the Save Dialog box and sets the path of the file that is
        /// being saved. The file name is known as currentFileName and it is also set to the
        /// SaveFileDialog 
        /// </summary>
        /// <param name="rtftext"></param>
        /// <param name="text"></param>
        /// <returns>false if the dialog was cancelled or failed, otherwise true.</returns>
        public bool SaveFileAs(string rtftext, string text)
        {
            // The default name is offered only when there is no file yet.
            if(currentFileName == "")
                SaveFileDialog1.FileName = "filename.xaml";
            try
            {
                DialogResult result = SaveFileDialog1.ShowDialog();
                if(result == DialogResult.Cancel)
                    return false;

                if(result == DialogResult.OK)
                {
                    // currentFileName changes before the save, so it keeps the new name even when
                    // the save fails.
                    currentFileName = SaveFileDialog1.FileName;
                    if (!SaveFile(rtftext, text))
                        return false;
                } 
            }
            catch (Exception)
            {
                return false;

            }
            return true;
        }



        /// <summary>
        /// Allows us to push items on to the system redo stack.
        /// </summary>
        /// <param name="Text"></param>
        public void pushRedo(string Text)
        {
            RedoStack.Add(Text);
        }

        /// <summary>
        /// Allow us to POP items off the redo stack.
        /// </summary>
        /// <returns></returns>
        public string popRedo()
        {
            // On an empty stack the index is -1 and the ArrayList throws, so check
            // getRedoStackCount first.
            int size = this.RedoStack.Count;
            string text = (string) this.RedoStack[--size];
            this.RedoStack.RemoveAt(size);
            return text;
        }

        /// <summary>
        /// For getting the number of items on the redo stack.
        /// </summary>
        /// <returns></returns>
        public int getRedoStackCount()
        {
            return RedoStack.Count;
        }

        /// <summary>
        /// Pushing data about what the text box is showing onto the data stack 
        /// so we can perform undo and views of edits.
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public bool pushText(string Text)
        {
            // Only a text differing from the top entry is pushed, so repeated keystrokes with no
            // change do not pile up undo steps.
            bool pushed = false;
            //so were pushing items on ONLY if the items don't already exist
            //we would make the user undo the same action several times if we
            //allowed multiple keystrokes on top of each other.

            if(TextStack.Count == 0)
            {
                this.TextStack.Add(Text);
                pushed = true;
            }
            else if(Text != (string)this.TextStack[TextStack.Count - 1])
            {
                this.TextStack.Add(Text);
                pushed = true;
            }
            return pushed;
        }

        /// <summary>
        /// For popping data off the system text stack.
        /// </summary>
        /// <returns></returns>
        public string popText()
        {
            // On an empty stack this throws; check getTextStackCount first.
            int size = this.TextStack.Count;
            string text = (string) this.TextStack[--size];
            this.TextStack.RemoveAt(size);
            return text;
        }

        /// <summary>
        /// For getting the number of items on the system text stack.
        /// </summary>
        /// <returns></returns>
        public int getTextStackCount()
        {
            return TextStack.Count;
        }

        /// <summary>
        /// Pushing data straight onto the system stack of Menus.
        /// </summary>
        /// <param name="menuName"></param>
        private void pushMenuName(string menuName)
        {
            menuNameStack.Add(menuName);
        }

        /// <summary>
        /// For popping data off the menu name stack.
        /// </summary>
        /// <returns></returns>
        private string popMenuName()
        {
            // Throws on an empty stack; loadSubMenu pops twice, so "Up" needs two entries.
            int size = menuNameStack.Count;
            string menu = (string) menuNameStack[--size];
            menuNameStack.RemoveAt(size);
            return menu;
        }

        /// <summary>
        /// For getting last menu name from the system menu stack.
        /// </summary>
        /// <returns></returns>
        public string getMenuName()
        {
            int size = menuNameStack.Count;
            string menu = "";
            
            // Unlike the pops, an empty stack gives an empty name and a status message.
            if (size > 0)
                menu = (string) menuNameStack[--size];
            else
                this.GUI.setStatusLine("Error getting Menu Name");
            
            return menu;
        }

        /// <summary>
        /// For getting the number of menu names on the system stack.
        /// </summary>
        /// <returns></returns>
        public int getMenuNameStackCount()
        {
            return menuNameStack.Count;
        }

        /// <summary>
        /// For pushing the name of the last menu clicked on to a stack.
        /// </summary>
        /// <param name="menuEH"></param>
        private void pushMenuEH(EventHandler menuEH)
        {
            menuEHStack.Add(menuEH);
        }

        /// <summary>
        /// For popping data off the last menu clicked stack.
        /// </summary>
        /// <returns></returns>
        private EventHandler popMenuEH()
        {
            // Throws on an empty stack; pushes and pops here pair with those of menuNameStack.
            int size = menuEHStack.Count;
            EventHandler menu = (EventHandler) menuEHStack[--size];
            menuEHStack.RemoveAt(size);
            return menu;
        }
 
        /// <summary>
        /// For retrieving the menu for the last menu clicked.
        /// </summary>
        /// <returns></returns>
        private EventHandler getMenuEH()
        {
            // Reads the top entry without removing it; throws on an empty stack.
            int size = menuEHStack.Count;
            EventHandler menu = (EventHandler) menuEHStack[--size];
            return menu;
        }

        /// <summary>
        /// For getting the number of menus on the menu clicked stack.
        /// </summary>
        /// <returns></returns>
        public int getMenuEHStackCount()
        {
            return menuEHStack.Count;
        }

        /// <summary>
        /// For getting the number of selected items on the same stack.
        /// </summary>
        /// <returns></returns>
        public int getSelectedAttributesCount()
        {
            return SelectedAttributes.Count;
        }

        /// <summary>
        /// For getting an item from the column of item that have been clicked
        /// in the datagrid.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public Attribute getSelectedAttribute(int Number)
        {
            return((Attribute) this.SelectedAttributes[Number]);
        }

        /// <summary>
        /// Clear out the saved checked items. Generally before they are rechecked.
        /// </summary>
        public void removeSelectedAttributes()
        {
            // Empties the list filled by setSelectedAttributes.
            int count = getSelectedAttributesCount();
            SelectedAttributes.RemoveRange(0, count);
        }

        /// <summary>
        /// Get a give selected attribute value. Useful for accessing an item on the 
        /// stack without taking the attribute from the stack.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public string getSelectedAttributeValue(int Number)
        {
            return((Attribute) this.SelectedAttributes[Number]).getValue();
        }

        /// <summary>
        /// Grabs only the TYPE of the selected attribute with the index that was passed.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public string getSelectedAttributeType(int Number)
        {
            return((Attribute) this.SelectedAttributes[Number]).getType();
        }

        /// <summary>
        /// Grabs only the NAME of the selected attribute with the index that was passed.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public string getSelectedAttributeName(int Number)
        {
            return((Attribute) this.SelectedAttributes[Number]).getName();
        }

        /// <summary>
        /// This method gets an attribute out of the main Attributes array.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public Attribute getAttribute(int Number)
        {
            return((Attribute) Attributes[Number]);
        }

        /// <summary>
        /// Get the name of the elements details file.
        /// </summary>
        /// <returns></returns>
        public string getElementsDetailsFile()
        {
            return elementsDetailsFile;
        }

        /// <summary>
        /// Get the name of the menu structure file.
        /// </summary>
        /// <returns></returns>
        public string getMenuStructureFile()
        {
            return menuStructureFile;
        }

        /// <summary>
        /// This method is for the property grid to know which type of object to use
        /// to access the edit and display functions.
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public string getAttributeType(int Number)
        {
            return( ((Attribute) Attributes[Number]).getType());
        }
    }
}
