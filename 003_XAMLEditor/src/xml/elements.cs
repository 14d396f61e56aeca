// The typed DataSet for elements.xml, generated from elements.xsd by System.Data.TypedDataSetGenerator.
namespace XAMLEditor.xml
{
    
    
    /// <summary>
    /// A DataSet of four tables: element, and three child tables parent, attribute and property,
    /// whose rows each point at one element through an integer element_Id column. The tables and
    /// the three relations are held in typed fields for quick access, and those fields must be
    /// re-read through InitVars whenever the Tables or Relations collections are rebuilt, as
    /// happens after deserialization, cloning and XML reading. XmlSchemaProvider routes XML schema
    /// requests to GetTypedDataSetSchema, and XmlRoot names the root element when XmlSerializer
    /// writes this type.
    /// </summary>
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("elements")]
    public class elements : System.Data.DataSet
    {
        
        /// <summary>
        /// Typed handle to the element table; null when no table of that name is present, since
        /// InitVars fills it by name lookup.
        /// </summary>
        private elementDataTable tableelement;
        
        /// <summary>
        /// Handles to the three child tables, filled the same way and likewise null when a table is
        /// missing.
        /// </summary>
        private parentDataTable tableparent;
        
        private attributeDataTable tableattribute;
        
        private propertyDataTable tableproperty;
        
        /// <summary>
        /// The three links from element to its child tables, each over element_Id; InitVars
        /// re-reads them by the names InitClass gives them, leaving a field null when no relation
        /// of that name exists.
        /// </summary>
        private System.Data.DataRelation relationelement_parent;
        
        private System.Data.DataRelation relationelement_attribute;
        
        private System.Data.DataRelation relationelement_property;
        
        /// <summary>
        /// Builds the whole schema from code, with InitClass run between BeginInit and EndInit.
        /// </summary>
        public elements()
        {
            this.BeginInit();
            this.InitClass();
            // The handler goes on both collections after the schema exists; from then on, removing
            // any table or relation makes SchemaChanged re-read the typed fields.
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        /// <summary>
        /// Runtime-serialization constructor. The binary branch takes the tables and relations as
        /// already rebuilt by the base constructor and only rebinds fields; the other branch
        /// rebuilds the schema from the XML schema string the stream carries under the XmlSchema
        /// key, then loads the rows.
        /// </summary>
        protected elements(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context)
        {
            if ((this.IsBinarySerialized(info, context) == true))
            {
                // false leaves the tables' column fields alone, because each typed table's own
                // serialization constructor has already called its InitVars.
                this.InitVars(false);
                // The binary branch attaches the removal handler itself and returns early,
                // skipping the schema replay and row loading further down.
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // XML branch: the schema string is parsed into a scratch DataSet, and each of the four
            // tables found there is recreated as its typed class so that its rows will be typed
            // rows; a table absent from the schema is simply not added.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((strSchema != null))
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXmlSchema(new System.Xml.XmlTextReader(new System.IO.StringReader(strSchema)));
                if ((ds.Tables["element"] != null))
                {
                    // This wrapping constructor carries over the table's name and settings but no
                    // columns; the Merge below supplies those.
                    this.Tables.Add(new elementDataTable(ds.Tables["element"]));
                }
                if ((ds.Tables["parent"] != null))
                {
                    this.Tables.Add(new parentDataTable(ds.Tables["parent"]));
                }
                if ((ds.Tables["attribute"] != null))
                {
                    this.Tables.Add(new attributeDataTable(ds.Tables["attribute"]));
                }
                if ((ds.Tables["property"] != null))
                {
                    this.Tables.Add(new propertyDataTable(ds.Tables["property"]));
                }
                // Data-set-level settings are taken from the parsed schema before Merge, so the
                // typed tables and the merged columns share the same name, namespace, locale and
                // case rule.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge with MissingSchemaAction.Add adds to the typed tables the columns,
                // constraints and relations they lack, which at this point is all of them; the
                // scratch set holds no rows here, only schema.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                // Binds every table, column and relation field to the objects Merge created.
                this.InitVars();
            }
            else
            {
                // No schema in the stream: fall back to the schema built in code, as the
                // parameterless constructor does.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            // Reads the serialized rows into the tables set up above, which is why it comes after
            // both schema branches.
            this.GetSerializationData(info, context);
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Typed access to the element table. Browsable(false) hides it in property grids, and
        /// Content visibility tells the designer to serialize the table's contents rather than the
        /// reference.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public elementDataTable element
        {
            get
            {
                return this.tableelement;
            }
        }
        
        /// <summary>
        /// The parent table, or null once it has been removed from Tables.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public parentDataTable parent
        {
            get
            {
                return this.tableparent;
            }
        }
        
        /// <summary>
        /// The attribute table; null in the same cases as parent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public attributeDataTable attribute
        {
            get
            {
                return this.tableattribute;
            }
        }
        
        /// <summary>
        /// The property table; null in the same cases as parent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public propertyDataTable property
        {
            get
            {
                return this.tableproperty;
            }
        }
        
        /// <summary>
        /// base.Clone copies the schema without rows into a new instance of this class, which the
        /// cast relies on; InitVars then binds the typed fields to the tables and relations the
        /// clone actually holds, not to whatever its construction left behind.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            elements cln = ((elements)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        /// <summary>
        /// Full refresh: re-reads the table and relation fields and also has each present table
        /// re-read its column fields.
        /// </summary>
        internal void InitVars()
        {
            this.InitVars(true);
        }
        
        /// <summary>
        /// The constructor recreates the tables, so designers and serializers that ask whether to
        /// persist them are told no.
        /// </summary>
        protected override bool ShouldSerializeTables()
        {
            return false;
        }
        
        /// <summary>
        /// Same for relations, which InitClass or the schema replay recreate.
        /// </summary>
        protected override bool ShouldSerializeRelations()
        {
            return false;
        }
        
        /// <summary>
        /// Static hook named by XmlSchemaProvider. It builds a throwaway instance to obtain the
        /// full schema, adds that schema to the given set, and describes the type as a sequence
        /// with one xs:any particle restricted to the data set's Namespace, so any element from
        /// that schema is accepted.
        /// </summary>
        public static System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(System.Xml.Schema.XmlSchemaSet xs)
        {
            elements ds = new elements();
            xs.Add(ds.GetSchemaSerializable());
            System.Xml.Schema.XmlSchemaComplexType type = new System.Xml.Schema.XmlSchemaComplexType();
            System.Xml.Schema.XmlSchemaSequence sequence = new System.Xml.Schema.XmlSchemaSequence();
            System.Xml.Schema.XmlSchemaAny any = new System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        /// XmlSerializer read path: Reset empties the data set, the incoming XML is read into a
        /// scratch DataSet, and the same typed-table replay as the XML deserialization branch turns
        /// its tables into typed ones before merging.
        /// </summary>
        protected override void ReadXmlSerializable(System.Xml.XmlReader reader)
        {
            // Reset clears all tables, relations and constraints, so the typed tables added below
            // are the only ones present before Merge.
            this.Reset();
            System.Data.DataSet ds = new System.Data.DataSet();
            // ReadXml reads an inline schema if there is one and otherwise infers tables from the
            // elements, so table names depend on the incoming XML; only the four known names
            // become typed tables, and any others still arrive through Merge as plain DataTables.
            ds.ReadXml(reader);
            if ((ds.Tables["element"] != null))
            {
                this.Tables.Add(new elementDataTable(ds.Tables["element"]));
            }
            if ((ds.Tables["parent"] != null))
            {
                this.Tables.Add(new parentDataTable(ds.Tables["parent"]));
            }
            if ((ds.Tables["attribute"] != null))
            {
                this.Tables.Add(new attributeDataTable(ds.Tables["attribute"]));
            }
            if ((ds.Tables["property"] != null))
            {
                this.Tables.Add(new propertyDataTable(ds.Tables["property"]));
            }
            this.DataSetName = ds.DataSetName;
            this.Prefix = ds.Prefix;
            this.Namespace = ds.Namespace;
            this.Locale = ds.Locale;
            this.CaseSensitive = ds.CaseSensitive;
            this.EnforceConstraints = ds.EnforceConstraints;
            // Unlike the deserialization branch, the scratch set here holds rows, so Merge brings
            // the data across along with the missing schema.
            this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
            // Binds the typed fields to the tables just added; SchemaChanged ignores additions, so
            // nothing else does this on this path.
            this.InitVars();
        }
        
        /// <summary>
        /// Round-trips the schema: writes it as XSD into memory, rewinds to position 0 so the
        /// reader starts at the first byte instead of the end, and parses it back as an XmlSchema
        /// object.
        /// </summary>
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Finds each table and relation by name; a missing one leaves its field null instead of
        /// throwing. The casts require any table with one of these names to be the matching typed
        /// class, which the constructors and ReadXmlSerializable ensure by adding typed tables
        /// before anything else. The binary deserialization branch passes false.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            this.tableelement = ((elementDataTable)(this.Tables["element"]));
            if ((initTable == true))
            {
                if ((this.tableelement != null))
                {
                    this.tableelement.InitVars();
                }
            }
            this.tableparent = ((parentDataTable)(this.Tables["parent"]));
            if ((initTable == true))
            {
                if ((this.tableparent != null))
                {
                    this.tableparent.InitVars();
                }
            }
            this.tableattribute = ((attributeDataTable)(this.Tables["attribute"]));
            if ((initTable == true))
            {
                if ((this.tableattribute != null))
                {
                    this.tableattribute.InitVars();
                }
            }
            this.tableproperty = ((propertyDataTable)(this.Tables["property"]));
            if ((initTable == true))
            {
                if ((this.tableproperty != null))
                {
                    this.tableproperty.InitVars();
                }
            }
            // These names must match the ones used in InitClass and in the row classes'
            // GetChildRows and GetParentRow lookups.
            this.relationelement_parent = this.Relations["element_parent"];
            this.relationelement_attribute = this.Relations["element_attribute"];
            this.relationelement_property = this.Relations["element_property"];
        }
        
        /// <summary>
        /// Schema built from code: tables first, then for each child table a foreign key and a
        /// relation over element_Id. The order matters, since the constraints and relations
        /// reference columns that must already belong to tables in this data set.
        /// </summary>
        private void InitClass()
        {
            this.DataSetName = "elements";
            this.Prefix = "";
            this.Namespace = "";
            // A fixed culture, so string comparison and sorting in these tables do not follow the
            // machine's current culture.
            this.Locale = new System.Globalization.CultureInfo("en-US");
            this.CaseSensitive = false;
            this.EnforceConstraints = true;
            this.tableelement = new elementDataTable();
            this.Tables.Add(this.tableelement);
            this.tableparent = new parentDataTable();
            this.Tables.Add(this.tableparent);
            this.tableattribute = new attributeDataTable();
            this.Tables.Add(this.tableattribute);
            this.tableproperty = new propertyDataTable();
            this.Tables.Add(this.tableproperty);
            // One variable is reused for the three foreign keys. Each ties a child table's
            // element_Id to element.element_Id: Cascade makes deleting an element delete its child
            // rows and changing its id rewrite theirs, while AcceptRejectRule.None keeps
            // AcceptChanges and RejectChanges on an element from spreading to its children.
            System.Data.ForeignKeyConstraint fkc;
            fkc = new System.Data.ForeignKeyConstraint("element_parent", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableparent.element_IdColumn});
            this.tableparent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("element_attribute", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableattribute.element_IdColumn});
            this.tableattribute.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            fkc = new System.Data.ForeignKeyConstraint("element_property", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableproperty.element_IdColumn});
            this.tableproperty.Constraints.Add(fkc);
            fkc.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = System.Data.Rule.Cascade;
            fkc.UpdateRule = System.Data.Rule.Cascade;
            // The relations pass false for createConstraints because the foreign keys above
            // already exist under the same names. Nested = true makes WriteXml put each child row
            // inside its element row rather than beside it, which is how the link survives in XML
            // while element_Id itself, mapped Hidden, is not written.
            this.relationelement_parent = new System.Data.DataRelation("element_parent", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableparent.element_IdColumn}, false);
            this.relationelement_parent.Nested = true;
            this.Relations.Add(this.relationelement_parent);
            this.relationelement_attribute = new System.Data.DataRelation("element_attribute", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableattribute.element_IdColumn}, false);
            this.relationelement_attribute.Nested = true;
            this.Relations.Add(this.relationelement_attribute);
            this.relationelement_property = new System.Data.DataRelation("element_property", new System.Data.DataColumn[] {
                        this.tableelement.element_IdColumn}, new System.Data.DataColumn[] {
                        this.tableproperty.element_IdColumn}, false);
            this.relationelement_property.Nested = true;
            this.Relations.Add(this.relationelement_property);
        }
        
        /// <summary>
        /// Designer hooks found by name for the four table properties; returning false keeps them
        /// out of designer-serialized code, since the constructor recreates the tables.
        /// </summary>
        private bool ShouldSerializeelement()
        {
            return false;
        }
        
        private bool ShouldSerializeparent()
        {
            return false;
        }
        
        private bool ShouldSerializeattribute()
        {
            return false;
        }
        
        private bool ShouldSerializeproperty()
        {
            return false;
        }
        
        /// <summary>
        /// Reacts only to removals: InitVars then nulls the field of a removed table or relation,
        /// or rebinds it to another of the same name, so no field keeps pointing at an object
        /// outside the data set. Additions are ignored, which is why every path that adds tables
        /// calls InitVars itself.
        /// </summary>
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e)
        {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove))
            {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// Typed event signatures; each hands the handler the typed row and its DataRowAction
        /// wrapped in the matching RowChangeEvent class below.
        /// </summary>
        public delegate void elementRowChangeEventHandler(object sender, elementRowChangeEvent e);
        
        public delegate void parentRowChangeEventHandler(object sender, parentRowChangeEvent e);
        
        public delegate void attributeRowChangeEventHandler(object sender, attributeRowChangeEvent e);
        
        public delegate void propertyRowChangeEventHandler(object sender, propertyRowChangeEvent e);
        
        /// <summary>
        /// The element table. element_Id is the key the other three tables refer to:
        /// auto-incremented, unique, non-null and hidden from XML, while name, type and comment are
        /// strings written as XML attributes. Implementing IEnumerable lets foreach walk its rows,
        /// and four typed events mirror the base row events.
        /// </summary>
        [System.Serializable()]
        [System.Diagnostics.DebuggerStepThrough()]
        public class elementDataTable : System.Data.DataTable, System.Collections.IEnumerable
        {
            
            private System.Data.DataColumn columnname;
            
            private System.Data.DataColumn columntype;
            
            private System.Data.DataColumn columncomment;
            
            private System.Data.DataColumn columnelement_Id;
            
            /// <summary>
            /// Builds an empty table named element with its columns and key constraint.
            /// </summary>
            internal elementDataTable() : 
                    base("element")
            {
                this.InitClass();
            }
            
            /// <summary>
            /// Serialization constructor: the columns come back with the data, so only the column
            /// fields need re-reading.
            /// </summary>
            protected elementDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            /// <summary>
            /// Used by the XML paths to wrap an untyped table: copies its name and settings but
            /// creates no columns, which Merge adds afterwards. The source table must belong to a
            /// DataSet, as table.DataSet is dereferenced. Case rule, locale and namespace are set
            /// only where the source differs from its data set, so otherwise this table keeps
            /// inheriting them from whichever data set it joins.
            /// </summary>
            internal elementDataTable(System.Data.DataTable table) : 
                    base(table.TableName)
            {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                // MinimumCapacity and DisplayExpression are copied without condition, unlike the
                // three inherited settings above.
                this.MinimumCapacity = table.MinimumCapacity;
                this.DisplayExpression = table.DisplayExpression;
            }
            
            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted that have not been accepted
            /// yet.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Column handles used by elementRow; they stay null until InitClass or InitVars sets
            /// them, and a null handle makes the row property that uses it throw.
            /// </summary>
            internal System.Data.DataColumn nameColumn
            {
                get
                {
                    return this.columnname;
                }
            }
            
            internal System.Data.DataColumn typeColumn
            {
                get
                {
                    return this.columntype;
                }
            }
            
            internal System.Data.DataColumn commentColumn
            {
                get
                {
                    return this.columncomment;
                }
            }
            
            internal System.Data.DataColumn element_IdColumn
            {
                get
                {
                    return this.columnelement_Id;
                }
            }
            
            /// <summary>
            /// Positional access to Rows with the cast to elementRow; an index outside 0 to Count -
            /// 1 throws, and deleted rows keep their positions until accepted.
            /// </summary>
            public elementRow this[int index]
            {
                get
                {
                    return ((elementRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed mirrors of the base RowChanged, RowChanging, RowDeleted and RowDeleting
            /// events, raised from the overrides below after the base event.
            /// </summary>
            public event elementRowChangeEventHandler elementRowChanged;
            
            public event elementRowChangeEventHandler elementRowChanging;
            
            public event elementRowChangeEventHandler elementRowDeleted;
            
            public event elementRowChangeEventHandler elementRowDeleting;
            
            /// <summary>
            /// The row must be a detached row made by this table's NewRow or NewelementRow; a row
            /// from another table, or one already added, makes Rows.Add throw.
            /// </summary>
            public void AddelementRow(elementRow row)
            {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values go in column order name, type, comment, element_Id. Passing null for
            /// element_Id lets the auto-increment choose the id: with the default seed 0 and step
            /// 1, the first three rows added to an empty table get 0, 1 and 2. The returned row is
            /// what the child tables' Add methods take as the owner.
            /// </summary>
            public elementRow AddelementRow(string name, string type, string comment)
            {
                elementRow rowelementRow = ((elementRow)(this.NewRow()));
                rowelementRow.ItemArray = new object[] {
                        name,
                        type,
                        comment,
                        null};
                this.Rows.Add(rowelementRow);
                return rowelementRow;
            }
            
            /// <summary>
            /// Walks Rows, so foreach yields elementRow objects typed as object, deleted rows
            /// included.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the columns and constraints but no rows into a new instance made
            /// by CreateInstance; InitVars then binds that copy's column fields to its own columns.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                elementDataTable cln = ((elementDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets the base class make an elementDataTable whenever it creates a table of this
            /// kind, so the cast in Clone holds.
            /// </summary>
            protected override System.Data.DataTable CreateInstance()
            {
                return new elementDataTable();
            }
            
            /// <summary>
            /// Looks the columns up by name; a missing column leaves its field null.
            /// </summary>
            internal void InitVars()
            {
                this.columnname = this.Columns["name"];
                this.columntype = this.Columns["type"];
                this.columncomment = this.Columns["comment"];
                this.columnelement_Id = this.Columns["element_Id"];
            }
            
            /// <summary>
            /// Adds the four columns in the order that ItemArray and the numeric index 3 in the
            /// child tables rely on, then makes element_Id the primary key through a unique
            /// constraint so the foreign keys can point at it.
            /// </summary>
            private void InitClass()
            {
                this.columnname = new System.Data.DataColumn("name", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columnname);
                this.columntype = new System.Data.DataColumn("type", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columntype);
                this.columncomment = new System.Data.DataColumn("comment", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columncomment);
                // Hidden keeps element_Id out of written XML; the AutoIncrement setting below is
                // what lets AddelementRow pass null for the id.
                this.columnelement_Id = new System.Data.DataColumn("element_Id", typeof(int), null, System.Data.MappingType.Hidden);
                this.Columns.Add(this.columnelement_Id);
                this.Constraints.Add(new System.Data.UniqueConstraint("Constraint1", new System.Data.DataColumn[] {
                                this.columnelement_Id}, true));
                this.columnname.Namespace = "";
                this.columntype.Namespace = "";
                this.columncomment.Namespace = "";
                this.columnelement_Id.AutoIncrement = true;
                this.columnelement_Id.AllowDBNull = false;
                this.columnelement_Id.Unique = true;
            }
            
            /// <summary>
            /// Returns a detached typed row; it joins the table only through AddelementRow or
            /// Rows.Add.
            /// </summary>
            public elementRow NewelementRow()
            {
                return ((elementRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes every row this table creates an elementRow, which all the casts to elementRow
            /// in this file depend on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
            {
                return new elementRow(builder);
            }
            
            /// <summary>
            /// Gives the base class the row type it uses when it builds arrays of this table's
            /// rows.
            /// </summary>
            protected override System.Type GetRowType()
            {
                return typeof(elementRow);
            }
            
            /// <summary>
            /// Runs the base handling first, then raises the typed event only if anyone subscribed.
            /// </summary>
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.elementRowChanged != null))
                {
                    this.elementRowChanged(this, new elementRowChangeEvent(((elementRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same pattern for RowChanging, which the base raises before a change takes effect.
            /// </summary>
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.elementRowChanging != null))
                {
                    this.elementRowChanging(this, new elementRowChangeEvent(((elementRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is marked Deleted; e.Row is then in the Deleted state, so reading
            /// its typed properties in a handler throws.
            /// </summary>
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.elementRowDeleted != null))
                {
                    this.elementRowDeleted(this, new elementRowChangeEvent(((elementRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, while the row's values can still be read.
            /// </summary>
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.elementRowDeleting != null))
                {
                    this.elementRowDeleting(this, new elementRowChangeEvent(((elementRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that change at once, so it leaves no Deleted
            /// row behind for AcceptChanges or RejectChanges.
            /// </summary>
            public void RemoveelementRow(elementRow row)
            {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Typed view of one element row: each property reads or writes one column through its
        /// table's column handles, and the three Get methods follow the relations to this element's
        /// child rows.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class elementRow : System.Data.DataRow
        {
            
            /// <summary>
            /// Set once when the row is built; the cast holds because only elementDataTable creates
            /// these rows.
            /// </summary>
            private elementDataTable tableelement;
            
            internal elementRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableelement = ((elementDataTable)(this.Table));
            }
            
            /// <summary>
            /// A DBNull value fails the string cast, which is rethrown as StrongTypingException
            /// with the cast error inside; call IsnameNull first when the column may be empty.
            /// </summary>
            public string name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableelement.nameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableelement.nameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule as name; check IstypeNull first.
            /// </summary>
            public string type
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableelement.typeColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableelement.typeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule; check IscommentNull first.
            /// </summary>
            public string comment
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableelement.commentColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableelement.commentColumn] = value;
                }
            }
            
            /// <summary>
            /// True when name holds DBNull, the one case in which the name getter throws.
            /// </summary>
            public bool IsnameNull()
            {
                return this.IsNull(this.tableelement.nameColumn);
            }
            
            /// <summary>
            /// Stores DBNull; afterwards name throws until a string is set again.
            /// </summary>
            public void SetnameNull()
            {
                this[this.tableelement.nameColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// The type and comment pairs below work the same way as the name pair.
            /// </summary>
            public bool IstypeNull()
            {
                return this.IsNull(this.tableelement.typeColumn);
            }
            
            public void SettypeNull()
            {
                this[this.tableelement.typeColumn] = System.Convert.DBNull;
            }
            
            public bool IscommentNull()
            {
                return this.IsNull(this.tableelement.commentColumn);
            }
            
            public void SetcommentNull()
            {
                this[this.tableelement.commentColumn] = System.Convert.DBNull;
            }
            
            /// <summary>
            /// Looks the relation up by name on each call and returns this element's rows from the
            /// parent table, or an empty array when none match. The cast to parentRow[] holds
            /// because the base builds the array from the child table's row type, which
            /// parentDataTable sets to parentRow.
            /// </summary>
            public parentRow[] GetparentRows()
            {
                return ((parentRow[])(this.GetChildRows(this.Table.ChildRelations["element_parent"])));
            }
            
            /// <summary>
            /// Same for this element's attribute rows, via element_attribute.
            /// </summary>
            public attributeRow[] GetattributeRows()
            {
                return ((attributeRow[])(this.GetChildRows(this.Table.ChildRelations["element_attribute"])));
            }
            
            /// <summary>
            /// Same for this element's property rows, via element_property.
            /// </summary>
            public propertyRow[] GetpropertyRows()
            {
                return ((propertyRow[])(this.GetChildRows(this.Table.ChildRelations["element_property"])));
            }
        }
        
        /// <summary>
        /// Event data for the typed element events: the row and the action, both fixed when the
        /// event is raised.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class elementRowChangeEvent : System.EventArgs
        {
            
            private elementRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            public elementRowChangeEvent(elementRow row, System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public elementRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            public System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Table named parent, a child of element. Each row holds a name and the element_Id of its
        /// owning element; unlike element, element_Id here has no key, auto-increment or unique
        /// rule, so many rows may share one element, and the data set's foreign key requires each
        /// non-null id to exist in element.
        /// </summary>
        [System.Serializable()]
        [System.Diagnostics.DebuggerStepThrough()]
        public class parentDataTable : System.Data.DataTable, System.Collections.IEnumerable
        {
            
            private System.Data.DataColumn columnname;
            
            private System.Data.DataColumn columnelement_Id;
            
            /// <summary>
            /// Builds the two columns; the foreign key comes from the data set's InitClass.
            /// </summary>
            internal parentDataTable() : 
                    base("parent")
            {
                this.InitClass();
            }
            
            protected parentDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            /// <summary>
            /// Same wrapping constructor as element's: settings only, columns from Merge, and the
            /// source table must belong to a DataSet.
            /// </summary>
            internal parentDataTable(System.Data.DataTable table) : 
                    base(table.TableName)
            {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
                this.DisplayExpression = table.DisplayExpression;
            }
            
            /// <summary>
            /// Includes rows marked Deleted but not yet accepted.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            internal System.Data.DataColumn nameColumn
            {
                get
                {
                    return this.columnname;
                }
            }
            
            internal System.Data.DataColumn element_IdColumn
            {
                get
                {
                    return this.columnelement_Id;
                }
            }
            
            /// <summary>
            /// Positional access cast to parentRow; an out-of-range index throws.
            /// </summary>
            public parentRow this[int index]
            {
                get
                {
                    return ((parentRow)(this.Rows[index]));
                }
            }
            
            public event parentRowChangeEventHandler parentRowChanged;
            
            public event parentRowChangeEventHandler parentRowChanging;
            
            public event parentRowChangeEventHandler parentRowDeleted;
            
            public event parentRowChangeEventHandler parentRowDeleting;
            
            /// <summary>
            /// Accepts only a detached row made by this table.
            /// </summary>
            public void AddparentRow(parentRow row)
            {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// The owning element's id is copied from its column index 3, which is element_Id only
            /// as long as element keeps its column order name, type, comment, element_Id. For an
            /// element whose id is 4, the new row gets element_Id 4. A null element row throws
            /// before anything is added.
            /// </summary>
            public parentRow AddparentRow(string name, elementRow parentelementRowByelement_parent)
            {
                parentRow rowparentRow = ((parentRow)(this.NewRow()));
                rowparentRow.ItemArray = new object[] {
                        name,
                        parentelementRowByelement_parent[3]};
                this.Rows.Add(rowparentRow);
                return rowparentRow;
            }
            
            /// <summary>
            /// Enumerates Rows, deleted rows included.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Clone plus InitVars, so the copy's column fields point at its own columns.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                parentDataTable cln = ((parentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override System.Data.DataTable CreateInstance()
            {
                return new parentDataTable();
            }
            
            /// <summary>
            /// Re-reads both column fields by name; null if missing.
            /// </summary>
            internal void InitVars()
            {
                this.columnname = this.Columns["name"];
                this.columnelement_Id = this.Columns["element_Id"];
            }
            
            /// <summary>
            /// Only columns here; the foreign key on element_Id is added by the data set's
            /// InitClass.
            /// </summary>
            private void InitClass()
            {
                this.columnname = new System.Data.DataColumn("name", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columnname);
                // Hidden keeps element_Id out of written XML; the nesting of parent rows inside
                // their element carries the link instead.
                this.columnelement_Id = new System.Data.DataColumn("element_Id", typeof(int), null, System.Data.MappingType.Hidden);
                this.Columns.Add(this.columnelement_Id);
                this.columnname.Namespace = "";
            }
            
            /// <summary>
            /// Detached typed row; add it with AddparentRow.
            /// </summary>
            public parentRow NewparentRow()
            {
                return ((parentRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes every row of this table a parentRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
            {
                return new parentRow(builder);
            }
            
            protected override System.Type GetRowType()
            {
                return typeof(parentRow);
            }
            
            /// <summary>
            /// The typed events mirror the base ones: base handling first, then the typed handlers
            /// if any.
            /// </summary>
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.parentRowChanged != null))
                {
                    this.parentRowChanged(this, new parentRowChangeEvent(((parentRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.parentRowChanging != null))
                {
                    this.parentRowChanging(this, new parentRowChangeEvent(((parentRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after deletion, when the row's values are no longer readable.
            /// </summary>
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.parentRowDeleted != null))
                {
                    this.parentRowDeleted(this, new parentRowChangeEvent(((parentRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.parentRowDeleting != null))
                {
                    this.parentRowDeleting(this, new parentRowChangeEvent(((parentRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes at once, as RemoveelementRow does for elements.
            /// </summary>
            public void RemoveparentRow(parentRow row)
            {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Typed view of one parent row: its name plus a link up to the owning element.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class parentRow : System.Data.DataRow
        {
            
            private parentDataTable tableparent;
            
            /// <summary>
            /// Caches its table, cast to parentDataTable, for the column handles.
            /// </summary>
            internal parentRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableparent = ((parentDataTable)(this.Table));
            }
            
            /// <summary>
            /// Throws StrongTypingException when name holds DBNull; test with IsnameNull.
            /// </summary>
            public string name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableparent.nameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableparent.nameColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows element_parent from this row's element_Id to the owning element, or null
            /// when no element has that id. Setting it copies the new element's id into this row.
            /// </summary>
            public elementRow elementRow
            {
                get
                {
                    return ((elementRow)(this.GetParentRow(this.Table.ParentRelations["element_parent"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["element_parent"]);
                }
            }
            
            /// <summary>
            /// True when name is DBNull.
            /// </summary>
            public bool IsnameNull()
            {
                return this.IsNull(this.tableparent.nameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in name.
            /// </summary>
            public void SetnameNull()
            {
                this[this.tableparent.nameColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Event data for the typed parent events.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class parentRowChangeEvent : System.EventArgs
        {
            
            private parentRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            public parentRowChangeEvent(parentRow row, System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public parentRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            public System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Table named attribute, a child of element. Its columns run type, name, comment,
        /// element_Id, with type before name, the reverse of element, and this order is what
        /// AddattributeRow's arguments and ItemArray follow. Several attribute rows may point at
        /// the same element.
        /// </summary>
        [System.Serializable()]
        [System.Diagnostics.DebuggerStepThrough()]
        public class attributeDataTable : System.Data.DataTable, System.Collections.IEnumerable
        {
            
            private System.Data.DataColumn columntype;
            
            private System.Data.DataColumn columnname;
            
            private System.Data.DataColumn columncomment;
            
            private System.Data.DataColumn columnelement_Id;
            
            /// <summary>
            /// Builds the four columns; the foreign key to element comes from the data set.
            /// </summary>
            internal attributeDataTable() : 
                    base("attribute")
            {
                this.InitClass();
            }
            
            protected attributeDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            /// <summary>
            /// Wraps an untyped table as the other typed tables do: settings only, columns from
            /// Merge.
            /// </summary>
            internal attributeDataTable(System.Data.DataTable table) : 
                    base(table.TableName)
            {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
                this.DisplayExpression = table.DisplayExpression;
            }
            
            /// <summary>
            /// Row count including rows marked Deleted.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            internal System.Data.DataColumn typeColumn
            {
                get
                {
                    return this.columntype;
                }
            }
            
            internal System.Data.DataColumn nameColumn
            {
                get
                {
                    return this.columnname;
                }
            }
            
            internal System.Data.DataColumn commentColumn
            {
                get
                {
                    return this.columncomment;
                }
            }
            
            internal System.Data.DataColumn element_IdColumn
            {
                get
                {
                    return this.columnelement_Id;
                }
            }
            
            /// <summary>
            /// Positional typed access; an out-of-range index throws.
            /// </summary>
            public attributeRow this[int index]
            {
                get
                {
                    return ((attributeRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed mirrors of the four base row events.
            /// </summary>
            public event attributeRowChangeEventHandler attributeRowChanged;
            
            public event attributeRowChangeEventHandler attributeRowChanging;
            
            public event attributeRowChangeEventHandler attributeRowDeleted;
            
            public event attributeRowChangeEventHandler attributeRowDeleting;
            
            public void AddattributeRow(attributeRow row)
            {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Arguments follow this table's column order, type first. The owning element's id is
            /// read from its index 3, so a null element row throws before the row is added; for an
            /// element with id 7, the new row's element_Id is 7 whatever the other arguments are.
            /// </summary>
            public attributeRow AddattributeRow(string type, string name, string comment, elementRow parentelementRowByelement_attribute)
            {
                attributeRow rowattributeRow = ((attributeRow)(this.NewRow()));
                rowattributeRow.ItemArray = new object[] {
                        type,
                        name,
                        comment,
                        parentelementRowByelement_attribute[3]};
                this.Rows.Add(rowattributeRow);
                return rowattributeRow;
            }
            
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Clone rebinds the copy's column fields through InitVars.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                attributeDataTable cln = ((attributeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override System.Data.DataTable CreateInstance()
            {
                return new attributeDataTable();
            }
            
            /// <summary>
            /// Re-reads the column fields by name.
            /// </summary>
            internal void InitVars()
            {
                this.columntype = this.Columns["type"];
                this.columnname = this.Columns["name"];
                this.columncomment = this.Columns["comment"];
                this.columnelement_Id = this.Columns["element_Id"];
            }
            
            /// <summary>
            /// Columns only, in the order the Add method and ItemArray depend on; element_Id is
            /// Hidden and, unlike element's, not unique.
            /// </summary>
            private void InitClass()
            {
                this.columntype = new System.Data.DataColumn("type", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columntype);
                this.columnname = new System.Data.DataColumn("name", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columnname);
                this.columncomment = new System.Data.DataColumn("comment", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columncomment);
                this.columnelement_Id = new System.Data.DataColumn("element_Id", typeof(int), null, System.Data.MappingType.Hidden);
                this.Columns.Add(this.columnelement_Id);
                this.columntype.Namespace = "";
                this.columnname.Namespace = "";
                this.columncomment.Namespace = "";
            }
            
            /// <summary>
            /// Detached typed row, to be added with AddattributeRow.
            /// </summary>
            public attributeRow NewattributeRow()
            {
                return ((attributeRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Makes this table's rows attributeRow objects, which the casts in this file rely on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
            {
                return new attributeRow(builder);
            }
            
            protected override System.Type GetRowType()
            {
                return typeof(attributeRow);
            }
            
            /// <summary>
            /// Base event first, then the typed one if subscribed.
            /// </summary>
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.attributeRowChanged != null))
                {
                    this.attributeRowChanged(this, new attributeRowChangeEvent(((attributeRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.attributeRowChanging != null))
                {
                    this.attributeRowChanging(this, new attributeRowChangeEvent(((attributeRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.attributeRowDeleted != null))
                {
                    this.attributeRowDeleted(this, new attributeRowChangeEvent(((attributeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, while the row can still be read.
            /// </summary>
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.attributeRowDeleting != null))
                {
                    this.attributeRowDeleting(this, new attributeRowChangeEvent(((attributeRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row at once instead of marking it Deleted.
            /// </summary>
            public void RemoveattributeRow(attributeRow row)
            {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Typed view of one attribute row, with a link up to its element.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class attributeRow : System.Data.DataRow
        {
            
            /// <summary>
            /// Captured at construction from the row's table.
            /// </summary>
            private attributeDataTable tableattribute;
            
            internal attributeRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableattribute = ((attributeDataTable)(this.Table));
            }
            
            /// <summary>
            /// Throws StrongTypingException for DBNull; IstypeNull tests first.
            /// </summary>
            public string type
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableattribute.typeColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableattribute.typeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule; IsnameNull tests first.
            /// </summary>
            public string name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableattribute.nameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableattribute.nameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule for comment.
            /// </summary>
            public string comment
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableattribute.commentColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableattribute.commentColumn] = value;
                }
            }
            
            /// <summary>
            /// Reaches the owning element through element_attribute; null when no element has this
            /// row's element_Id. Setting it copies the new element's id into this row.
            /// </summary>
            public elementRow elementRow
            {
                get
                {
                    return ((elementRow)(this.GetParentRow(this.Table.ParentRelations["element_attribute"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["element_attribute"]);
                }
            }
            
            /// <summary>
            /// Null tests and setters for the three string columns, one pair each.
            /// </summary>
            public bool IstypeNull()
            {
                return this.IsNull(this.tableattribute.typeColumn);
            }
            
            public void SettypeNull()
            {
                this[this.tableattribute.typeColumn] = System.Convert.DBNull;
            }
            
            public bool IsnameNull()
            {
                return this.IsNull(this.tableattribute.nameColumn);
            }
            
            public void SetnameNull()
            {
                this[this.tableattribute.nameColumn] = System.Convert.DBNull;
            }
            
            public bool IscommentNull()
            {
                return this.IsNull(this.tableattribute.commentColumn);
            }
            
            public void SetcommentNull()
            {
                this[this.tableattribute.commentColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Event data for the typed attribute events.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class attributeRowChangeEvent : System.EventArgs
        {
            
            private attributeRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            public attributeRowChangeEvent(attributeRow row, System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public attributeRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            public System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Table named property, built exactly like attribute: type, name, comment and a hidden
        /// element_Id tying each row to one element through element_property.
        /// </summary>
        [System.Serializable()]
        [System.Diagnostics.DebuggerStepThrough()]
        public class propertyDataTable : System.Data.DataTable, System.Collections.IEnumerable
        {
            
            private System.Data.DataColumn columntype;
            
            private System.Data.DataColumn columnname;
            
            private System.Data.DataColumn columncomment;
            
            private System.Data.DataColumn columnelement_Id;
            
            /// <summary>
            /// Builds the columns; the data set adds the foreign key.
            /// </summary>
            internal propertyDataTable() : 
                    base("property")
            {
                this.InitClass();
            }
            
            protected propertyDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context)
            {
                this.InitVars();
            }
            
            /// <summary>
            /// Wraps an untyped table for the XML paths; the source must belong to a DataSet.
            /// </summary>
            internal propertyDataTable(System.Data.DataTable table) : 
                    base(table.TableName)
            {
                if ((table.CaseSensitive != table.DataSet.CaseSensitive))
                {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString()))
                {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace))
                {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
                this.DisplayExpression = table.DisplayExpression;
            }
            
            /// <summary>
            /// Includes rows marked Deleted.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public int Count
            {
                get
                {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Column handles used by propertyRow; null until InitClass or InitVars runs.
            /// </summary>
            internal System.Data.DataColumn typeColumn
            {
                get
                {
                    return this.columntype;
                }
            }
            
            internal System.Data.DataColumn nameColumn
            {
                get
                {
                    return this.columnname;
                }
            }
            
            internal System.Data.DataColumn commentColumn
            {
                get
                {
                    return this.columncomment;
                }
            }
            
            internal System.Data.DataColumn element_IdColumn
            {
                get
                {
                    return this.columnelement_Id;
                }
            }
            
            /// <summary>
            /// Typed positional access; an out-of-range index throws.
            /// </summary>
            public propertyRow this[int index]
            {
                get
                {
                    return ((propertyRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Typed mirrors of the base row events.
            /// </summary>
            public event propertyRowChangeEventHandler propertyRowChanged;
            
            public event propertyRowChangeEventHandler propertyRowChanging;
            
            public event propertyRowChangeEventHandler propertyRowDeleted;
            
            public event propertyRowChangeEventHandler propertyRowDeleting;
            
            /// <summary>
            /// Adds a detached row made by this table.
            /// </summary>
            public void AddpropertyRow(propertyRow row)
            {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Same argument order and element_Id copy from index 3 as AddattributeRow, so a null
            /// element row throws here too.
            /// </summary>
            public propertyRow AddpropertyRow(string type, string name, string comment, elementRow parentelementRowByelement_property)
            {
                propertyRow rowpropertyRow = ((propertyRow)(this.NewRow()));
                rowpropertyRow.ItemArray = new object[] {
                        type,
                        name,
                        comment,
                        parentelementRowByelement_property[3]};
                this.Rows.Add(rowpropertyRow);
                return rowpropertyRow;
            }
            
            public System.Collections.IEnumerator GetEnumerator()
            {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Clone, then rebind the copy's column fields.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                propertyDataTable cln = ((propertyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override System.Data.DataTable CreateInstance()
            {
                return new propertyDataTable();
            }
            
            /// <summary>
            /// Re-reads column fields by name; missing ones stay null.
            /// </summary>
            internal void InitVars()
            {
                this.columntype = this.Columns["type"];
                this.columnname = this.Columns["name"];
                this.columncomment = this.Columns["comment"];
                this.columnelement_Id = this.Columns["element_Id"];
            }
            
            /// <summary>
            /// Same column layout as attribute.
            /// </summary>
            private void InitClass()
            {
                this.columntype = new System.Data.DataColumn("type", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columntype);
                this.columnname = new System.Data.DataColumn("name", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columnname);
                this.columncomment = new System.Data.DataColumn("comment", typeof(string), null, System.Data.MappingType.Attribute);
                this.Columns.Add(this.columncomment);
                this.columnelement_Id = new System.Data.DataColumn("element_Id", typeof(int), null, System.Data.MappingType.Hidden);
                this.Columns.Add(this.columnelement_Id);
                this.columntype.Namespace = "";
                this.columnname.Namespace = "";
                this.columncomment.Namespace = "";
            }
            
            /// <summary>
            /// Detached typed row, to be added with AddpropertyRow.
            /// </summary>
            public propertyRow NewpropertyRow()
            {
                return ((propertyRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Every row of this table is a propertyRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
            {
                return new propertyRow(builder);
            }
            
            protected override System.Type GetRowType()
            {
                return typeof(propertyRow);
            }
            
            /// <summary>
            /// Base event first, then the typed event if subscribed.
            /// </summary>
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.propertyRowChanged != null))
                {
                    this.propertyRowChanged(this, new propertyRowChangeEvent(((propertyRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.propertyRowChanging != null))
                {
                    this.propertyRowChanging(this, new propertyRowChangeEvent(((propertyRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// After deletion the row's values can no longer be read.
            /// </summary>
            protected override void OnRowDeleted(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.propertyRowDeleted != null))
                {
                    this.propertyRowDeleted(this, new propertyRowChangeEvent(((propertyRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.propertyRowDeleting != null))
                {
                    this.propertyRowDeleting(this, new propertyRowChangeEvent(((propertyRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes at once, leaving nothing to accept or reject.
            /// </summary>
            public void RemovepropertyRow(propertyRow row)
            {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Typed view of one property row with its link to the owning element.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class propertyRow : System.Data.DataRow
        {
            
            private propertyDataTable tableproperty;
            
            /// <summary>
            /// Caches its table, cast to propertyDataTable, for the column handles.
            /// </summary>
            internal propertyRow(System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableproperty = ((propertyDataTable)(this.Table));
            }
            
            /// <summary>
            /// DBNull makes the getter throw StrongTypingException; test with IstypeNull.
            /// </summary>
            public string type
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableproperty.typeColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableproperty.typeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule for name.
            /// </summary>
            public string name
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableproperty.nameColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableproperty.nameColumn] = value;
                }
            }
            
            /// <summary>
            /// Same DBNull rule for comment.
            /// </summary>
            public string comment
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tableproperty.commentColumn]));
                    }
                    catch (System.InvalidCastException e)
                    {
                        throw new System.Data.StrongTypingException("StrongTyping_CananotAccessDBNull", e);
                    }
                }
                set
                {
                    this[this.tableproperty.commentColumn] = value;
                }
            }
            
            /// <summary>
            /// Owning element through element_property, or null when no element matches; setting it
            /// copies the new element's id.
            /// </summary>
            public elementRow elementRow
            {
                get
                {
                    return ((elementRow)(this.GetParentRow(this.Table.ParentRelations["element_property"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["element_property"]);
                }
            }
            
            /// <summary>
            /// Each Is...Null method tests a column for DBNull and each Set...Null method writes
            /// it.
            /// </summary>
            public bool IstypeNull()
            {
                return this.IsNull(this.tableproperty.typeColumn);
            }
            
            public void SettypeNull()
            {
                this[this.tableproperty.typeColumn] = System.Convert.DBNull;
            }
            
            public bool IsnameNull()
            {
                return this.IsNull(this.tableproperty.nameColumn);
            }
            
            public void SetnameNull()
            {
                this[this.tableproperty.nameColumn] = System.Convert.DBNull;
            }
            
            public bool IscommentNull()
            {
                return this.IsNull(this.tableproperty.commentColumn);
            }
            
            public void SetcommentNull()
            {
                this[this.tableproperty.commentColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        /// Event data for the typed property events; row and action are fixed at construction.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public class propertyRowChangeEvent : System.EventArgs
        {
            
            private propertyRow eventRow;
            
            private System.Data.DataRowAction eventAction;
            
            public propertyRowChangeEvent(propertyRow row, System.Data.DataRowAction action)
            {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public propertyRow Row
            {
                get
                {
                    return this.eventRow;
                }
            }
            
            public System.Data.DataRowAction Action
            {
                get
                {
                    return this.eventAction;
                }
            }
        }
    }
}
