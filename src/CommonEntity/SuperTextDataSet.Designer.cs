namespace ObreDor.PelviVel.Common.CommonEntity {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("SuperTextDataSet")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class SuperTextDataSet : global::System.Data.DataSet {
        
        private Sys_SuperTextDataTBDataTable tableSys_SuperTextDataTB;
        
        private Sys_SuperTextVWDataTable tableSys_SuperTextVW;
        
        private Sys_SuperTextTBDataTable tableSys_SuperTextTB;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public SuperTextDataSet() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected SuperTextDataSet(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["Sys_SuperTextDataTB"] != null)) {
                    base.Tables.Add(new Sys_SuperTextDataTBDataTable(ds.Tables["Sys_SuperTextDataTB"]));
                }
                if ((ds.Tables["Sys_SuperTextVW"] != null)) {
                    base.Tables.Add(new Sys_SuperTextVWDataTable(ds.Tables["Sys_SuperTextVW"]));
                }
                if ((ds.Tables["Sys_SuperTextTB"] != null)) {
                    base.Tables.Add(new Sys_SuperTextTBDataTable(ds.Tables["Sys_SuperTextTB"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Sys_SuperTextDataTBDataTable Sys_SuperTextDataTB {
            get {
                return this.tableSys_SuperTextDataTB;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Sys_SuperTextVWDataTable Sys_SuperTextVW {
            get {
                return this.tableSys_SuperTextVW;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public Sys_SuperTextTBDataTable Sys_SuperTextTB {
            get {
                return this.tableSys_SuperTextTB;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            SuperTextDataSet cln = ((SuperTextDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["Sys_SuperTextDataTB"] != null)) {
                    base.Tables.Add(new Sys_SuperTextDataTBDataTable(ds.Tables["Sys_SuperTextDataTB"]));
                }
                if ((ds.Tables["Sys_SuperTextVW"] != null)) {
                    base.Tables.Add(new Sys_SuperTextVWDataTable(ds.Tables["Sys_SuperTextVW"]));
                }
                if ((ds.Tables["Sys_SuperTextTB"] != null)) {
                    base.Tables.Add(new Sys_SuperTextTBDataTable(ds.Tables["Sys_SuperTextTB"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableSys_SuperTextDataTB = ((Sys_SuperTextDataTBDataTable)(base.Tables["Sys_SuperTextDataTB"]));
            if ((initTable == true)) {
                if ((this.tableSys_SuperTextDataTB != null)) {
                    this.tableSys_SuperTextDataTB.InitVars();
                }
            }
            this.tableSys_SuperTextVW = ((Sys_SuperTextVWDataTable)(base.Tables["Sys_SuperTextVW"]));
            if ((initTable == true)) {
                if ((this.tableSys_SuperTextVW != null)) {
                    this.tableSys_SuperTextVW.InitVars();
                }
            }
            this.tableSys_SuperTextTB = ((Sys_SuperTextTBDataTable)(base.Tables["Sys_SuperTextTB"]));
            if ((initTable == true)) {
                if ((this.tableSys_SuperTextTB != null)) {
                    this.tableSys_SuperTextTB.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "SuperTextDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/SuperTextDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableSys_SuperTextDataTB = new Sys_SuperTextDataTBDataTable();
            base.Tables.Add(this.tableSys_SuperTextDataTB);
            this.tableSys_SuperTextVW = new Sys_SuperTextVWDataTable();
            base.Tables.Add(this.tableSys_SuperTextVW);
            this.tableSys_SuperTextTB = new Sys_SuperTextTBDataTable();
            base.Tables.Add(this.tableSys_SuperTextTB);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSys_SuperTextDataTB() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSys_SuperTextVW() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSys_SuperTextTB() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            SuperTextDataSet ds = new SuperTextDataSet();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextDataTBDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnSuperTextDataID;
            
            private global::System.Data.DataColumn columnSuperTextID;
            
            private global::System.Data.DataColumn columnTextData;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBDataTable() {
                this.TableName = "Sys_SuperTextDataTB";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextDataTBDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected Sys_SuperTextDataTBDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextDataIDColumn {
                get {
                    return this.columnSuperTextDataID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextIDColumn {
                get {
                    return this.columnSuperTextID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TextDataColumn {
                get {
                    return this.columnTextData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRow this[int index] {
                get {
                    return ((Sys_SuperTextDataTBRow)(this.Rows[index]));
                }
            }
            
            public event Sys_SuperTextDataTBRowChangeEventHandler Sys_SuperTextDataTBRowChanging;
            
            public event Sys_SuperTextDataTBRowChangeEventHandler Sys_SuperTextDataTBRowChanged;
            
            public event Sys_SuperTextDataTBRowChangeEventHandler Sys_SuperTextDataTBRowDeleting;
            
            public event Sys_SuperTextDataTBRowChangeEventHandler Sys_SuperTextDataTBRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSys_SuperTextDataTBRow(Sys_SuperTextDataTBRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRow AddSys_SuperTextDataTBRow(int SuperTextDataID, int SuperTextID, string TextData) {
                Sys_SuperTextDataTBRow rowSys_SuperTextDataTBRow = ((Sys_SuperTextDataTBRow)(this.NewRow()));
                rowSys_SuperTextDataTBRow.ItemArray = new object[] {
                        SuperTextDataID,
                        SuperTextID,
                        TextData};
                this.Rows.Add(rowSys_SuperTextDataTBRow);
                return rowSys_SuperTextDataTBRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRow FindBySuperTextID(int SuperTextID) {
                return ((Sys_SuperTextDataTBRow)(this.Rows.Find(new object[] {
                            SuperTextID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                Sys_SuperTextDataTBDataTable cln = ((Sys_SuperTextDataTBDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Sys_SuperTextDataTBDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSuperTextDataID = base.Columns["SuperTextDataID"];
                this.columnSuperTextID = base.Columns["SuperTextID"];
                this.columnTextData = base.Columns["TextData"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSuperTextDataID = new global::System.Data.DataColumn("SuperTextDataID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextDataID);
                this.columnSuperTextID = new global::System.Data.DataColumn("SuperTextID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextID);
                this.columnTextData = new global::System.Data.DataColumn("TextData", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTextData);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("SuperTextDataSetKey2", new global::System.Data.DataColumn[] {
                                this.columnSuperTextID}, true));
                this.columnSuperTextDataID.AllowDBNull = false;
                this.columnSuperTextID.AllowDBNull = false;
                this.columnSuperTextID.Unique = true;
                this.columnTextData.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRow NewSys_SuperTextDataTBRow() {
                return ((Sys_SuperTextDataTBRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Sys_SuperTextDataTBRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(Sys_SuperTextDataTBRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Sys_SuperTextDataTBRowChanged != null)) {
                    this.Sys_SuperTextDataTBRowChanged(this, new Sys_SuperTextDataTBRowChangeEvent(((Sys_SuperTextDataTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Sys_SuperTextDataTBRowChanging != null)) {
                    this.Sys_SuperTextDataTBRowChanging(this, new Sys_SuperTextDataTBRowChangeEvent(((Sys_SuperTextDataTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Sys_SuperTextDataTBRowDeleted != null)) {
                    this.Sys_SuperTextDataTBRowDeleted(this, new Sys_SuperTextDataTBRowChangeEvent(((Sys_SuperTextDataTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Sys_SuperTextDataTBRowDeleting != null)) {
                    this.Sys_SuperTextDataTBRowDeleting(this, new Sys_SuperTextDataTBRowChangeEvent(((Sys_SuperTextDataTBRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSys_SuperTextDataTBRow(Sys_SuperTextDataTBRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                SuperTextDataSet ds = new SuperTextDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "Sys_SuperTextDataTBDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextVWDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnSuperTextID;
            
            private global::System.Data.DataColumn columnSuperTextTypeName;
            
            private global::System.Data.DataColumn columnTextTitle;
            
            private global::System.Data.DataColumn columnKeyWord;
            
            private global::System.Data.DataColumn columnSummary;
            
            private global::System.Data.DataColumn columnCreateDateTime;
            
            private global::System.Data.DataColumn columnUpdateDateTime;
            
            private global::System.Data.DataColumn columnRemark;
            
            private global::System.Data.DataColumn columnSuperTextTypeCodeID;
            
            private global::System.Data.DataColumn columnSortIndex;
            
            private global::System.Data.DataColumn columnContentClassCodeID;
            
            private global::System.Data.DataColumn columnAccessoryID;
            
            private global::System.Data.DataColumn columnStateCodeID;
            
            private global::System.Data.DataColumn columnExtData;
            
            private global::System.Data.DataColumn columnCreatorAccount;
            
            private global::System.Data.DataColumn columnCreatorUserID;
            
            private global::System.Data.DataColumn columnCreatorUserName;
            
            private global::System.Data.DataColumn columnApproveAccount;
            
            private global::System.Data.DataColumn columnApproveUserID;
            
            private global::System.Data.DataColumn columnApproveUserName;
            
            private global::System.Data.DataColumn columnContentPage;
            
            private global::System.Data.DataColumn columnContentPageSize;
            
            private global::System.Data.DataColumn columnContentPageCount;
            
            private global::System.Data.DataColumn columnInstitutionID;
            
            private global::System.Data.DataColumn columnInstitutionName;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWDataTable() {
                this.TableName = "Sys_SuperTextVW";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextVWDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected Sys_SuperTextVWDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextIDColumn {
                get {
                    return this.columnSuperTextID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextTypeNameColumn {
                get {
                    return this.columnSuperTextTypeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TextTitleColumn {
                get {
                    return this.columnTextTitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeyWordColumn {
                get {
                    return this.columnKeyWord;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SummaryColumn {
                get {
                    return this.columnSummary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreateDateTimeColumn {
                get {
                    return this.columnCreateDateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UpdateDateTimeColumn {
                get {
                    return this.columnUpdateDateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RemarkColumn {
                get {
                    return this.columnRemark;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextTypeCodeIDColumn {
                get {
                    return this.columnSuperTextTypeCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SortIndexColumn {
                get {
                    return this.columnSortIndex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentClassCodeIDColumn {
                get {
                    return this.columnContentClassCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccessoryIDColumn {
                get {
                    return this.columnAccessoryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateCodeIDColumn {
                get {
                    return this.columnStateCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExtDataColumn {
                get {
                    return this.columnExtData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorAccountColumn {
                get {
                    return this.columnCreatorAccount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorUserIDColumn {
                get {
                    return this.columnCreatorUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorUserNameColumn {
                get {
                    return this.columnCreatorUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveAccountColumn {
                get {
                    return this.columnApproveAccount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveUserIDColumn {
                get {
                    return this.columnApproveUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveUserNameColumn {
                get {
                    return this.columnApproveUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageColumn {
                get {
                    return this.columnContentPage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageSizeColumn {
                get {
                    return this.columnContentPageSize;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageCountColumn {
                get {
                    return this.columnContentPageCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstitutionIDColumn {
                get {
                    return this.columnInstitutionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstitutionNameColumn {
                get {
                    return this.columnInstitutionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWRow this[int index] {
                get {
                    return ((Sys_SuperTextVWRow)(this.Rows[index]));
                }
            }
            
            public event Sys_SuperTextVWRowChangeEventHandler Sys_SuperTextVWRowChanging;
            
            public event Sys_SuperTextVWRowChangeEventHandler Sys_SuperTextVWRowChanged;
            
            public event Sys_SuperTextVWRowChangeEventHandler Sys_SuperTextVWRowDeleting;
            
            public event Sys_SuperTextVWRowChangeEventHandler Sys_SuperTextVWRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSys_SuperTextVWRow(Sys_SuperTextVWRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWRow AddSys_SuperTextVWRow(int SuperTextID, string SuperTextTypeName, string TextTitle, string KeyWord, string Summary, System.DateTime CreateDateTime, System.DateTime UpdateDateTime, string Remark, int SuperTextTypeCodeID, int SortIndex, int ContentClassCodeID, int AccessoryID, int StateCodeID, string ExtData, string CreatorAccount, int CreatorUserID, string CreatorUserName, string ApproveAccount, int ApproveUserID, string ApproveUserName, int ContentPage, int ContentPageSize, int ContentPageCount, int InstitutionID, string InstitutionName) {
                Sys_SuperTextVWRow rowSys_SuperTextVWRow = ((Sys_SuperTextVWRow)(this.NewRow()));
                rowSys_SuperTextVWRow.ItemArray = new object[] {
                        SuperTextID,
                        SuperTextTypeName,
                        TextTitle,
                        KeyWord,
                        Summary,
                        CreateDateTime,
                        UpdateDateTime,
                        Remark,
                        SuperTextTypeCodeID,
                        SortIndex,
                        ContentClassCodeID,
                        AccessoryID,
                        StateCodeID,
                        ExtData,
                        CreatorAccount,
                        CreatorUserID,
                        CreatorUserName,
                        ApproveAccount,
                        ApproveUserID,
                        ApproveUserName,
                        ContentPage,
                        ContentPageSize,
                        ContentPageCount,
                        InstitutionID,
                        InstitutionName};
                this.Rows.Add(rowSys_SuperTextVWRow);
                return rowSys_SuperTextVWRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                Sys_SuperTextVWDataTable cln = ((Sys_SuperTextVWDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Sys_SuperTextVWDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSuperTextID = base.Columns["SuperTextID"];
                this.columnSuperTextTypeName = base.Columns["SuperTextTypeName"];
                this.columnTextTitle = base.Columns["TextTitle"];
                this.columnKeyWord = base.Columns["KeyWord"];
                this.columnSummary = base.Columns["Summary"];
                this.columnCreateDateTime = base.Columns["CreateDateTime"];
                this.columnUpdateDateTime = base.Columns["UpdateDateTime"];
                this.columnRemark = base.Columns["Remark"];
                this.columnSuperTextTypeCodeID = base.Columns["SuperTextTypeCodeID"];
                this.columnSortIndex = base.Columns["SortIndex"];
                this.columnContentClassCodeID = base.Columns["ContentClassCodeID"];
                this.columnAccessoryID = base.Columns["AccessoryID"];
                this.columnStateCodeID = base.Columns["StateCodeID"];
                this.columnExtData = base.Columns["ExtData"];
                this.columnCreatorAccount = base.Columns["CreatorAccount"];
                this.columnCreatorUserID = base.Columns["CreatorUserID"];
                this.columnCreatorUserName = base.Columns["CreatorUserName"];
                this.columnApproveAccount = base.Columns["ApproveAccount"];
                this.columnApproveUserID = base.Columns["ApproveUserID"];
                this.columnApproveUserName = base.Columns["ApproveUserName"];
                this.columnContentPage = base.Columns["ContentPage"];
                this.columnContentPageSize = base.Columns["ContentPageSize"];
                this.columnContentPageCount = base.Columns["ContentPageCount"];
                this.columnInstitutionID = base.Columns["InstitutionID"];
                this.columnInstitutionName = base.Columns["InstitutionName"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSuperTextID = new global::System.Data.DataColumn("SuperTextID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextID);
                this.columnSuperTextTypeName = new global::System.Data.DataColumn("SuperTextTypeName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextTypeName);
                this.columnTextTitle = new global::System.Data.DataColumn("TextTitle", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTextTitle);
                this.columnKeyWord = new global::System.Data.DataColumn("KeyWord", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeyWord);
                this.columnSummary = new global::System.Data.DataColumn("Summary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSummary);
                this.columnCreateDateTime = new global::System.Data.DataColumn("CreateDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateDateTime);
                this.columnUpdateDateTime = new global::System.Data.DataColumn("UpdateDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateDateTime);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemark);
                this.columnSuperTextTypeCodeID = new global::System.Data.DataColumn("SuperTextTypeCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextTypeCodeID);
                this.columnSortIndex = new global::System.Data.DataColumn("SortIndex", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSortIndex);
                this.columnContentClassCodeID = new global::System.Data.DataColumn("ContentClassCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentClassCodeID);
                this.columnAccessoryID = new global::System.Data.DataColumn("AccessoryID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccessoryID);
                this.columnStateCodeID = new global::System.Data.DataColumn("StateCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStateCodeID);
                this.columnExtData = new global::System.Data.DataColumn("ExtData", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtData);
                this.columnCreatorAccount = new global::System.Data.DataColumn("CreatorAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorAccount);
                this.columnCreatorUserID = new global::System.Data.DataColumn("CreatorUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorUserID);
                this.columnCreatorUserName = new global::System.Data.DataColumn("CreatorUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorUserName);
                this.columnApproveAccount = new global::System.Data.DataColumn("ApproveAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveAccount);
                this.columnApproveUserID = new global::System.Data.DataColumn("ApproveUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveUserID);
                this.columnApproveUserName = new global::System.Data.DataColumn("ApproveUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveUserName);
                this.columnContentPage = new global::System.Data.DataColumn("ContentPage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPage);
                this.columnContentPageSize = new global::System.Data.DataColumn("ContentPageSize", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPageSize);
                this.columnContentPageCount = new global::System.Data.DataColumn("ContentPageCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPageCount);
                this.columnInstitutionID = new global::System.Data.DataColumn("InstitutionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstitutionID);
                this.columnInstitutionName = new global::System.Data.DataColumn("InstitutionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstitutionName);
                this.columnSuperTextID.AllowDBNull = false;
                this.columnSuperTextTypeName.AllowDBNull = false;
                this.columnTextTitle.AllowDBNull = false;
                this.columnCreateDateTime.AllowDBNull = false;
                this.columnUpdateDateTime.AllowDBNull = false;
                this.columnSortIndex.AllowDBNull = false;
                this.columnContentClassCodeID.AllowDBNull = false;
                this.columnAccessoryID.AllowDBNull = false;
                this.columnStateCodeID.AllowDBNull = false;
                this.columnCreatorUserID.AllowDBNull = false;
                this.columnApproveUserID.AllowDBNull = false;
                this.columnContentPage.AllowDBNull = false;
                this.columnContentPageSize.AllowDBNull = false;
                this.columnContentPageCount.AllowDBNull = false;
                this.columnInstitutionID.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWRow NewSys_SuperTextVWRow() {
                return ((Sys_SuperTextVWRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Sys_SuperTextVWRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(Sys_SuperTextVWRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Sys_SuperTextVWRowChanged != null)) {
                    this.Sys_SuperTextVWRowChanged(this, new Sys_SuperTextVWRowChangeEvent(((Sys_SuperTextVWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Sys_SuperTextVWRowChanging != null)) {
                    this.Sys_SuperTextVWRowChanging(this, new Sys_SuperTextVWRowChangeEvent(((Sys_SuperTextVWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Sys_SuperTextVWRowDeleted != null)) {
                    this.Sys_SuperTextVWRowDeleted(this, new Sys_SuperTextVWRowChangeEvent(((Sys_SuperTextVWRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Sys_SuperTextVWRowDeleting != null)) {
                    this.Sys_SuperTextVWRowDeleting(this, new Sys_SuperTextVWRowChangeEvent(((Sys_SuperTextVWRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSys_SuperTextVWRow(Sys_SuperTextVWRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                SuperTextDataSet ds = new SuperTextDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "Sys_SuperTextVWDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextTBDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnSuperTextID;
            
            private global::System.Data.DataColumn columnSuperTextTypeCodeID;
            
            private global::System.Data.DataColumn columnContentClassCodeID;
            
            private global::System.Data.DataColumn columnTextTitle;
            
            private global::System.Data.DataColumn columnKeyWord;
            
            private global::System.Data.DataColumn columnSummary;
            
            private global::System.Data.DataColumn columnCreatorAccount;
            
            private global::System.Data.DataColumn columnCreatorUserID;
            
            private global::System.Data.DataColumn columnCreatorUserName;
            
            private global::System.Data.DataColumn columnInstitutionID;
            
            private global::System.Data.DataColumn columnInstitutionName;
            
            private global::System.Data.DataColumn columnApproveAccount;
            
            private global::System.Data.DataColumn columnApproveUserID;
            
            private global::System.Data.DataColumn columnApproveUserName;
            
            private global::System.Data.DataColumn columnCreateDateTime;
            
            private global::System.Data.DataColumn columnUpdateDateTime;
            
            private global::System.Data.DataColumn columnAccessoryID;
            
            private global::System.Data.DataColumn columnStateCodeID;
            
            private global::System.Data.DataColumn columnContentPage;
            
            private global::System.Data.DataColumn columnContentPageSize;
            
            private global::System.Data.DataColumn columnContentPageCount;
            
            private global::System.Data.DataColumn columnSortIndex;
            
            private global::System.Data.DataColumn columnExtData;
            
            private global::System.Data.DataColumn columnRemark;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBDataTable() {
                this.TableName = "Sys_SuperTextTB";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextTBDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected Sys_SuperTextTBDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextIDColumn {
                get {
                    return this.columnSuperTextID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SuperTextTypeCodeIDColumn {
                get {
                    return this.columnSuperTextTypeCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentClassCodeIDColumn {
                get {
                    return this.columnContentClassCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TextTitleColumn {
                get {
                    return this.columnTextTitle;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn KeyWordColumn {
                get {
                    return this.columnKeyWord;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SummaryColumn {
                get {
                    return this.columnSummary;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorAccountColumn {
                get {
                    return this.columnCreatorAccount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorUserIDColumn {
                get {
                    return this.columnCreatorUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreatorUserNameColumn {
                get {
                    return this.columnCreatorUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstitutionIDColumn {
                get {
                    return this.columnInstitutionID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn InstitutionNameColumn {
                get {
                    return this.columnInstitutionName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveAccountColumn {
                get {
                    return this.columnApproveAccount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveUserIDColumn {
                get {
                    return this.columnApproveUserID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ApproveUserNameColumn {
                get {
                    return this.columnApproveUserName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CreateDateTimeColumn {
                get {
                    return this.columnCreateDateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UpdateDateTimeColumn {
                get {
                    return this.columnUpdateDateTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn AccessoryIDColumn {
                get {
                    return this.columnAccessoryID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateCodeIDColumn {
                get {
                    return this.columnStateCodeID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageColumn {
                get {
                    return this.columnContentPage;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageSizeColumn {
                get {
                    return this.columnContentPageSize;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContentPageCountColumn {
                get {
                    return this.columnContentPageCount;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SortIndexColumn {
                get {
                    return this.columnSortIndex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ExtDataColumn {
                get {
                    return this.columnExtData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn RemarkColumn {
                get {
                    return this.columnRemark;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRow this[int index] {
                get {
                    return ((Sys_SuperTextTBRow)(this.Rows[index]));
                }
            }
            
            public event Sys_SuperTextTBRowChangeEventHandler Sys_SuperTextTBRowChanging;
            
            public event Sys_SuperTextTBRowChangeEventHandler Sys_SuperTextTBRowChanged;
            
            public event Sys_SuperTextTBRowChangeEventHandler Sys_SuperTextTBRowDeleting;
            
            public event Sys_SuperTextTBRowChangeEventHandler Sys_SuperTextTBRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSys_SuperTextTBRow(Sys_SuperTextTBRow row) {
                this.Rows.Add(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRow AddSys_SuperTextTBRow(int SuperTextID, int SuperTextTypeCodeID, int ContentClassCodeID, string TextTitle, string KeyWord, string Summary, string CreatorAccount, int CreatorUserID, string CreatorUserName, int InstitutionID, string InstitutionName, string ApproveAccount, int ApproveUserID, string ApproveUserName, System.DateTime CreateDateTime, System.DateTime UpdateDateTime, int AccessoryID, int StateCodeID, int ContentPage, int ContentPageSize, int ContentPageCount, int SortIndex, string ExtData, string Remark) {
                Sys_SuperTextTBRow rowSys_SuperTextTBRow = ((Sys_SuperTextTBRow)(this.NewRow()));
                rowSys_SuperTextTBRow.ItemArray = new object[] {
                        SuperTextID,
                        SuperTextTypeCodeID,
                        ContentClassCodeID,
                        TextTitle,
                        KeyWord,
                        Summary,
                        CreatorAccount,
                        CreatorUserID,
                        CreatorUserName,
                        InstitutionID,
                        InstitutionName,
                        ApproveAccount,
                        ApproveUserID,
                        ApproveUserName,
                        CreateDateTime,
                        UpdateDateTime,
                        AccessoryID,
                        StateCodeID,
                        ContentPage,
                        ContentPageSize,
                        ContentPageCount,
                        SortIndex,
                        ExtData,
                        Remark};
                this.Rows.Add(rowSys_SuperTextTBRow);
                return rowSys_SuperTextTBRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRow FindBySuperTextID(int SuperTextID) {
                return ((Sys_SuperTextTBRow)(this.Rows.Find(new object[] {
                            SuperTextID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                Sys_SuperTextTBDataTable cln = ((Sys_SuperTextTBDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new Sys_SuperTextTBDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnSuperTextID = base.Columns["SuperTextID"];
                this.columnSuperTextTypeCodeID = base.Columns["SuperTextTypeCodeID"];
                this.columnContentClassCodeID = base.Columns["ContentClassCodeID"];
                this.columnTextTitle = base.Columns["TextTitle"];
                this.columnKeyWord = base.Columns["KeyWord"];
                this.columnSummary = base.Columns["Summary"];
                this.columnCreatorAccount = base.Columns["CreatorAccount"];
                this.columnCreatorUserID = base.Columns["CreatorUserID"];
                this.columnCreatorUserName = base.Columns["CreatorUserName"];
                this.columnInstitutionID = base.Columns["InstitutionID"];
                this.columnInstitutionName = base.Columns["InstitutionName"];
                this.columnApproveAccount = base.Columns["ApproveAccount"];
                this.columnApproveUserID = base.Columns["ApproveUserID"];
                this.columnApproveUserName = base.Columns["ApproveUserName"];
                this.columnCreateDateTime = base.Columns["CreateDateTime"];
                this.columnUpdateDateTime = base.Columns["UpdateDateTime"];
                this.columnAccessoryID = base.Columns["AccessoryID"];
                this.columnStateCodeID = base.Columns["StateCodeID"];
                this.columnContentPage = base.Columns["ContentPage"];
                this.columnContentPageSize = base.Columns["ContentPageSize"];
                this.columnContentPageCount = base.Columns["ContentPageCount"];
                this.columnSortIndex = base.Columns["SortIndex"];
                this.columnExtData = base.Columns["ExtData"];
                this.columnRemark = base.Columns["Remark"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnSuperTextID = new global::System.Data.DataColumn("SuperTextID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextID);
                this.columnSuperTextTypeCodeID = new global::System.Data.DataColumn("SuperTextTypeCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSuperTextTypeCodeID);
                this.columnContentClassCodeID = new global::System.Data.DataColumn("ContentClassCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentClassCodeID);
                this.columnTextTitle = new global::System.Data.DataColumn("TextTitle", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTextTitle);
                this.columnKeyWord = new global::System.Data.DataColumn("KeyWord", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKeyWord);
                this.columnSummary = new global::System.Data.DataColumn("Summary", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSummary);
                this.columnCreatorAccount = new global::System.Data.DataColumn("CreatorAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorAccount);
                this.columnCreatorUserID = new global::System.Data.DataColumn("CreatorUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorUserID);
                this.columnCreatorUserName = new global::System.Data.DataColumn("CreatorUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreatorUserName);
                this.columnInstitutionID = new global::System.Data.DataColumn("InstitutionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstitutionID);
                this.columnInstitutionName = new global::System.Data.DataColumn("InstitutionName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnInstitutionName);
                this.columnApproveAccount = new global::System.Data.DataColumn("ApproveAccount", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveAccount);
                this.columnApproveUserID = new global::System.Data.DataColumn("ApproveUserID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveUserID);
                this.columnApproveUserName = new global::System.Data.DataColumn("ApproveUserName", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnApproveUserName);
                this.columnCreateDateTime = new global::System.Data.DataColumn("CreateDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCreateDateTime);
                this.columnUpdateDateTime = new global::System.Data.DataColumn("UpdateDateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUpdateDateTime);
                this.columnAccessoryID = new global::System.Data.DataColumn("AccessoryID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAccessoryID);
                this.columnStateCodeID = new global::System.Data.DataColumn("StateCodeID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStateCodeID);
                this.columnContentPage = new global::System.Data.DataColumn("ContentPage", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPage);
                this.columnContentPageSize = new global::System.Data.DataColumn("ContentPageSize", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPageSize);
                this.columnContentPageCount = new global::System.Data.DataColumn("ContentPageCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContentPageCount);
                this.columnSortIndex = new global::System.Data.DataColumn("SortIndex", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSortIndex);
                this.columnExtData = new global::System.Data.DataColumn("ExtData", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnExtData);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRemark);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("SuperTextDataSetKey1", new global::System.Data.DataColumn[] {
                                this.columnSuperTextID}, true));
                this.columnSuperTextID.AllowDBNull = false;
                this.columnSuperTextID.Unique = true;
                this.columnContentClassCodeID.AllowDBNull = false;
                this.columnTextTitle.AllowDBNull = false;
                this.columnCreatorUserID.AllowDBNull = false;
                this.columnInstitutionID.AllowDBNull = false;
                this.columnApproveUserID.AllowDBNull = false;
                this.columnCreateDateTime.AllowDBNull = false;
                this.columnUpdateDateTime.AllowDBNull = false;
                this.columnAccessoryID.AllowDBNull = false;
                this.columnStateCodeID.AllowDBNull = false;
                this.columnContentPage.AllowDBNull = false;
                this.columnContentPageSize.AllowDBNull = false;
                this.columnContentPageCount.AllowDBNull = false;
                this.columnSortIndex.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRow NewSys_SuperTextTBRow() {
                return ((Sys_SuperTextTBRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new Sys_SuperTextTBRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(Sys_SuperTextTBRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.Sys_SuperTextTBRowChanged != null)) {
                    this.Sys_SuperTextTBRowChanged(this, new Sys_SuperTextTBRowChangeEvent(((Sys_SuperTextTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.Sys_SuperTextTBRowChanging != null)) {
                    this.Sys_SuperTextTBRowChanging(this, new Sys_SuperTextTBRowChangeEvent(((Sys_SuperTextTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.Sys_SuperTextTBRowDeleted != null)) {
                    this.Sys_SuperTextTBRowDeleted(this, new Sys_SuperTextTBRowChangeEvent(((Sys_SuperTextTBRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.Sys_SuperTextTBRowDeleting != null)) {
                    this.Sys_SuperTextTBRowDeleting(this, new Sys_SuperTextTBRowChangeEvent(((Sys_SuperTextTBRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveSys_SuperTextTBRow(Sys_SuperTextTBRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                SuperTextDataSet ds = new SuperTextDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "Sys_SuperTextTBDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextDataTBRow : global::System.Data.DataRow {
            
            private Sys_SuperTextDataTBDataTable tableSys_SuperTextDataTB;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextDataTBRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSys_SuperTextDataTB = ((Sys_SuperTextDataTBDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextDataID {
                get {
                    return ((int)(this[this.tableSys_SuperTextDataTB.SuperTextDataIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextDataTB.SuperTextDataIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextID {
                get {
                    return ((int)(this[this.tableSys_SuperTextDataTB.SuperTextIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextDataTB.SuperTextIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TextData {
                get {
                    return ((string)(this[this.tableSys_SuperTextDataTB.TextDataColumn]));
                }
                set {
                    this[this.tableSys_SuperTextDataTB.TextDataColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextVWRow : global::System.Data.DataRow {
            
            private Sys_SuperTextVWDataTable tableSys_SuperTextVW;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextVWRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSys_SuperTextVW = ((Sys_SuperTextVWDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.SuperTextIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.SuperTextIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SuperTextTypeName {
                get {
                    return ((string)(this[this.tableSys_SuperTextVW.SuperTextTypeNameColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.SuperTextTypeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TextTitle {
                get {
                    return ((string)(this[this.tableSys_SuperTextVW.TextTitleColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.TextTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KeyWord {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.KeyWordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“KeyWord”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.KeyWordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Summary {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.SummaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“Summary”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.SummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreateDateTime {
                get {
                    return ((global::System.DateTime)(this[this.tableSys_SuperTextVW.CreateDateTimeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.CreateDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UpdateDateTime {
                get {
                    return ((global::System.DateTime)(this[this.tableSys_SuperTextVW.UpdateDateTimeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.UpdateDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“Remark”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.RemarkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextTypeCodeID {
                get {
                    try {
                        return ((int)(this[this.tableSys_SuperTextVW.SuperTextTypeCodeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“SuperTextTypeCodeID”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.SuperTextTypeCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SortIndex {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.SortIndexColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.SortIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentClassCodeID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.ContentClassCodeIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.ContentClassCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccessoryID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.AccessoryIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.AccessoryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StateCodeID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.StateCodeIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.StateCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExtData {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.ExtDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“ExtData”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.ExtDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatorAccount {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.CreatorAccountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“CreatorAccount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.CreatorAccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CreatorUserID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.CreatorUserIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.CreatorUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatorUserName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.CreatorUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“CreatorUserName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.CreatorUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApproveAccount {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.ApproveAccountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“ApproveAccount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.ApproveAccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ApproveUserID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.ApproveUserIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.ApproveUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApproveUserName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.ApproveUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“ApproveUserName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.ApproveUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPage {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.ContentPageColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.ContentPageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPageSize {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.ContentPageSizeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.ContentPageSizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPageCount {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.ContentPageCountColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.ContentPageCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InstitutionID {
                get {
                    return ((int)(this[this.tableSys_SuperTextVW.InstitutionIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextVW.InstitutionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstitutionName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextVW.InstitutionNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextVW”中列“InstitutionName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextVW.InstitutionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeyWordNull() {
                return this.IsNull(this.tableSys_SuperTextVW.KeyWordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeyWordNull() {
                this[this.tableSys_SuperTextVW.KeyWordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSummaryNull() {
                return this.IsNull(this.tableSys_SuperTextVW.SummaryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSummaryNull() {
                this[this.tableSys_SuperTextVW.SummaryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRemarkNull() {
                return this.IsNull(this.tableSys_SuperTextVW.RemarkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRemarkNull() {
                this[this.tableSys_SuperTextVW.RemarkColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuperTextTypeCodeIDNull() {
                return this.IsNull(this.tableSys_SuperTextVW.SuperTextTypeCodeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuperTextTypeCodeIDNull() {
                this[this.tableSys_SuperTextVW.SuperTextTypeCodeIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExtDataNull() {
                return this.IsNull(this.tableSys_SuperTextVW.ExtDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExtDataNull() {
                this[this.tableSys_SuperTextVW.ExtDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatorAccountNull() {
                return this.IsNull(this.tableSys_SuperTextVW.CreatorAccountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatorAccountNull() {
                this[this.tableSys_SuperTextVW.CreatorAccountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatorUserNameNull() {
                return this.IsNull(this.tableSys_SuperTextVW.CreatorUserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatorUserNameNull() {
                this[this.tableSys_SuperTextVW.CreatorUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApproveAccountNull() {
                return this.IsNull(this.tableSys_SuperTextVW.ApproveAccountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApproveAccountNull() {
                this[this.tableSys_SuperTextVW.ApproveAccountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApproveUserNameNull() {
                return this.IsNull(this.tableSys_SuperTextVW.ApproveUserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApproveUserNameNull() {
                this[this.tableSys_SuperTextVW.ApproveUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstitutionNameNull() {
                return this.IsNull(this.tableSys_SuperTextVW.InstitutionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstitutionNameNull() {
                this[this.tableSys_SuperTextVW.InstitutionNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class Sys_SuperTextTBRow : global::System.Data.DataRow {
            
            private Sys_SuperTextTBDataTable tableSys_SuperTextTB;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal Sys_SuperTextTBRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSys_SuperTextTB = ((Sys_SuperTextTBDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.SuperTextIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.SuperTextIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SuperTextTypeCodeID {
                get {
                    try {
                        return ((int)(this[this.tableSys_SuperTextTB.SuperTextTypeCodeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“SuperTextTypeCodeID”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.SuperTextTypeCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentClassCodeID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.ContentClassCodeIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.ContentClassCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TextTitle {
                get {
                    return ((string)(this[this.tableSys_SuperTextTB.TextTitleColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.TextTitleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KeyWord {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.KeyWordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“KeyWord”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.KeyWordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Summary {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.SummaryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“Summary”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.SummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatorAccount {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.CreatorAccountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“CreatorAccount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.CreatorAccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CreatorUserID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.CreatorUserIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.CreatorUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CreatorUserName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.CreatorUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“CreatorUserName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.CreatorUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int InstitutionID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.InstitutionIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.InstitutionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string InstitutionName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.InstitutionNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“InstitutionName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.InstitutionNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApproveAccount {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.ApproveAccountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“ApproveAccount”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.ApproveAccountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ApproveUserID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.ApproveUserIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.ApproveUserIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ApproveUserName {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.ApproveUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“ApproveUserName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.ApproveUserNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CreateDateTime {
                get {
                    return ((global::System.DateTime)(this[this.tableSys_SuperTextTB.CreateDateTimeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.CreateDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime UpdateDateTime {
                get {
                    return ((global::System.DateTime)(this[this.tableSys_SuperTextTB.UpdateDateTimeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.UpdateDateTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int AccessoryID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.AccessoryIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.AccessoryIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int StateCodeID {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.StateCodeIDColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.StateCodeIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPage {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.ContentPageColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.ContentPageColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPageSize {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.ContentPageSizeColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.ContentPageSizeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ContentPageCount {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.ContentPageCountColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.ContentPageCountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SortIndex {
                get {
                    return ((int)(this[this.tableSys_SuperTextTB.SortIndexColumn]));
                }
                set {
                    this[this.tableSys_SuperTextTB.SortIndexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExtData {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.ExtDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“ExtData”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.ExtDataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableSys_SuperTextTB.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("表“Sys_SuperTextTB”中列“Remark”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tableSys_SuperTextTB.RemarkColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSuperTextTypeCodeIDNull() {
                return this.IsNull(this.tableSys_SuperTextTB.SuperTextTypeCodeIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSuperTextTypeCodeIDNull() {
                this[this.tableSys_SuperTextTB.SuperTextTypeCodeIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKeyWordNull() {
                return this.IsNull(this.tableSys_SuperTextTB.KeyWordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKeyWordNull() {
                this[this.tableSys_SuperTextTB.KeyWordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSummaryNull() {
                return this.IsNull(this.tableSys_SuperTextTB.SummaryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSummaryNull() {
                this[this.tableSys_SuperTextTB.SummaryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatorAccountNull() {
                return this.IsNull(this.tableSys_SuperTextTB.CreatorAccountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatorAccountNull() {
                this[this.tableSys_SuperTextTB.CreatorAccountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatorUserNameNull() {
                return this.IsNull(this.tableSys_SuperTextTB.CreatorUserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatorUserNameNull() {
                this[this.tableSys_SuperTextTB.CreatorUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstitutionNameNull() {
                return this.IsNull(this.tableSys_SuperTextTB.InstitutionNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstitutionNameNull() {
                this[this.tableSys_SuperTextTB.InstitutionNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApproveAccountNull() {
                return this.IsNull(this.tableSys_SuperTextTB.ApproveAccountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApproveAccountNull() {
                this[this.tableSys_SuperTextTB.ApproveAccountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsApproveUserNameNull() {
                return this.IsNull(this.tableSys_SuperTextTB.ApproveUserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetApproveUserNameNull() {
                this[this.tableSys_SuperTextTB.ApproveUserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExtDataNull() {
                return this.IsNull(this.tableSys_SuperTextTB.ExtDataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExtDataNull() {
                this[this.tableSys_SuperTextTB.ExtDataColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRemarkNull() {
                return this.IsNull(this.tableSys_SuperTextTB.RemarkColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRemarkNull() {
                this[this.tableSys_SuperTextTB.RemarkColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class Sys_SuperTextDataTBRowChangeEvent : global::System.EventArgs {
            
            private Sys_SuperTextDataTBRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRowChangeEvent(Sys_SuperTextDataTBRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextDataTBRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class Sys_SuperTextVWRowChangeEvent : global::System.EventArgs {
            
            private Sys_SuperTextVWRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWRowChangeEvent(Sys_SuperTextVWRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextVWRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class Sys_SuperTextTBRowChangeEvent : global::System.EventArgs {
            
            private Sys_SuperTextTBRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRowChangeEvent(Sys_SuperTextTBRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public Sys_SuperTextTBRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void Sys_SuperTextDataTBRowChangeEventHandler(object sender, Sys_SuperTextDataTBRowChangeEvent e);
        
        public delegate void Sys_SuperTextTBRowChangeEventHandler(object sender, Sys_SuperTextTBRowChangeEvent e);
        
        public delegate void Sys_SuperTextVWRowChangeEventHandler(object sender, Sys_SuperTextVWRowChangeEvent e);
    }
}

#pragma warning restore 1591
