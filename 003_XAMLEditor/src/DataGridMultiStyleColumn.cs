namespace XAMLEditor 
{	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Drawing;
	using System.Data;
	using System.Xml;
	using XAMLEditor.GUI;

	/// <summary>
	/// Class DataGridMultiStyleColumn defines a special column in the grid that
	/// displays user selectable combo boxes or textboxes maintained its own row
	/// in the grid (not the same as a data column within the dataset).
	/// </summary>
	public class DataGridMultiStyleColumn : System.Windows.Forms.DataGridColumnStyle
	{
		#region Initialization and default values
		private System.EventHandler scrollTimerEH;
		private XAMLEditorGUI editor;
		/// <summary>
		/// Static, so every instance shares it. It stays -1 until a column with the editor's
		/// type-column name is found, and reading ItemArray with -1 throws.
		/// </summary>
		private static int DataTypeColumn = -1; //the column where DataGrid's typeColumn is in table "DataTable"
		private static int nameColumn = -1; //the column where DataGrid's nameColumn is in table "DataTable"
		private System.Data.DataView data; 
		private System.Windows.Forms.DataGrid datagrid;
		private System.Windows.Forms.TextBox tb = null;
		private System.Windows.Forms.ComboBox cb = null;
		private System.Windows.Forms.Timer scrollTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// controls holds one entry per table row, with the same index as attributesTypes. Each
		/// entry is a ComboBox, a TextBox, or the string "null" for a type that is in neither list.
		/// Every cast is guarded by checkType on the row's type, so the string is never cast.
		/// </summary>
		private System.Collections.ArrayList controls = new System.Collections.ArrayList();
		private ArrayList attribNames = new ArrayList();
		private ArrayList attributesTypes = new ArrayList();
		private ArrayList ComboBoxTypes = new ArrayList();
		private ArrayList TextBoxTypes = new ArrayList();
		private System.Drawing.StringFormat format = new System.Drawing.StringFormat();
		private System.EventHandler ComboBoxEH;
		private System.EventHandler ComboBoxTextChanged;
		private System.EventHandler TextBoxEH;
		private System.EventHandler stopPaintEH;
		private System.EventHandler startPaintEH;
		private static int PreferredHeight = 20;
		private static int MinimumHeight = 20;
		private bool arraysSet = false;
		private static int count = 0;
		private string filepath;
		private bool okToPaint;
		private bool invisible;  //while scrolling is neccesary to hide all controls to enable smoothest possible scrolling
		private bool refreshEnabled = true;
		#endregion
		#region Constructors
		/// <summary>
		///		Constructor, sets eventhandlers
		/// </summary>
		public DataGridMultiStyleColumn(XAMLEditorGUI gui, string path)
		{
			this.editor = gui;
			this.filepath = path;
			this.format.Alignment = StringAlignment.Center;
			this.scrollTimerEH = new System.EventHandler(notScrolling);
			this.scrollTimer.Enabled = false;
			// notScrolling stops the timer on its first tick; scrolling starts it again.
			this.scrollTimer.Interval = 100;
			this.scrollTimer.Stop();
			this.scrollTimer.Tick += scrollTimerEH;
			this.ComboBoxEH = new System.EventHandler(ComboBoxChanged);
			this.TextBoxEH = new System.EventHandler(this.TextBoxTextChanged);
			this.ComboBoxTextChanged = new System.EventHandler(cb_TextChanged);
			this.stopPaintEH = new System.EventHandler(this.stopPaint);
			this.startPaintEH = new System.EventHandler(this.startPaint);
			this.okToPaint = true;
			// Starts true so Paint places controls hidden. They appear only after the timer,
			// enabled at the end of SetDataGridInColumn, ticks once.
			this.invisible = true;
			// Both lists are filled before any grid is attached, because SetDataGridInColumn sorts
			// each row's type against them while building its control.
			setTypes("ComboBoxType", this.ComboBoxTypes);	//set the arraylist containing combo box types from xml file
			setTypes("TextBoxType", this.TextBoxTypes);		//set the arraylist containing text box types from xml file
		}
		#endregion
		#region Control Eventhandler methods
		/////////////	Control Eventhandler methods	/////////////
		/// <summary>
		///		ComboBox Eventhandler, fires when new selection in a combobox is made
		///		and sets the current cell for that particular event
		/// </summary>
		private void ComboBoxChanged(object sender,System.EventArgs e)
		{
			System.Windows.Forms.ComboBox temp=(System.Windows.Forms.ComboBox)sender;
			// Tag is the table row index set when the control was built, so the event targets the
			// control's own row, not the grid's current row.
			int rowN=(int)temp.Tag;
			this.editor.setGridCurrentRowIndex(rowN);
			System.Windows.Forms.DataGridCell currentCell=this.editor.getGridCurrentCell();
			currentCell.ColumnNumber=2;		//column number containing the combobox is 2 (should always be)
			currentCell.RowNumber=rowN;
			this.DataGridTableStyle.DataGrid.CurrentCell=currentCell;	//the row's Select cell is left, so the grid writes no old state back into it
			this.editor.dataGridAttributesCellChanged(currentCell, e);
		}

		/// <summary>
		///		TextBox Eventhandler, fires when the text in a textbox changes
		///		and sets the current cell for that particular event
		/// </summary>
		private void TextBoxTextChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TextBox temp=(System.Windows.Forms.TextBox)sender;
			int rowN=(int)temp.Tag;
			this.editor.setGridCurrentRowIndex(rowN);
			System.Windows.Forms.DataGridCell currentCell=this.editor.getGridCurrentCell();
			currentCell.ColumnNumber=2;		//column number containing the textboxbox is 2 (should always be)
			currentCell.RowNumber=rowN;
			this.DataGridTableStyle.DataGrid.CurrentCell=currentCell;	//the row's Select cell is left, so the grid writes no old state back into it
			this.editor.dataGridAttributesCellChanged(currentCell, e);
		}

		/// <summary>
		///		stops data grid from painting itself
		///		necessary for smooth scrolling
		/// </summary>
		private void stopPaint (Object sender, EventArgs e)
		{
			this.okToPaint=false;
		}

		/// <summary>
		///		starts data grid painting itself
		/// </summary>
		private void startPaint (Object sender, EventArgs e)
		{
			this.okToPaint=true;
		}

		/// <summary>
		///		public access to the combobox of a given control row
		/// </summary>
		public ComboBox getComboBox(int rowNum)
		{ return ((ComboBox)this.controls[rowNum]); }

		/// <summary>
		///		public access to a bool that says the refreshing status of the column of controlls
		/// </summary>
		public bool getRefreshStatus()
		{ return this.refreshEnabled; }


		/// <summary>
		///		public access method to enable refresh status of column of controlls
		/// </summary>
		public void EnableRefresh(bool status)
		{ 
			this.refreshEnabled=status;
			// Besides gating refresh, this also turns control placement in Paint on or off.
			if (!status) { stopPaint(null, null); }
			else { startPaint(null, null); }
		}
		#endregion
		#region Scrolling methods
		/////////////	Scrolling methods	/////////////
		/// <summary>
		///		prepares for scrolling by starting a scrolling timer thats KEY to smooth scrolling
		///		and makes all controls in the invisible
		/// </summary>
		public void scrolling(Object sender, EventArgs e) {
			// notScrolling follows on a timer tick, within about 100 ms. Until then, invisible
			// makes Paint keep the controls hidden.
			this.scrollTimer.Start();	//these have to be in order
			refresh();
			this.invisible=true;
		}// scrolling
		#endregion
		/// <summary>
		///		The grid's vertical scroll bar. A grid may hold it among its controls only while it
		///		is shown; without it the first row is at the top, as with a new bar at 0.
		/// </summary>
		private ScrollBar verticalScrollBar()
		{
			foreach (Control control in datagrid.Controls)
				if (control is VScrollBar) return (ScrollBar)control;
			return new VScrollBar();
		}

		/// <summary>
		/// 	refresh method, method sets all controls visibility which are in graph and furter
		///		checks for the type of the data to find out what type of control (combobox or textbox) is needed to display it
		/// 	
		/// </summary>
		public void refresh()
		{
			if (this.refreshEnabled==true)
			{	//don't refresh unless refreshEnabled is true
				string data="";
				// The Value of the grid's vertical scroll bar serves as the index of the first
				// visible row.
				int cnt=verticalScrollBar().Value;
				int upperLimit=cnt+datagrid.VisibleRowCount;
				//necessary only for underflow and overflow of index often caught on the next two lines
				if (upperLimit>this.attributesTypes.Count) upperLimit=this.attributesTypes.Count-1;
				if (cnt>this.attributesTypes.Count) cnt=this.attributesTypes.Count-1;
				// Rows above the first visible row are hidden, rows from cnt up to upperLimit are
				// shown, and the rest are hidden.
				for (int i=0; i<cnt; i++)
				{
					//necessary only for underflow and overflow of index often caught on the next two lines
					if (i<=this.attributesTypes.Count-1) data=(string)this.attributesTypes[i];
					if (checkType("ComboBoxType", data))
					{
						this.cb=(ComboBox)this.controls[i];
						this.cb.Visible=false;
					}else if (checkType("TextBoxType", data))
					{
						this.tb=(TextBox)this.controls[i];
						this.tb.Visible=false;
					}
				}
				if (upperLimit<attributesTypes.Count)
				{
					for (int i=cnt; i<upperLimit; i++)
					{
						//necessary only for underflow and overflow of index often caught on the next two lines
						if (i<=this.attributesTypes.Count-1) data=(string)this.attributesTypes[i];
						if (checkType("ComboBoxType", data))
						{
							this.cb=(ComboBox)this.controls[i];
							this.cb.Visible=true;
							this.cb.Refresh();
						}else if (checkType("TextBoxType", data))
						{
							this.tb=(TextBox)this.controls[i];
							this.tb.Visible=true;
							this.tb.Refresh();
						}
					}
					for (int i=upperLimit; i<this.attributesTypes.Count; i++)
					{
						//necessary only for underflow and overflow of index often caught on the next two lines
						if (i<=this.attributesTypes.Count-1) data=(string)this.attributesTypes[i];
						if (checkType("ComboBoxType", data))
						{
							this.cb=(ComboBox)this.controls[i];
							this.cb.Visible=false;
						}else if (checkType("TextBoxType", data))
						{
							this.tb=(TextBox)this.controls[i];
							this.tb.Visible=false;
						}
					}
				}	//if
			}	//if refreshEnabled
		}// refresh

		/// <summary>
		/// disables invisibility of all controlls in attribute mode editor
		/// only run after scrolling has STOPPED
		/// </summary>
		public void notScrolling(Object sender, EventArgs e)
		{
			this.scrollTimer.Stop();
			this.invisible=false;
			this.refresh();
			this.datagrid.Refresh();
		}
		/// <summary>
		///		Gets the current selection in a given control-row combobox
		/// </summary>
		public string getSelection(int rowNum)
		{
			System.Windows.Forms.ComboBox tempComboBox=(ComboBox)this.controls[rowNum];
			return ((string)tempComboBox.SelectedItem);
		}
		/// <summary>
		///		Gets the current text in a given control-row textbox
		/// </summary>
		public string getText(int rowNum)
		{
			System.Windows.Forms.TextBox tempTextBox=(TextBox)this.controls[rowNum];
			return tempTextBox.Text;
		}

		/// <summary>
		///		loads valid comboBox and textbox types adn adds them to the empty ArrayList inputs
		/// </summary>
		public void setTypes(string type, ArrayList list)
		{
			//RESTRAIN: the xml file multiStyleColumnTypes.xml can only have
			//          ONE node of each type (i.e. ComboBoxType or TextBoxType), else legacy will occur
			XmlDocument xdoc=new XmlDocument();
			// A null resolver means external DTDs and entities in the file are not fetched.
			xdoc.XmlResolver=null;
			// filepath is concatenated directly, so it must end with a path separator.
			xdoc.Load(filepath+"xml\\multiStyleColumnTypes.xml");
			XmlNodeReader nodeReader = new XmlNodeReader(xdoc);
			// Moves past the root start tag. An XmlException is thrown if the content does not
			// start with an element.
			nodeReader.ReadStartElement();
			// Scans forward to the first node named after type. If the file has none, the list
			// stays empty and every row of that kind shows "unknown data type".
			while (nodeReader.Name != type)			//scroll to right node
				{					
					nodeReader.Read();
					if (nodeReader.EOF==true)
					{
						nodeReader.Close();
						return;
					}
				};
			// Each child of the type node is added by its element name. The first end tag met
			// stops the list, so types must be written as empty elements. A child with its own
			// closing tag ends the list after its name.
			nodeReader.Read();
			while (nodeReader.NodeType != XmlNodeType.EndElement)
				{
					list.Add(nodeReader.Name);
					nodeReader.Read();
					if (nodeReader.EOF==true)
					{
						nodeReader.Close();
						return;
					}
				};
			nodeReader.Close();
		}

		/// <summary>
		///		checks weather the data type belongs to specified type
		///		could be combobox or textbox at the moment
		/// </summary>
		public bool checkType(string type, string input)
		{
			// Any type name other than "ComboBoxType" is checked against the text box list.
			ArrayList temp=this.TextBoxTypes;
			if (type=="ComboBoxType") temp=this.ComboBoxTypes;
			// Exact, case-sensitive match. A null input matches nothing.
			for (int i=0; i<temp.Count; i++) { if (input==temp[i].ToString()) return true; }
			return false;
		}

		/// <summary>
		///		Called when the user aborts the column editing. Invoked usually using the ESC key. 
		/// </summary>
		protected override void Abort(int rowNum) {}// Abort


		/// <summary>
		///		Aborts data in a specific row (with offset being the first data row at (usually) 20)
		/// </summary>
		public void AbortRowData(int rowNum)
		{
			// rowNum is a table row index into attributesTypes and controls; an index past the
			// rows built throws.
			string subTypes=(string)this.attributesTypes[rowNum];
			if (checkType("ComboBoxType", subTypes))
			{
				((ComboBox)this.controls[rowNum]).SelectedIndex=-1;			//reset combobox
			}else if (checkType("TextBoxType", subTypes))
			{
				this.tb=(TextBox)this.controls[rowNum];
				this.tb.Text="";
				this.tb.Update();											//reset textbox
			}
		}

		/// <summary>
		///		Aborts data (textbox or combox subcontrolss) for current row
		/// </summary>
		public void Abort()
		{	//scroll back to beginning of data showing first control
			System.Windows.Forms.ScrollBar tempScrollBar=verticalScrollBar();
			tempScrollBar.Value=0;
			this.okToPaint=false;
			this.refreshEnabled=false;
			this.scrollTimer.Stop();
			// With arraysSet false, the next SetDataGridInColumn rebuilds types and controls, and
			// Paint draws nothing until then.
			this.arraysSet=false;
			if (this.controls.Count>0)
			{
				string data;
				// controls and attributesTypes share indices. The "null" strings match neither
				// type and are skipped. Disposing a control also removes it from the grid.
				for (int i=0;i<this.controls.Count; i++)
				{
					data=(string)this.attributesTypes[i];
					if (checkType("ComboBoxType", data))
					{
						System.Windows.Forms.ComboBox temp=(ComboBox)this.controls[i];
						temp.Dispose();
					}else if (checkType("TextBoxType", data))
					{
						System.Windows.Forms.TextBox temp=(TextBox)this.controls[i];
						temp.Dispose();
					}
				}
				this.controls.Clear();
			}
			if (this.attributesTypes.Count>0) this.attributesTypes.Clear();	//clear arraylist attributesTypes
		}// Abort


		/// <summary>
		///		Indicates that editing is complete, and that the new value should be committed. 
		///		This always accepts the changes made to the column
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// Nothing is written back here; changes reach the editor through the change handlers
			// on each control.
			return true;
		}// Commit


		/// <summary>
		///		Initiates editing of a specific emlement
		/// </summary>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// The row's type decides which control is shown or hidden; rowNum must be within
			// attributesTypes.
			string data=(string)this.attributesTypes[rowNum];
			if (cellIsVisible==true)
			{
				if (checkType("ComboBoxType", data))
				{
					System.Windows.Forms.ComboBox tempComboBox=(ComboBox)this.controls[rowNum];
					
					Rectangle newBounds=new Rectangle(bounds.X,  // left
												 bounds.Y, // top
												 bounds.Width,
												 bounds.Height-5);
					// Only the location comes from bounds. The size is always replaced with 100 by
					// PreferredHeight.
					newBounds.Size=this.GetPreferredSize();
					tempComboBox.Bounds=newBounds;

					tempComboBox.Visible=true;
				}else if (checkType("TextBoxType", data))
				{
					System.Windows.Forms.TextBox tempTextBox=(TextBox)this.controls[rowNum];
					
					Rectangle newBounds=new Rectangle(bounds.X,  // left
						bounds.Y,     // top
						bounds.Width,
						bounds.Height - 5);
					newBounds.Size=this.GetPreferredSize();
					tempTextBox.Bounds=newBounds;

					tempTextBox.Visible=true;
				}
			}else
			{	if (checkType("ComboBoxType", data))
				{
					System.Windows.Forms.ComboBox tempComboBox=(ComboBox)this.controls[rowNum];
					tempComboBox.Visible=false;
				}else if (checkType("TextBoxType", data))
				{
					System.Windows.Forms.TextBox tempTextBox=(TextBox)this.controls[rowNum];
					tempTextBox.Visible=false;
				}
			}
		}// Edit


		/// <summary>
		///		Return the required height for the column editor in the specified row of the column's SubCtlTable
		/// </summary>
		protected override int GetMinimumHeight(){ return MinimumHeight; }

		/// <summary>
		/// Paints a column
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight
			)
		{
			// Nothing is drawn until SetDataGridInColumn has built the controls.
			if (this.arraysSet == true)
			{
				this.editor.formRefreshStartTimer();
				// rowNum indexes the view's underlying table rows, so grid rows are taken to be in
				// table order.
				DataRow currentDataRow=this.data.Table.Rows[rowNum];
				string subType=(string)currentDataRow.ItemArray[DataTypeColumn];
				if (rowNum >= this.controls.Count)
				{
					if (checkType("ComboBoxType", subType))
					{
						this.cb=(ComboBox)this.controls[rowNum];
						Rectangle newBounds=new Rectangle(bounds.X,  // left
							bounds.Y,                    // top
							bounds.Width,
							bounds.Height);
						newBounds.Size=this.GetPreferredSize();
						this.cb.Bounds=newBounds;
						this.cb.Size=new System.Drawing.Size(bounds.Width,bounds.Height);
						this.cb.SelectedValue=this.GetColumnValueAtRow(source,rowNum).ToString();

						this.cb.Visible=true;
					}else if (checkType("TextBoxType", subType))
					{
						this.tb=(TextBox)this.controls[rowNum];
						this.tb.Text=this.GetColumnValueAtRow(source,rowNum).ToString();
						Rectangle newBounds=new Rectangle(bounds.X,  // left
							bounds.Y,                    // top
							bounds.Width,
							bounds.Height);
						newBounds.Size=this.GetPreferredSize();
						this.tb.Bounds=newBounds;
						this.tb.Visible=true;
						this.tb.Size=new System.Drawing.Size(bounds.Width,bounds.Height);
					}else
					{	//if no data available display it (because data is in here it is an unknown attribute or property)
						g.FillRectangle(backBrush, bounds);
						g.DrawString("unknown data type", 
							this.DataGridTableStyle.DataGrid.Font, 
							foreBrush, 
							bounds, 
							this.format);
					}
				}else	//rowNum < controls.Count
				{
					// okToPaint is false from a click on a control until its Leave or, for a combo
					// box, a selection change. The control is not moved during that time.
					if (this.okToPaint==true)
					{
						try	//try to paint control
						{
							if (checkType("ComboBoxType", subType))
							{
								this.cb=(ComboBox)this.controls[rowNum];
								Rectangle newBounds=new Rectangle(bounds.X,  // left
									bounds.Y,                    // top
									bounds.Width,
									bounds.Height);
								newBounds.Size=this.GetPreferredSize();
								// A combo box keeps the height its font gives it; asking for another
								// moves it on every paint, and each move paints the grid again.
								newBounds.Height=this.cb.Height;
								this.cb.Bounds=newBounds;
								
								// While invisible is set, controls are moved but kept hidden.
								// notScrolling clears the flag and repaints.
								if (this.invisible) { this.cb.Visible=false; } else { this.cb.Visible=true; }	//don't make them (controls) visible while invisible bool is set, required for smooth scrolling
								this.cb.Refresh();
							}else if (checkType("TextBoxType", subType))
							{
								this.tb=(TextBox)this.controls[rowNum];
								Rectangle newBounds=new Rectangle(bounds.X,  // left
									bounds.Y,                    // top
									bounds.Width,
									bounds.Height);
								newBounds.Size=this.GetPreferredSize();
								this.tb.Bounds=newBounds;
								
								if (this.invisible) { this.tb.Visible=false; }else { this.tb.Visible=true; }	//don't make them (controls) visible while invisible bool is set, required for smooth scrolling
								this.tb.Refresh();
							}else
							{	//if no data available display it (because data is in here it is an unknown attribute or property)
								Rectangle theBounds=new Rectangle(bounds.X,  // left
									bounds.Y,                    // top
									bounds.Width,
									bounds.Height);
								theBounds.Size=this.GetPreferredSize();
								g.FillRectangle(backBrush, theBounds);
								g.DrawString("unknown data type", 
									this.DataGridTableStyle.DataGrid.Font, 
									foreBrush, 
									bounds, 
									this.format);
							}
						}
						catch(System.InvalidCastException e)
						{
							
							System.Windows.Forms.MessageBox.Show("problem in DataGridMultiStyleColumn."+
																 "Paint, rowNum = "+rowNum+
																 "\" \"" + e.ToString());
							// After a cast failure, all placement stops until startPaint,
							// EnableRefresh(true) or a rebuild sets okToPaint again.
							this.okToPaint=false;
						}//catch the System.InvalidCastException e, the _expected_ type of exception which is the result for druning in to someting read only'ish
					}
					
				}//else
			}//if
		}// Paint

		/// <summary>
		///		Override method which paints with a red background brush and a blue foreground brush
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			CurrencyManager source,
			int rowNum,
			bool alignToRight
			)
		{
		  // These brushes only reach the "unknown data type" text.
		  Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
		}// Paint

		/// <summary>
		///		Paints the column
		/// </summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			CurrencyManager source,
			int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}// Paint


		/// <summary>
		///		Returns the height needed to show the specified text within the specified number of pixels
		///		of the width of the column
		/// </summary>
		protected override int GetPreferredHeight(
			Graphics g,
			object value)
		{
			return PreferredHeight;
		}// GetPreferredHeight

		/// <summary>
		///		sets the HEIGHT of the column to be PreferredHeight
		/// </summary>
		public int GetPreferredHeight()
		{
			return PreferredHeight;
		}// GetPreferredHeight

		/// <summary>
		///		Returns the size needed to show the specified text
		/// </summary>
		protected override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, object value)
		{
			// Width is fixed at 100 whatever the value.
			Size size = new Size(100, PreferredHeight);
			return size;
		}// GetPreferredSize(Graphics g, object value)

		/// <summary>
		///		Returns the size needed to show the specified text
		/// </summary>
		protected System.Drawing.Size GetPreferredSize()
		{
			Size size = new Size(100, PreferredHeight);
			return size;
		}// GetPreferredSize()

		/// <summary>
		///		Called when the DataGridColumnStyle is being attached to a grid. 
		///		Perform your required initialization here.
		/// </summary>
		protected override void SetDataGridInColumn(DataGrid grid) 
		{
			// Counts every attach call of every instance, including calls with a null grid. The
			// first call overall only stores the grid. The column lookup and control building
			// start at the second call, once the grid has a DataSource.
			count++;
			if (grid != null) 
			{
				this.datagrid = grid;
				base.SetDataGridInColumn(grid);
			}
			if (grid != null && count >=2 && grid.DataSource != null)
			{
				bool foundTypeColumn=false;
				bool foundNameColumn=false;
				// DataSource must be a DataView; anything else throws InvalidCastException.
				this.data=(DataView)grid.DataSource;
				DataTable currentDataTable=data.Table;
				// Stops as soon as both columns are found. A name never matched leaves the static
				// ordinal at its earlier value.
				for (int i=currentDataTable.Columns.Count-1; i>=0; i--)
				{
					if (this.editor.getNameColumnName()==currentDataTable.Columns[i].ColumnName) 
					{ 
						nameColumn = currentDataTable.Columns[i].Ordinal;
						foundNameColumn = true;
					}
					if (this.editor.getDataTypeColumnName()== currentDataTable.Columns[i].ColumnName) 
					{ 
						DataTypeColumn = currentDataTable.Columns[i].Ordinal;
						foundTypeColumn = true;
					}
					if (foundTypeColumn && foundNameColumn != false) 
					{
						break;
					}
				}

				if (this.arraysSet==false)
				{
					DataRow currentDataRow=null;
					string attribType="";
					string attribName="";
					bool cbBool=false;
					bool tbBool=false;
					for(int i=0; i<currentDataTable.Rows.Count; i++)
					{
						currentDataRow=currentDataTable.Rows[i];
						// Both cells must hold strings; DBNull throws InvalidCastException on the
						// cast.
						attribType=(string)currentDataRow.ItemArray[DataTypeColumn];
						attribName=(string)currentDataRow.ItemArray[nameColumn];
						this.attributesTypes.Add(attribType);
						this.attribNames.Add(attribName);
						cbBool=checkType("ComboBoxType", attribType);
						if (cbBool)
						{	//if datatype is a valid combobox type
							cb=new System.Windows.Forms.ComboBox();
							this.datagrid.Controls.Add(cb);
							this.controls.Add(cb);
							this.cb.SelectedIndexChanged+= this.ComboBoxEH;
							// Registered after ComboBoxEH, so the editor is told of the change
							// before painting resumes.
							this.cb.SelectedIndexChanged+= this.startPaintEH;
							this.cb.TextChanged+=this.ComboBoxTextChanged;
							this.cb.Click+=this.stopPaintEH;
							this.cb.Leave+=this.startPaintEH;
							this.cb.Height=PreferredHeight;
							this.cb.Bounds=new Rectangle();
							// This row index is read back by ComboBoxChanged to find the row.
							this.cb.Tag=i;
							// parent it so it is drawn relative to the grid control
							this.cb.Parent = this.DataGridTableStyle.DataGrid;
							// Shown before any choice is made. cb_TextChanged sets it again for
							// any text that is not the selected item.
							this.cb.Text="Select";
							if (attribType=="Brushes" || attribType=="Brush" || attribType=="Color") 
							{ cb.Items.AddRange(this.editor.getAllColorNames()); }else
							{	
								cb.Items.AddRange(this.editor.getDataTypes(attribType));	//add valid contents to combobox
								// getDataTypes must return at least one item, or Items[0] throws
								// ArgumentOutOfRangeException.
								string temp=(string)cb.Items[0];
							}
						}
						else
						{
							tbBool=checkType("TextBoxType", attribType);
							if (tbBool)
							{	//if datatype is a valid textbox type
								tb=new TextBox();
								this.datagrid.Controls.Add(tb);
								this.controls.Add(tb);
								this.tb.Tag=i;
								this.tb.Height=PreferredHeight;
								this.tb.Click+=this.stopPaintEH;
								this.tb.Leave+=this.startPaintEH;
								this.tb.TextChanged+=this.TextBoxEH;
								// parent it so it is drawn relative to the grid control
								this.tb.Parent = this.DataGridTableStyle.DataGrid;
							}
							else
							{	//this option should never be valid
								// The string keeps controls aligned with row indices when a type
								// is in neither list.
								this.controls.Add("null");
							}
						}
					}
					this.arraysSet=true;
					this.okToPaint=true;
					this.refreshEnabled=true;
				}
				// Enabling the timer lets its first tick clear invisible and show the controls.
				this.scrollTimer.Enabled=true;
			}
		}

		/// <summary>
		/// Eventhandler to make sure only populated version of value are displayed in combo-boxes since
		/// MULTI-SELECT is enabled for mulit-column control editing, which is NOT wanted for this funtionality
		/// </summary>
		private void cb_TextChanged(object sender, EventArgs e)
		{
			System.Windows.Forms.ComboBox temp=(ComboBox)sender;
			// Empty text passes unchanged. Typed text that differs from the selected item reverts
			// to "Select".
			if (temp.Text !="" && temp.Text != (string)temp.SelectedItem)
			{
				temp.Text="Select";
			}
		}
	} // DataGridMultiStyleColumn
} // XamlEditor namespace
