/*
 * Loads the editor's reference data from XML files in an "xml" folder under the given path and
 * keeps it in memory. That data is a typed DataSet of elements with their parents, attributes and
 * properties; category and submenu name lists from the menu file; and per-type member and
 * description lists from the data-types file. The constructor reads the elements file first,
 * builds the element and category lists only when that read reports success, then parses data
 * types. Lookups answer from these lists and tables using column ordinals cached during the read.
 * Attribute and property edits change the DataSet and rewrite the whole elements file, while menu
 * entries are spliced into the category file as raw UTF-8 bytes located by searching for quoted
 * names.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.Text;
using System.Security;
using XAMLEditor.Middleware;
using XAMLEditor.xml;

namespace XAMLEditor.Data
{
	public class XAMLEditorData
	{
		/// <summary>
		/// Receives error reports: showError for a failed sort of data-type lists, and fatalError
		/// when the elements or category file cannot be read or written.
		/// </summary>
		private XAMLEditorMiddleware mware;
		/// <summary>
		/// Category names in file order, filled by setCategoryNames from each category's name
		/// attribute.
		/// </summary>
		private ArrayList CategoryNames;
		/// <summary>
		/// One list per data type: the type name first, then its member names sorted
		/// case-insensitively, for example Brush, Blue, red.
		/// </summary>
		private ArrayList dataTypes;
		/// <summary>
		/// One list per category: the category name first, then the name of every menuItem of type
		/// "menu" found inside that category at any depth.
		/// </summary>
		private ArrayList subMenus;
		/// <summary>
		/// One list per data type of two-item [name, description] lists; the first pair describes
		/// the type itself and the rest, sorted by name, describe its members.
		/// </summary>
		private ArrayList dataTypeDescriptions;
		/// <summary>
		/// Two-item [type name, value of its type attribute] lists, one for each data type that
		/// carries a type attribute.
		/// </summary>
		private ArrayList Aliases;
        /// <summary>
        /// Scratch list, replaced by a new two-item list each time a description pair is built; the
        /// lists in dataTypeDescriptions keep the earlier instances.
        /// </summary>
        private ArrayList dataTypeAndDescriptionPair;
		/// <summary>
		/// Names from the element table, skipping row 0 and empty names.
		/// </summary>
		private ArrayList ElementNames;
		private ArrayList XAMLElementNames;
		private object [] elementNamesForComboBoxes;
		/// <summary>
		/// Typed DataSet deserialized from the elements file; attribute and property rows refer to
		/// element rows by element id.
		/// </summary>
		private XAMLEditor.xml.elements elStruct;
		/// <summary>
		/// Shared by setCategoryNames and getCategoryOrElementItem, which each load the category
		/// file afresh into a new reader and close it when done.
		/// </summary>
		private XmlNodeReader categoryFileReader;
		private bool elStruct_IsSet;
        public string DataTypeColumnName = "DataType";
        public string nameColumnName = "Attribute/Property";
		
		/// <summary>
		/// Orders lists by their first item read as a string, ignoring case; it sorts the [name,
		/// description] pairs of a data type, so ["alpha", ...] comes before ["Beta", ...].
		/// </summary>
		public class dataTypeListComparer:IComparer
		{
			int IComparer.Compare(object one,object two)
			{
				CaseInsensitiveComparer ciComparer = new CaseInsensitiveComparer();
				return ciComparer.Compare((string)((ArrayList)one)[0],(string)((ArrayList)two)[0]);
			}
		}
		
		/// <summary>
		/// Orders plain strings ignoring case; it sorts a data type's member names.
		/// </summary>
		public class dataTypeComparer:IComparer
		{
			int IComparer.Compare(object one,object two)
			{
				CaseInsensitiveComparer ciComparer=new CaseInsensitiveComparer();
				return ciComparer.Compare((string)one,(string)two);
			}
		}
		
		IComparer dtc=new dataTypeComparer();
		IComparer dtlc=new dataTypeListComparer();

		/// <summary>
		/// Built for the generated elements DataSet type and used only when setElementStructure
		/// reads the elements file.
		/// </summary>
		XmlSerializer serializer = new XmlSerializer(typeof(XAMLEditor.xml.elements));

		/// <summary>
		/// xmlDirectory is initialDirectory with "xml" appended and no separator added, so a path
		/// ending in a backslash gives its "xml" subfolder.
		/// </summary>
		private string initialDirectory = "";
		private string xmlDirectory = "";
		/// <summary>
		/// The file names begin with a backslash so they can be appended straight to xmlDirectory.
		/// </summary>
		private string menuStructureFile = "\\categories.xml";
		private string elementsDetailsFile = "\\elements.xml";
		/// <summary>
		/// Name of the category or menu that addItem inserts into; addCategoryXML sets it back to
		/// null.
		/// </summary>
		private string whatToInsertItemInto = null;

		/// <summary>
		/// Markup built by addItem and written between the two halves of the file by fileOps during
		/// an INSERT.
		/// </summary>
		private string textToInsert = null;
		private bool includeElementNameInProperty = true;
		/// <summary>
		/// Column ordinals in the element, parent, attribute and property tables; each stays -1
		/// until setElementStructure reads the elements file, so code that indexes rows by them
		/// needs that read first.
		/// </summary>
		public int elementNameColumn = -1;
		public int elementElementIDColumn = -1;
		public int elementTypeColumn = -1;
		public int parentElementIDColumn = -1;
		public int parentNameColumn = -1;
		public int attributeElementIDColumn = -1;
		public int attributeNameColumn = -1;
		public int attributeTypeColumn = -1;
		public int attributeCommentColumn = -1;
		public int propertyElementIDColumn = -1;
		public int propertyNameColumn = -1;
		public int propertyTypeColumn = -1;
		public int propertyCommentColumn = -1;
		

		/// <summary>
		/// The elements file is read before the name lists are built because setElementNames
		/// depends on elStruct and the column ordinals that read sets. Data types come from a
		/// separate file and are parsed whether or not the elements read succeeded.
		/// </summary>
		public XAMLEditorData(XAMLEditorMiddleware mw, string filename, string path)
		{	
			this.mware = mw;
			this.initialDirectory = path;
			this.xmlDirectory = this.initialDirectory + "xml";

			this.XAMLElementNames = new ArrayList();
			this.dataTypes = new ArrayList();
			this.dataTypeDescriptions = new ArrayList();
			this.ElementNames = new ArrayList();
			this.CategoryNames = new ArrayList();
			this.subMenus = new ArrayList();
			this.Aliases = new ArrayList();

			this.elStruct_IsSet = this.setElementStructure(operationType.READ);

			if(this.elStruct_IsSet)
			{
				this.setElementNames();
				this.setCategoryNames(this.CategoryNames);
			}

			this.setDataTypes();
		}	

		/// <summary>
		/// Finds the description list whose first pair names the type, compared case-sensitively,
		/// and returns the descriptions from position index onward. With pairs [Brush,"d0"],
		/// [Blue,"d1"], [Red,"d2"], index 1 gives {"d1","d2"}, and index 0 also includes the type's
		/// own "d0". An unknown type gives a one-item array holding "nothing"; an index above the
		/// list's length makes the array size negative, which throws.
		/// </summary>
		public object[] getDataTypeDescriptions(string type, int index)
		{
			ArrayList pair;
			string tempType;

			foreach(ArrayList dataTypeDescriptionList in this.dataTypeDescriptions) 
			{
				
				pair = (ArrayList)dataTypeDescriptionList[0];
				tempType = pair[0].ToString();
				if(tempType == type)
				{
					object[] tempArray = new object[dataTypeDescriptionList.Count-index];
					for(int ctr=index; ctr<dataTypeDescriptionList.Count;ctr++)
					{
						pair = (ArrayList)dataTypeDescriptionList[ctr];
						tempArray[ctr-index] = (string)pair[1];
					}
					return tempArray;
				}
			}
			object[] nothing = new object [1];

			nothing[0] = "nothing";
			return nothing;
		}

		/// <summary>
		/// Returns the type attribute recorded for the named data type, or an empty string when the
		/// type had none or is unknown.
		/// </summary>
		public string getAlias(string type)
		{
			string g;
			foreach(ArrayList temp in this.Aliases) {
				g = temp[0].ToString();
				if(g == type) return temp[1].ToString();
			}
			return "";
			
		}

		/// <summary>
		/// Returns the stored member names without the leading type name, so [Brush, Blue, Red]
		/// gives {Blue, Red}; an unknown type gives a one-item array holding "nothing".
		/// </summary>
		public object[] getDataTypes(string type)
		{
			string d;
					
			foreach(ArrayList a1 in this.dataTypes) 
			{
				d = a1[0].ToString();
				if(d == type)
				{
					object[] a2 = new object[a1.Count-1];
					for(int ctr=1; ctr<a1.Count;ctr++) a2[ctr-1] = (string)a1[ctr];
					
					return a2;
				}
			}

			object[] nothing = new object [1];

			nothing[0] = "nothing";
			return nothing;
	
		}

		/// <summary>
		/// Parses the data-types file by walking two XmlNodeReader instances over one loaded
		/// document. Each child of the root is a type whose Member children carry name and
		/// Description attributes. A type with a type attribute instead takes its members from the
		/// element named by that attribute: a second reader searches for it from the top of the
		/// document, and the members found there are filed under the referring type's name. Any
		/// exception is shown in a message box and stops the reading.
		/// </summary>
		public void setDataTypes()
		{
			XmlNodeReader oldReader = null;
			XmlNodeReader copyReader = null;

			ArrayList descriptionList = null;
			ArrayList memberList = null;
			ArrayList aliasPair = null;

			int dataTypeFound = 0;
			string dataType = "";
			string dataTypeName = "";
			string dataTypeDescription = "";
			bool switchedReaders = false;
			bool addToArray = true;
			bool dataTypeAdded = false;

			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, Load does not fetch any external DTD or entity the file refers
				// to.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(this.initialDirectory + "xml\\dataTypes.xml");
				oldReader = new XmlNodeReader(xmlDoc);
				copyReader = new XmlNodeReader(xmlDoc);
				// Moves past the root's start tag so the reader sits on the first type element.
				oldReader.ReadStartElement();

				while (!oldReader.EOF) 
				{
					dataTypeAdded = false;
					bool innerElementNameFound = false;
					// Runs until the reader is on an element whose Member children should be read.
					// The three lists are made fresh on every pass, so headers from an unfinished
					// pass are dropped, though an alias already added to Aliases stays.
					while(!innerElementNameFound) 
					{
						aliasPair = new ArrayList();
						memberList = new ArrayList();
						descriptionList = new ArrayList();
						dataType = oldReader.Name;
						oldReader.MoveToFirstAttribute();
						while(oldReader.Name != "Description") 
						{
							if(!oldReader.MoveToNextAttribute()) break;
						}
						if(oldReader.Name == "Description") dataTypeDescription = oldReader.Value;
						

						// Elements named Namespace, Assembly or Strong_Name are stepped over one
						// node at a time and never become data types.
						while("Namespace" == dataType || "Assembly" == dataType || "Strong_Name" == dataType) 
						{
							oldReader.Read();
							dataType = oldReader.Name;
						}

						if(oldReader.NodeType== XmlNodeType.EndElement) 
						{
							oldReader.Read();
							if(oldReader.EOF) 
							{
								break;
							}
						}

						else 
						{
							string type = "none";

							if(oldReader.HasAttributes) 
							{
								if(oldReader.MoveToFirstAttribute()) addToArray = true;
			
								// If no type attribute exists, the current element itself holds
								// the members, so no referenced element is searched for.
								while(oldReader.Name != "type") 
								{
									if(!oldReader.MoveToNextAttribute()) 
									{
										addToArray = false;
										innerElementNameFound = true;
										break;
									}
								}

								if(addToArray && oldReader.Name == "type") 
								{
									addToArray = false;
									type = oldReader.Value;

									// aliasPair is new on every pass, so this block always runs once
									// the alias is found. It records the alias and adds the header
									// entry to both lists before any member is added.
									if(aliasPair.Count == 0)
									{
										aliasPair.Add(dataType);
										aliasPair.Add(type);
										this.Aliases.Add(aliasPair);
								
										memberList.Add(dataType);
										this.dataTypeAndDescriptionPair = new ArrayList();
										this.dataTypeAndDescriptionPair.Add(dataType);
										this.dataTypeAndDescriptionPair.Add(dataTypeDescription);
										descriptionList.Add(this.dataTypeAndDescriptionPair);
									}
									
									// The original reader is kept in copyReader while a fresh one
									// scans from the root's first child for an element whose name
									// equals the type value; a type with type="Brush" reads the
									// members of the Brush element.
									switchedReaders = true;

									copyReader = oldReader;
									oldReader = new XmlNodeReader(xmlDoc);
									oldReader.ReadStartElement();
    
									while(oldReader.Name != type) 
									{
										oldReader.Read();
										// When no element of that name exists, the original reader
										// is restored and moved past the current element's end
										// tag, and the inner loop runs again on the next type.
										if(oldReader.EOF) 
										{
											oldReader.Close();

											oldReader = copyReader;
											switchedReaders = false;
											oldReader.Read();
											while(oldReader.NodeType != XmlNodeType.EndElement) oldReader.Read();
											if(oldReader.NodeType == XmlNodeType.EndElement) oldReader.Read();
											break;
										}	
									}

									if(oldReader.Name == type) innerElementNameFound = true;
								}
							}
						}
					}

					dataTypeFound = 0;

					// Repeats until at least one Member name has been read, unless an end tag or
					// the end of the file comes first.
					while(dataTypeFound == 0)
					{
						oldReader.Read();
												
						if(oldReader.NodeType == XmlNodeType.EndElement) break;
	
						// Non-Member nodes before the first Member are passed over, and the last
						// element name seen becomes the name used for headers.
						while(oldReader.Name != "Member") 
						{
							dataType = oldReader.Name;
							oldReader.Read();
							// Reaching the end of the file while looking for a Member returns at
							// once. A list still open at that point is only added by the outer
							// finally, which adds memberList but not descriptionList.
							if(oldReader.EOF) 
							{
								copyReader.Close();
								oldReader.Close();
								return;
							}
						}
	
						while(oldReader.Name == "Member") 
						{
							// These headers are added only when no type attribute supplied them
							// already, so each list starts with exactly one type entry.
							if(memberList.Count == 0) memberList.Add(dataType);
							if(descriptionList.Count == 0) 
							{
								this.dataTypeAndDescriptionPair = new ArrayList();
								this.dataTypeAndDescriptionPair.Add(dataType);
								this.dataTypeAndDescriptionPair.Add(dataTypeDescription);
								descriptionList.Add(this.dataTypeAndDescriptionPair);
							}
							oldReader.MoveToFirstAttribute();
							while(oldReader.Name != "name") 
							{
								if(!oldReader.MoveToNextAttribute()) break;
							}

							if(oldReader.Name == "name") 
							{
								dataTypeName = oldReader.Value;
								memberList.Add(dataTypeName);
								dataTypeFound++;
							}

							// A description pair is added only for a Member with a Description
							// attribute, so the two lists for one type can hold different numbers
							// of members.
							oldReader.MoveToFirstAttribute();
							while(oldReader.Name != "Description") 
							{
								if(!oldReader.MoveToNextAttribute()) break;
							}

							if(oldReader.Name == "Description") 
							{
								dataTypeDescription = oldReader.Value;
								this.dataTypeAndDescriptionPair = new ArrayList();
								this.dataTypeAndDescriptionPair.Add(dataTypeName);
								this.dataTypeAndDescriptionPair.Add(dataTypeDescription);
								descriptionList.Add(this.dataTypeAndDescriptionPair);
							}

							// All consecutive end tags after a Member are read past before the
							// next node is tested.
							oldReader.Read();
							if(oldReader.NodeType == XmlNodeType.EndElement) while(oldReader.NodeType == XmlNodeType.EndElement) oldReader.Read();
							if(oldReader.EOF) break;
						}

						if(oldReader.EOF) break;
					}

					// The referenced element's reader is closed, and the original reader, still on
					// the referring element, resumes with two reads.
					if(switchedReaders) 
					{
						oldReader.Close();

						oldReader = copyReader;
						switchedReaders = false;
						oldReader.Read();
						oldReader.Read();
					}

					
					// The header is lifted off before sorting and put back after, so only members
					// move: [Brush, red, Blue] becomes [Brush, Blue, red], and description pairs
					// are ordered the same way by name.
					if(memberList.Count > 0) 
					{
						try
						{
							string typeName = (string)memberList[0];
							memberList.RemoveAt(0);
							memberList.Sort(dtc);
							memberList.Insert(0,typeName);
							ArrayList typeDescription = (ArrayList)descriptionList[0];
							descriptionList.RemoveAt(0);
							descriptionList.Sort(dtlc);
							descriptionList.Insert(0,typeDescription);
						}
						catch(System.InvalidOperationException e)
						{
							this.mware.showError(e.ToString());
							
						}	
						finally
						{
							this.dataTypes.Add(memberList);
							this.dataTypeDescriptions.Add(descriptionList);
							dataTypeAdded = true;
						}
					}
					
				}
			}

			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
			finally
			{
				// When an exception ends the reading part-way, memberList is still saved if it holds
				// something, but its descriptionList is not, so the two collections can differ in length.
				if( !dataTypeAdded && memberList != null && memberList.Count > 0 )
					this.dataTypes.Add(memberList);
				if(copyReader != null) copyReader.Close();
				if(oldReader != null) oldReader.Close();
			}
			
		}
	
		
		
		/// <summary>
		/// Scans toSearch byte by byte for the sequence searchFor, starting at startIndex. Forward,
		/// it returns the index of the match's last byte; backward, it compares the pattern from
		/// its end and returns the index of the match's first byte. Forward search for "ab" in
		/// "xxab" from 0 returns 3. A result of 0 means not found, and the backward scan never
		/// examines index 0.
		/// </summary>
		private int findItem(bool forward, int startIndex, byte[] toSearch, byte[] searchFor)
		{
			int searchIndex = 0;
			int located = 0;
			if(forward) // SEARCH FORWARD
			{
				for(int itemCtr=startIndex;itemCtr<toSearch.Length;itemCtr++) 
				{
					if(searchFor[searchIndex] == toSearch[itemCtr])
					{
						if(searchIndex == searchFor.Length-1) 
						{
							located = itemCtr;
							break;
						}
						searchIndex++;
					}
					else searchIndex = 0; 
				}
				
			}
			else // SEARCH BACKWARD
			{
				searchIndex = searchFor.Length-1;
				for(int itemCtr=startIndex;itemCtr>0;itemCtr--) 
				{
					if(searchFor[searchIndex] == toSearch[itemCtr])
					{
						if(searchIndex == 0) 
						{
							located = itemCtr;
							break;
						}
						searchIndex--;
					}
					else searchIndex = searchFor.Length-1; 
				}
			}
			return located;
		}
		
		
		/// <summary>
		/// Edits a file in xmlDirectory as raw bytes. It finds the quoted, XML-escaped name of an
		/// item whose enclosing tag has the wanted type. DELETE then removes the tag holding it,
		/// and INSERT writes textToInsert just after that tag's opening. When categoryToDeleteFrom
		/// is not "NA", that category is found first and the item is searched for only from there
		/// on. Returns false, leaving the file unchanged, when a searched name is not found.
		/// </summary>
		public bool fileOps(string searchForItem, operationType operation, string fileToSearch, string elementTag, string categoryToDeleteFrom) 
		{
			bool wasFileUpdated = false;
			bool doneSearching = false;
			
			Encoding encoding = Encoding.UTF8;
			int length = searchForItem.Length;
			searchForItem = "\"" + searchForItem + "\"";
			
			if(categoryToDeleteFrom != "NA") categoryToDeleteFrom = "\"" + SecurityElement.Escape(categoryToDeleteFrom) + "\"";
			// The names are looked for as the file holds them: escaped for XML, in UTF-8.
			byte [] searchForBytesWithQoutes = encoding.GetBytes("\"" + SecurityElement.Escape(searchForItem.Substring(1,length)) + "\"");
			searchForItem = searchForItem.Substring(1,length);
	
			FileStream myFile = new FileStream(this.xmlDirectory+fileToSearch,FileMode.Open,FileAccess.Read);
			int fileSize = Convert.ToInt32(myFile.Length);
			byte [] fileSearcher = new byte[fileSize];
			myFile.Read(fileSearcher,0,fileSize);
		
			byte [] openTag = encoding.GetBytes("<");
			byte [] space = encoding.GetBytes(" ");
			byte [] quote = encoding.GetBytes("\"");
			byte [] typeElement = encoding.GetBytes("type");
			byte [] categoryName = encoding.GetBytes(categoryToDeleteFrom);

			int index = 0;
			int temp = 0;
			int foundIndex,foundSpace,foundQuoteLeft,foundQuoteRight;
			string type;
			string searchFor = "";
			
			// The tag holding the first accepted match must have this type: "XAML" when editing
			// elements, "menu" otherwise.
			if(elementTag == "element") searchFor = "XAML";
			else searchFor = "menu";
					
			do
			{
				// Each pass resumes one byte after the previous match, so an occurrence whose tag
				// has another type is skipped and the next one tried.
				if(categoryToDeleteFrom == "NA") temp = this.findItem(true,temp+1,fileSearcher,searchForBytesWithQoutes);
				else temp = this.findItem(true,temp+1,fileSearcher,categoryName);

				if(temp == 0)
				{
					myFile.Close();
					return false;
				}

				// From the match the search steps back to the nearest '<', then forward to "type"
				// and its two quotes; in <menuItem type="menu" name="Edit"> the bytes between them
				// give "menu".
				foundIndex = this.findItem(false,temp,fileSearcher,openTag);
				foundSpace = this.findItem(true,foundIndex,fileSearcher,typeElement);
				foundQuoteLeft = this.findItem(true,foundSpace,fileSearcher,quote);
				foundQuoteRight = this.findItem(true,foundQuoteLeft+1,fileSearcher,quote);

				int typeSize = foundQuoteRight-foundQuoteLeft-1;
				type = encoding.GetString(fileSearcher,foundQuoteLeft+1,typeSize);

				if (type == searchFor) {
					// Once the category is found, the scope is dropped and the search goes on for
					// the item itself; an item that is a known element name must then sit in a tag
					// of type "element".
					if(categoryToDeleteFrom != "NA") {
						categoryToDeleteFrom = "NA";
						for(int i=0;i<this.ElementNames.Count;i++) {
							if(searchForItem == (string)this.ElementNames[i])
							{
								searchFor = "element";
								break;
							}
						}
					}
					else doneSearching = true;
	
				}
		
			}while(!doneSearching);

		
			// temp is the closing quote of the matched name, so subtracting the name's length
			// lands on its first character when the name is unescaped single-byte text: for "Grid"
			// with the closing quote at 110, index is 106.
			index = temp - length;
			
			if(temp > 0) 
			{
				byte [] str = encoding.GetBytes("<" + elementTag);
				int foundTag = this.findItem(false,index,fileSearcher,str);
				byte [] kickback = encoding.GetBytes(">");
				// DELETE moves the cut back to just after the previous '>', so whitespace before
				// the tag is removed too; INSERT moves it two bytes past the tag's own '>',
				// keeping the '>' and the byte after it in the first part.
				if(operation == operationType.DELETE) foundTag = this.findItem(false,foundTag,fileSearcher,kickback)+1;
				else if(operation == operationType.INSERT) foundTag = this.findItem(true,foundTag,fileSearcher,kickback)+2;



				if(foundTag > 0) 
				{
					byte [] firstPart = new byte[foundTag];
					for(int ctr = 0; ctr < foundTag; ctr++)	firstPart[ctr] = fileSearcher[ctr];
					
	
					
					if(operation == operationType.DELETE)
					{
						bool itemFound = false;
					
						// A menuItem whose tag ends in "/>" is self-closing, so the removal ends
						// just after that '>' rather than at a closing tag.
						if(elementTag == "menuItem") 
						{
							int foundSlash = this.findItem(true,foundTag,fileSearcher,kickback) - 1;
							if(fileSearcher[foundSlash] == (byte)'/')
							{
								itemFound = true;
								temp = foundSlash+2;
							}
						}
						

						// Otherwise the removal runs to the end of the matching closing tag, such
						// as "</element>", found forward from the name.
						if(!itemFound)
						{
							byte [] finishingTag = encoding.GetBytes("</" + elementTag + ">");
							temp = this.findItem(true,temp,fileSearcher,finishingTag)+1;
						}
					}
					else if(operation == operationType.INSERT) temp = foundTag;
					
					// The file is rewritten only when the end of the cut lies inside the file;
					// otherwise it stays as it was and false is returned.
					if(temp > 0 && temp < fileSearcher.Length)
					{
						byte [] secondPart = new byte[fileSize-temp];
	
						for(int ctr = 0; ctr < secondPart.Length; ctr++) secondPart[ctr] = fileSearcher[ctr+temp];
			
						myFile.Close();
						
						// Truncate empties the file before the parts are written back in order.
						FileStream newFile = new FileStream(this.xmlDirectory+fileToSearch,FileMode.Truncate,FileAccess.Write);
						newFile.Write(firstPart,0,firstPart.Length);
						if(operation == operationType.INSERT) 
						{
							byte [] insertText = encoding.GetBytes(this.textToInsert);
							newFile.Write(insertText,0,insertText.Length);
						}
						newFile.Write(secondPart,0,secondPart.Length);
						newFile.Close();

						wasFileUpdated = true;
					}
				}
			}

			myFile.Close();
			return wasFileUpdated;
		}


		/// <summary>
		/// Writes over the last 13 bytes of the category file, so each call's strings must
		/// themselves end with the file's closing text. The strings are written as UTF-8.
		/// </summary>
		public void addCategoryXML(ArrayList Strings) 
		{
			string stringToWrite = "";

			// The file is opened without truncation, so if the strings are shorter than the tail
			// they replace, the leftover bytes stay at the end.
			FileStream writingFile = new FileStream(this.xmlDirectory+this.menuStructureFile,FileMode.Open,FileAccess.ReadWrite);
			writingFile.Seek(-13,SeekOrigin.End);

			for(int x = 0; x < Strings.Count; x++)
			{
				stringToWrite = (string)Strings[x];
				byte[] array = Encoding.UTF8.GetBytes(stringToWrite);

				writingFile.Write(array,0,array.Length);
				stringToWrite = "";
			}

			// The caller's list is emptied once everything is written.
			Strings.RemoveRange(0,Strings.Count);

			writingFile.Close();
			this.whatToInsertItemInto = null;
		}
		/// <summary>
		/// MENUITEM entries go inside the category named by tagAttributes.getValue() and SUBMENU
		/// entries inside the menuItem of that name, both through fileOps; attributes and
		/// properties are added to the DataSet by updateElement.
		/// </summary>
		public void addItem(Middleware.Attribute tagAttributes, formType itemType)
		{
			
			string fileToSearch="";
			string elementTag="";
			this.whatToInsertItemInto = tagAttributes.getValue();

			if(itemType == formType.MENUITEM || itemType == formType.SUBMENU) 
			{
				fileToSearch = this.menuStructureFile;
				if(itemType == formType.MENUITEM) elementTag = "category";
				else elementTag = "menuItem";

				// Menu entries are written as text straight into the category file, with the name
				// and comment escaped for XML.
				this.textToInsert = "\t\t<menuItem type=\""+tagAttributes.getType()+"\""+" name=\""+SecurityElement.Escape(tagAttributes.getName())+"\""+" comment=\""+SecurityElement.Escape(tagAttributes.getComment());

				// Every entry but a menu is self-closing, while a menu entry gets an empty open and
				// close pair so items can later go inside it.
				if(tagAttributes.getType() != "menu") this.textToInsert+="\"/>\r";
				else if(tagAttributes.getType() == "menu") this.textToInsert+="\">\r\t\t</menuItem>\r";
				
			}
			else
			{
				string type = "";
				if(itemType == formType.ATTRIBUTE) type = "attribute";
				else if(itemType == formType.PROPERTY) type = "property";

				fileToSearch = this.elementsDetailsFile;
				this.textToInsert = "\t\t<"+type+" name=\""+tagAttributes.getName()+"\""+" type=\""+tagAttributes.getType()+"\""+" comment=\""+tagAttributes.getComment()+"\"/>\r";
				elementTag="element";
			}
			switch(itemType)
			{
				case formType.MENUITEM:
				case formType.SUBMENU:
					this.fileOps(this.whatToInsertItemInto,operationType.INSERT,fileToSearch,elementTag,"NA");
					break;
				default:
					this.updateElement(tagAttributes,itemType,operationType.INSERT);
					break;
			}
		}

		/// <summary>
		/// Relies on the attribute and property rows being sorted by element id. A new row goes in
		/// before the first row whose id is equal or higher, that is, at the start of the element's
		/// block, or at the end when there is none. DELETE removes the element's row whose name
		/// matches.
		/// </summary>
		public void updateElement(Middleware.Attribute tagAttributes, formType itemType, operationType op) 
		{

			string element = tagAttributes.getValue();
	
			if(itemType == formType.ATTRIBUTE) 
			{
				elements.attributeRow newRow = (XAMLEditor.xml.elements.attributeRow)this.elStruct.attribute.NewRow();

				newRow.comment = tagAttributes.getComment();
				newRow.name = tagAttributes.getName();
				newRow.type = tagAttributes.getType();
				
				XAMLEditor.xml.elements.attributeRow row;
				// getElementID gives -1 for an unknown name.
				int id = getElementID(element);
				newRow.ItemArray[this.attributeElementIDColumn] = id;
				// The element row is fetched by position using the id, so element ids must equal
				// their row positions in the element table.
				newRow.elementRow = (elements.elementRow)this.elStruct.element.Rows[getElementID(element)];

				bool inserted = false;
				// For DELETE the new row only carries the name to match and is never added.
				for(int x = 0; x < this.elStruct.attribute.Rows.Count; x++)
				{
					row = (XAMLEditor.xml.elements.attributeRow)this.elStruct.attribute.Rows[x];
					
					if((int)row[this.attributeElementIDColumn] >= id)
					{
						if(op == operationType.INSERT)
						{
							this.elStruct.attribute.Rows.InsertAt(newRow,x);
							inserted = true;
							break;
						}
						else if(op == operationType.DELETE && (int)row[this.attributeElementIDColumn] == id && row.name == newRow.name) 
						{
							this.elStruct.attribute.Rows.RemoveAt(x);
							break;
						}
					}
				}
				// The rows of the last element, or of one with none yet, go at the end.
				if(op == operationType.INSERT && !inserted) this.elStruct.attribute.Rows.Add(newRow);
			}
			else if(itemType == formType.PROPERTY) 
			{
				elements.propertyRow newRow = (XAMLEditor.xml.elements.propertyRow)this.elStruct.property.NewRow();

				newRow.comment = tagAttributes.getComment();
				newRow.name = tagAttributes.getName();
				newRow.type = tagAttributes.getType();
				
				XAMLEditor.xml.elements.propertyRow row;
				int id = getElementID(element);
				newRow.ItemArray[this.propertyElementIDColumn] = id;
				newRow.elementRow = (elements.elementRow)this.elStruct.element.Rows[getElementID(element)];

				bool inserted = false;
				for(int x = 0; x < this.elStruct.property.Rows.Count; x++)
				{
					row = (XAMLEditor.xml.elements.propertyRow)this.elStruct.property.Rows[x];
					
					if((int)row[this.propertyElementIDColumn] >= id)
					{
						if(op == operationType.INSERT)
						{
							this.elStruct.property.Rows.InsertAt(newRow,x);
							inserted = true;
							break;
						}
						else if(op == operationType.DELETE && (int)row[this.propertyElementIDColumn] == id && row.name == newRow.name) 
						{
							this.elStruct.property.Rows.RemoveAt(x);
							break;
						}
					}
				}
				// The rows of the last element, or of one with none yet, go at the end.
				if(op == operationType.INSERT && !inserted) this.elStruct.property.Rows.Add(newRow);
			}
			
			// The whole DataSet is written back to the elements file after every change.
			if(!this.setElementStructure(operationType.WRITE)) this.mware.fatalError("elements");
		}
	

		/// <summary>
		/// Returns the length of the longest category name (CATEGORY) or element name (ATTRIBPROP):
		/// "Grid" and "Canvas" give 6, an empty list gives 0. Any other form type leaves the list
		/// null, and the loop throws.
		/// </summary>
		public int getLongestNameLength(formType type)
		{
			int length = 0;
			ArrayList tempList = null;

			if(type == formType.CATEGORY) tempList = this.CategoryNames;
			else if(type == formType.ATTRIBPROP) tempList = this.ElementNames;
			 
			for(int ctr = 0; ctr < tempList.Count; ctr++) 
			{
				if(length < ((string)tempList[ctr]).Length) length = ((string)tempList[ctr]).Length;
			}

			return length;
		}
	

		/// <summary>
		/// READ deserializes the elements file with external resolution off and caches every column
		/// ordinal the lookups use; WRITE saves the DataSet to the same file without its schema. An
		/// InvalidOperationException, which XmlSerializer raises for malformed input, goes to
		/// fatalError; other exceptions, such as a missing file, are not caught here. The only
		/// value returned is true.
		/// </summary>
		public bool setElementStructure(operationType opType) 
		{
	
			FileStream xmlFile=null;
			XmlReader reader = null;

			try 
			{
				if(opType == operationType.READ)
				{
					xmlFile = new FileStream(this.xmlDirectory+this.elementsDetailsFile,FileMode.Open);

					XmlTextReader textReader = new XmlTextReader(xmlFile);
					textReader.XmlResolver = null;
					reader = textReader;

					this.elStruct = (XAMLEditor.xml.elements)this.serializer.Deserialize(reader);

					this.parentElementIDColumn = this.elStruct.parent.element_IdColumn.Ordinal;
					this.parentNameColumn = this.elStruct.parent.nameColumn.Ordinal;

					this.elementNameColumn = this.elStruct.element.nameColumn.Ordinal;
					this.elementElementIDColumn = this.elStruct.element.element_IdColumn.Ordinal;
					this.elementTypeColumn = this.elStruct.element.typeColumn.Ordinal;
					
					this.attributeElementIDColumn = this.elStruct.attribute.element_IdColumn.Ordinal;
					this.attributeNameColumn = this.elStruct.attribute.nameColumn.Ordinal;
					this.attributeTypeColumn = this.elStruct.attribute.typeColumn.Ordinal;
					this.attributeCommentColumn = this.elStruct.attribute.commentColumn.Ordinal;

					this.propertyElementIDColumn = this.elStruct.property.element_IdColumn.Ordinal;
					this.propertyNameColumn = this.elStruct.property.nameColumn.Ordinal;
					this.propertyTypeColumn = this.elStruct.property.typeColumn.Ordinal;
					this.propertyCommentColumn = this.elStruct.property.commentColumn.Ordinal;

				}
				else if(opType == operationType.WRITE) this.elStruct.WriteXml(this.xmlDirectory+"\\elements.xml",XmlWriteMode.IgnoreSchema);
			} 

			catch (System.InvalidOperationException)
			{
				this.mware.fatalError("elements");			
			}

			if(opType == operationType.READ)
			{
				reader.Close();
				xmlFile.Close();
			}
		
			return true;
		}

		/// <summary>
		/// Row 0 of the element table is skipped; names come from the other rows in table order,
		/// and the combo-box array is rebuilt from the result.
		/// </summary>
		private void setElementNames()
		{
			string element;
			
			for(int ctr=1; ctr<this.elStruct.element.Rows.Count;ctr++)
			{
				DataRow row = this.elStruct.element.Rows[ctr];
				element = row[this.elementNameColumn].ToString();
				if(element != "")
				{
					ElementNames.Add(element);
					if(row[this.elementTypeColumn].ToString() == "XAML") XAMLElementNames.Add(element);
				}
			}

			this.elementNamesForComboBoxes = new object[this.ElementNames.Count];
			for(int ctr = 0; ctr < this.ElementNames.Count; ctr++) this.elementNamesForComboBoxes[ctr] = this.ElementNames[ctr].ToString();

		}

		/// <summary>
		/// Copies the list into a new array one slot longer, leaving the last slot null.
		/// </summary>
		private void setElementNamesForComboBoxes(ArrayList list) 
		{
			object[] newList = new object[list.Count + 1];
			for(int ctr = 0; ctr < list.Count; ctr++) newList[ctr] = (string)list[ctr];
			this.elementNamesForComboBoxes = newList;
		}

		/// <summary>
		/// Returns the stored list itself, so a caller's changes show up here.
		/// </summary>
		public ArrayList getXAMLElementNames() 
		{
			return this.XAMLElementNames;
		}

		public object [] getElementNamesForComboBoxes() 
		{
			return this.elementNamesForComboBoxes;
		}

		public ArrayList getElementNames()
		{
			return this.ElementNames;
		}

		public bool getStatus() 
		{
			return this.elStruct_IsSet;
		}

		public void setIncludeElementNameInProperty(bool status) 
		{
			this.includeElementNameInProperty = status;
		}

		

		/// <summary>
		/// Returns a shallow copy of the category's submenu names without the leading category
		/// name, or an empty list when no category matches; changing it leaves subMenus as it was.
		/// </summary>
		public ArrayList getSubmenus(string item) 
		{
			string parent=null;

			ArrayList temp = new ArrayList();
			
			for(int ctr = 0; ctr < this.subMenus.Count; ctr++)
			{
				ArrayList list = (ArrayList)this.subMenus[ctr];
				parent = (string)list[0];

				if(parent == item)
				{
					temp = (ArrayList)list.Clone();
					temp.RemoveAt(0);
					break;
				}
			}
			
			return temp;	
		}


		/// <summary>
		/// Walks the category file once, adding each category name to list and gathering the names
		/// of its menuItems of type "menu" into a list that goes into subMenus at the category's
		/// end tag. Every menuItem needs type and name attributes and every category a name, since
		/// the attribute loops stop only on those names. A menu-type menuItem must lie inside a
		/// category, where a list has been started.
		/// </summary>
		private void setCategoryNames(ArrayList list) 
		{
			ArrayList array = null;
			try
			{
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.Load(this.xmlDirectory + this.menuStructureFile);
				this.categoryFileReader = new XmlNodeReader(document);		
			}
			catch (Exception)
			{
				this.mware.fatalError("category");
			}


			this.categoryFileReader.ReadStartElement();

			do 
			{
				while (this.categoryFileReader.Name != "category") 
				{
					this.categoryFileReader.Read();
					if(this.categoryFileReader.Name == "menuItem" && this.categoryFileReader.NodeType != XmlNodeType.EndElement)
					{
						this.categoryFileReader.MoveToFirstAttribute();
						while(this.categoryFileReader.Name != "type") this.categoryFileReader.MoveToNextAttribute();

						if(this.categoryFileReader.Value == "menu") 
						{
							this.categoryFileReader.MoveToFirstAttribute();
							while(this.categoryFileReader.Name != "name") this.categoryFileReader.MoveToNextAttribute();
							array.Add(this.categoryFileReader.Value);
						}
					}
				}	
	
				// The submenu list is stored at the category's end tag even if it is empty.
				if(this.categoryFileReader.NodeType == XmlNodeType.EndElement) 
				{
					this.subMenus.Add(array);
					this.categoryFileReader.Read();
				}

				this.categoryFileReader.MoveToFirstAttribute();

				// After the last category the next node is the root's end tag, which has no
				// attributes, so its name stays "categories" and the walk ends.
				if(this.categoryFileReader.Name == "categories" && this.categoryFileReader.NodeType == XmlNodeType.EndElement) break;

				while(this.categoryFileReader.Name != "name") this.categoryFileReader.MoveToNextAttribute();
				list.Add(this.categoryFileReader.Value);
				array = new ArrayList();
				array.Add(this.categoryFileReader.Value);
				
			} while(!this.categoryFileReader.EOF);
		
	
			this.categoryFileReader.Close();
		}	

		public ArrayList getCategoryNames()
		{
			return this.CategoryNames;
		}

		/// <summary>
		/// Returns the element_Id of the first element row whose name matches exactly, or -1 when
		/// none does.
		/// </summary>
		public int getElementID(string element)
		{
			string elementName;
			int temp=-1;
			
			for(int ctr=0; ctr<this.elStruct.element.Rows.Count; ctr++)
			{
				DataRow row = this.elStruct.element.Rows[ctr];
				elementName = row[this.elementNameColumn].ToString();
				if(elementName == element)
				{
					temp = Convert.ToInt32(row[this.elementElementIDColumn]);
					break;
				}
			}

			return temp;
		}

		/// <summary>
		/// Appends one Attribute, with name, type and comment, per attribute or property row of the
		/// element. type must be "Attributes" or "Properties", as any other value leaves the table
		/// null. Property names get the element name as a prefix, so element "Grid" and row "Row"
		/// give "Grid.Row". An unknown element adds nothing.
		/// </summary>
		public void setElementAttributesOrProperties(ArrayList ElementAttributes, string element, string type)
		{
		
			int ID = getElementID(element);
			int numberOfRows = 0;
			DataTable table=null;
			int tableElementIDColumn=-1, tableNameColumn=-1, tableTypeColumn=-1, tableCommentColumn=-1;

			if(type == "Attributes")
			{
				table = this.elStruct.attribute;
				tableElementIDColumn = this.attributeElementIDColumn;
				tableNameColumn = this.attributeNameColumn;
				tableTypeColumn = this.attributeTypeColumn;
				tableCommentColumn = this.attributeCommentColumn;
			}
			else if(type == "Properties")
			{
				table = this.elStruct.property;
				tableElementIDColumn = this.propertyElementIDColumn;
				tableNameColumn = this.propertyNameColumn;
				tableTypeColumn = this.propertyTypeColumn;
				tableCommentColumn = this.propertyCommentColumn;
			}

			numberOfRows = table.Rows.Count;
			if(ID >= 0) 
			{

				for(int ctr=0;ctr<numberOfRows;ctr++)
				{
					DataRow row = table.Rows[ctr];
					int elementIDInRow = Convert.ToInt32(row[tableElementIDColumn]);
	
					if(elementIDInRow == ID)
					{
						Middleware.Attribute attribute = new Middleware.Attribute();
						if(type == "Attributes") attribute.setName(row[tableNameColumn].ToString());
						else if(type == "Properties") 
						{
							if(this.includeElementNameInProperty) attribute.setName(element+"."+row[tableNameColumn].ToString());
							else attribute.setName(element+"."+row[tableNameColumn].ToString());
						}
						
						attribute.setType(row[tableTypeColumn].ToString());
						attribute.setComment(row[tableCommentColumn].ToString());
						ElementAttributes.Add(attribute);
					}
					// Rows are kept sorted by element id, so the first row with a higher id ends
					// the scan.
					if(elementIDInRow > ID) break;
					
				}
			}
		}		

		/// <summary>
		/// Joins the element's attribute or property names with commas, such as "Width,Height",
		/// scanning every row; an unknown element or other form type gives "".
		/// </summary>
		public string getElementAttributesProperties(string element, formType type)
		{
			string temp = ""; 
			int ID = getElementID(element);
			if(ID >= 0) 
			{
				DataTable table=null;
				int nameColumn=-1, elementIDColumn=-1;
				if(type == formType.ATTRIBUTE) 
				{
					table = this.elStruct.attribute;
					nameColumn = this.attributeNameColumn;
					elementIDColumn = this.attributeElementIDColumn;
				}
				else if(type == formType.PROPERTY) 
				{
					table = this.elStruct.property;
					nameColumn = this.propertyNameColumn;
					elementIDColumn = this.propertyElementIDColumn;
				}
				else return "";

				DataRowCollection rows = table.Rows;
				int count = rows.Count;

				

				for(int ctr=0;ctr<count;ctr++)
				{
					DataRow row = table.Rows[ctr];
					if(Convert.ToInt32(row[elementIDColumn]) == ID) temp = temp + row[nameColumn].ToString()+",";
				}
			}

			if(temp.Length > 0) temp = temp.Substring(0,temp.Length-1);
			return temp;
		}

		/// <summary>
		/// Returns the parent name from the first parent row with the element's id, or "NONE" when
		/// the element or such a row is missing.
		/// </summary>
		public string getElementParent(string element)
		{
			string temp = "NONE";
			int ID = getElementID(element);

			if(ID >= 0) 
			{
				
				DataRowCollection rows = this.elStruct.parent.Rows;
				int count = rows.Count;

				for(int ctr=0;ctr<count;ctr++)
				{
					DataRow row = rows[ctr];
					if(Convert.ToInt32(row[this.parentElementIDColumn]) == ID)
					{
						temp = row[this.parentNameColumn].ToString();
						break;
					}
				}
			}
			return temp;
		}	

		/// <summary>
		/// Scans the category file for nodes named nodeType, such as "category" or "menuItem",
		/// whose name attribute equals nameAttribute. For "comment" it returns the node's comment
		/// when its type is menu, help, webhelp, setup or file, or the element table's comment for
		/// type "element". For "menuItems" it joins the names of menuItems read after the node, up
		/// to nodeType's end tag, as in "Grid,Canvas". With no match the scan reaches the end of
		/// the file and returns "".
		/// </summary>
		public string getCategoryOrElementItem(string nameAttribute, string nodeType, string itemToGet)
		{
	
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(this.xmlDirectory + this.menuStructureFile);

			string str = "";
			this.categoryFileReader = new XmlNodeReader(document);		
			
			bool doneSearching = false;
			this.categoryFileReader.Read();

			do 
			{
				while (this.categoryFileReader.Name != nodeType) 
				{
					this.categoryFileReader.Read();
					if(this.categoryFileReader.EOF)break;
				}

				if(this.categoryFileReader.EOF) break;

				// End tags of nodeType are stepped past; only start tags are checked for a name.
				if(this.categoryFileReader.NodeType == XmlNodeType.EndElement) this.categoryFileReader.Read();
				else
				{
					this.categoryFileReader.MoveToFirstAttribute();
					while(this.categoryFileReader.Name != "name") this.categoryFileReader.MoveToNextAttribute();

					if(nameAttribute == this.categoryFileReader.Value) 
					{
						if(itemToGet == "comment")
						{
							this.categoryFileReader.MoveToFirstAttribute();
							while(this.categoryFileReader.Name != "type") this.categoryFileReader.MoveToNextAttribute();

							if(this.categoryFileReader.Value == "menu" || this.categoryFileReader.Value == "help" || this.categoryFileReader.Value == "webhelp" || this.categoryFileReader.Value == "setup" || this.categoryFileReader.Value == "file") 
							{
								this.categoryFileReader.MoveToFirstAttribute();
								while(this.categoryFileReader.Name != "comment") this.categoryFileReader.MoveToNextAttribute();
								str = this.categoryFileReader.Value;
								doneSearching = true;
							}
							else if(this.categoryFileReader.Value == "element") 
							{
								// Taking the comment from the element table does not end the
								// search, so the scan carries on through the rest of the file.
								str = this.getElementComment(nameAttribute);
							}
						}
						else if(itemToGet == "menuItems") 
						{
							do 
							{
								this.categoryFileReader.Read();
								if(this.categoryFileReader.EOF)break;
								
								if("menuItem" == this.categoryFileReader.Name)
								{
									this.categoryFileReader.MoveToFirstAttribute();
									while(this.categoryFileReader.Name != "name") 
									{
										this.categoryFileReader.MoveToNextAttribute();
										// During collection an end tag named nodeType ends it,
										// while any other end tag is read past.
										if(this.categoryFileReader.NodeType == XmlNodeType.EndElement)
										{
											if(this.categoryFileReader.Name == nodeType) 
											{
												doneSearching = true;
												break;
											}
											else
											this.categoryFileReader.Read();
										}
									}
									
									if(!doneSearching) str = str + this.categoryFileReader.Value + ",";
								}
								if(this.categoryFileReader.NodeType == XmlNodeType.EndElement && this.categoryFileReader.Name == nodeType) doneSearching = true;
							} while(!doneSearching);
							if(str.Length > 0) str = str.Substring(0,str.Length-1);
						
						}
						
					}
				}
			} while(!doneSearching);

			this.categoryFileReader.Close();
			return str;
		}

		/// <summary>
		/// Finds the element row by exact name and returns its comment, or "" if none matches; the
		/// ordinals are read from the table here rather than from the cached fields.
		/// </summary>
		public string getElementComment(string elementName) 
		{
			string str = "";

			int elementColumn = this.elStruct.element.nameColumn.Ordinal;
			int commentColumn = this.elStruct.element.commentColumn.Ordinal;

			for(int ctr=0; ctr<this.elStruct.element.Rows.Count; ctr++)
			{
				DataRow row = this.elStruct.element.Rows[ctr];
				if(elementName == row[elementColumn].ToString())
				{
					str = row[commentColumn].ToString();
					break;
				}
			}
			return str;
		}
	}
}
