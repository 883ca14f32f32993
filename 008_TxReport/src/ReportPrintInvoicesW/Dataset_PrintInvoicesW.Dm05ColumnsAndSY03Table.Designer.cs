namespace TxReport.ReportPrintInvoicesW {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Dataset_PrintInvoicesW : global::System.Data.DataSet {

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class dm05DataTable : global::System.Data.TypedTableBase<dm05Row> {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDM05_RECTYPE = new global::System.Data.DataColumn("DM05_RECTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_RECTYPE);
                this.columnDM05_SORT = new global::System.Data.DataColumn("DM05_SORT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_SORT);
                this.columnDM05_LINK = new global::System.Data.DataColumn("DM05_LINK", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_LINK);
                this.columnDM05_TDTE = new global::System.Data.DataColumn("DM05_TDTE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_TDTE);
                this.columnDM05_AMNT = new global::System.Data.DataColumn("DM05_AMNT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_AMNT);
                this.columnDM05_QTY = new global::System.Data.DataColumn("DM05_QTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_QTY);
                this.columnDM05_DESC = new global::System.Data.DataColumn("DM05_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_DESC);
                this.columnDM05_CODE = new global::System.Data.DataColumn("DM05_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_CODE);
                this.columnDM05_TYPE = new global::System.Data.DataColumn("DM05_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_TYPE);
                this.columnDM05_DSTE = new global::System.Data.DataColumn("DM05_DSTE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_DSTE);
                this.columnDM05_TICKET = new global::System.Data.DataColumn("DM05_TICKET", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_TICKET);
                this.columnDM05_UOM = new global::System.Data.DataColumn("DM05_UOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_UOM);
                this.columnDM05_REFN = new global::System.Data.DataColumn("DM05_REFN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_REFN);
                this.columnDM05_CODEDESC = new global::System.Data.DataColumn("DM05_CODEDESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_CODEDESC);
                this.columnDM05_UPRICE = new global::System.Data.DataColumn("DM05_UPRICE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_UPRICE);
                this.columnCM03_CUST = new global::System.Data.DataColumn("CM03_CUST", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CUST);
                this.columnCM03_NAME = new global::System.Data.DataColumn("CM03_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_NAME);
                this.columnCM03_CUSTTYPE = new global::System.Data.DataColumn("CM03_CUSTTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CUSTTYPE);
                this.columnCM03_ADD1 = new global::System.Data.DataColumn("CM03_ADD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD1);
                this.columnCM03_ADD2 = new global::System.Data.DataColumn("CM03_ADD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD2);
                this.columnCM03_ADD3 = new global::System.Data.DataColumn("CM03_ADD3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD3);
                this.columnCM03_CITY = new global::System.Data.DataColumn("CM03_CITY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CITY);
                this.columnCM03_STAT = new global::System.Data.DataColumn("CM03_STAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_STAT);
                this.columnCM03_PZIP = new global::System.Data.DataColumn("CM03_PZIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PZIP);
                this.columnCM03_PHON = new global::System.Data.DataColumn("CM03_PHON", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PHON);
                this.columnCM03_FAX = new global::System.Data.DataColumn("CM03_FAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FAX);
                this.columnCM03_CONT = new global::System.Data.DataColumn("CM03_CONT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CONT);
                this.columnCM03_AGRE = new global::System.Data.DataColumn("CM03_AGRE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_AGRE);
                this.columnCM03_INVNOTE = new global::System.Data.DataColumn("CM03_INVNOTE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_INVNOTE);
                this.columnCM03_ADD4 = new global::System.Data.DataColumn("CM03_ADD4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD4);
                this.columnCM03_INVNOTEEXPIRES = new global::System.Data.DataColumn("CM03_INVNOTEEXPIRES", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_INVNOTEEXPIRES);
                this.columnCM03_ALPH = new global::System.Data.DataColumn("CM03_ALPH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ALPH);
                this.columnCM03_PONUM = new global::System.Data.DataColumn("CM03_PONUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PONUM);
                this.columnLM04_AUX2 = new global::System.Data.DataColumn("LM04_AUX2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM04_AUX2);
                this.columnMT00_DESC = new global::System.Data.DataColumn("MT00_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMT00_DESC);
                this.columnCM20_DESC = new global::System.Data.DataColumn("CM20_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM20_DESC);
                this.columnLM02_UCHG = new global::System.Data.DataColumn("LM02_UCHG", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_UCHG);
                this.columnLM02_BLAD = new global::System.Data.DataColumn("LM02_BLAD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_BLAD);
                this.columnLM02_PORD = new global::System.Data.DataColumn("LM02_PORD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_PORD);
                this.columnLM02_CARR = new global::System.Data.DataColumn("LM02_CARR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_CARR);
                this.columnLM02_NOT1 = new global::System.Data.DataColumn("LM02_NOT1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_NOT1);
                this.columnLM02_NOT2 = new global::System.Data.DataColumn("LM02_NOT2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_NOT2);
                this.columnLM02_FQTY = new global::System.Data.DataColumn("LM02_FQTY", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_FQTY);
                this.columnLM02_FUOM = new global::System.Data.DataColumn("LM02_FUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM02_FUOM);
                this.columnDM01_ID = new global::System.Data.DataColumn("DM01_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_ID);
                this.columnDM01_CUST = new global::System.Data.DataColumn("DM01_CUST", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_CUST);
                this.columnDM01_SITE = new global::System.Data.DataColumn("DM01_SITE", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_SITE);
                this.columnDM01_INVC = new global::System.Data.DataColumn("DM01_INVC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_INVC);
                this.columnDM01_TYPE = new global::System.Data.DataColumn("DM01_TYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_TYPE);
                this.columnDM01_DATE = new global::System.Data.DataColumn("DM01_DATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_DATE);
                this.columnDM01_AMNT = new global::System.Data.DataColumn("DM01_AMNT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_AMNT);
                this.columnDM01_TRANTYPE = new global::System.Data.DataColumn("DM01_TRANTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_TRANTYPE);
                this.columnBALANCE = new global::System.Data.DataColumn("BALANCE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBALANCE);
                this.columnPAYMENT = new global::System.Data.DataColumn("PAYMENT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPAYMENT);
                this.columnADJUSTMENT = new global::System.Data.DataColumn("ADJUSTMENT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnADJUSTMENT);
                this.columnBAL0030 = new global::System.Data.DataColumn("BAL0030", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBAL0030);
                this.columnBAL3160 = new global::System.Data.DataColumn("BAL3160", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBAL3160);
                this.columnBAL6190 = new global::System.Data.DataColumn("BAL6190", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBAL6190);
                this.columnBAL9100 = new global::System.Data.DataColumn("BAL9100", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBAL9100);
                this.columnMESSAGE1 = new global::System.Data.DataColumn("MESSAGE1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMESSAGE1);
                this.columnMESSAGE2 = new global::System.Data.DataColumn("MESSAGE2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMESSAGE2);
                this.columnCD02_DESC = new global::System.Data.DataColumn("CD02_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCD02_DESC);
                this.columnDM05_RTYPE = new global::System.Data.DataColumn("DM05_RTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_RTYPE);
                this.columnDM05_ADJR = new global::System.Data.DataColumn("DM05_ADJR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_ADJR);
                this.columnCM03_CCARDTYPE = new global::System.Data.DataColumn("CM03_CCARDTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CCARDTYPE);
                this.columnCM03_BILLTO = new global::System.Data.DataColumn("CM03_BILLTO", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_BILLTO);
                this.columnMT02_DESC0 = new global::System.Data.DataColumn("MT02_DESC0", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMT02_DESC0);
                this.columnMT02_DESC1 = new global::System.Data.DataColumn("MT02_DESC1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMT02_DESC1);
                this.columnMT02_DESC2 = new global::System.Data.DataColumn("MT02_DESC2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMT02_DESC2);
                this.columnMT02_DESC3 = new global::System.Data.DataColumn("MT02_DESC3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMT02_DESC3);
                this.columnDM05_UPRICEUOM = new global::System.Data.DataColumn("DM05_UPRICEUOM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM05_UPRICEUOM);
                this.columnLF10H_NOTE = new global::System.Data.DataColumn("LF10H_NOTE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLF10H_NOTE);
                this.columnLF10H_PONUMB = new global::System.Data.DataColumn("LF10H_PONUMB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLF10H_PONUMB);
                this.columnLF10D_LEED = new global::System.Data.DataColumn("LF10D_LEED", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLF10D_LEED);
                this.columnACTIVECCARD = new global::System.Data.DataColumn("ACTIVECCARD", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnACTIVECCARD);
                this.columnINVBAL = new global::System.Data.DataColumn("INVBAL", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVBAL);
                this.columnCM03_INVACTION = new global::System.Data.DataColumn("CM03_INVACTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_INVACTION);
                this.columnCD35_DESC = new global::System.Data.DataColumn("CD35_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCD35_DESC);
                this.columnemailList = new global::System.Data.DataColumn("emailList", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnemailList);
                this.columnCM03_FLD1 = new global::System.Data.DataColumn("CM03_FLD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD1);
                this.columnCM03_FLD2 = new global::System.Data.DataColumn("CM03_FLD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD2);
                this.columnCM03_FLD3 = new global::System.Data.DataColumn("CM03_FLD3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD3);
                this.columnCM03_FLD4 = new global::System.Data.DataColumn("CM03_FLD4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD4);
                this.columnCM03_FLD5 = new global::System.Data.DataColumn("CM03_FLD5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD5);
                this.columnCM03_FLD6 = new global::System.Data.DataColumn("CM03_FLD6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD6);
                this.columnCM03_FLD7 = new global::System.Data.DataColumn("CM03_FLD7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD7);
                this.columnCM03_FLD8 = new global::System.Data.DataColumn("CM03_FLD8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD8);
                this.columnCM03_FLD9 = new global::System.Data.DataColumn("CM03_FLD9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD9);
                this.columnCM03_FLD10 = new global::System.Data.DataColumn("CM03_FLD10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD10);
                this.columnCP01_PAYTERMS = new global::System.Data.DataColumn("CP01_PAYTERMS", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCP01_PAYTERMS);
                this.columnDM01_FCTY = new global::System.Data.DataColumn("DM01_FCTY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_FCTY);
                this.columnORIGINS = new global::System.Data.DataColumn("ORIGINS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnORIGINS);
                this.columnCR01_NAME = new global::System.Data.DataColumn("CR01_NAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCR01_NAME);
                this.columnTR01LF_DESC = new global::System.Data.DataColumn("TR01LF_DESC", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTR01LF_DESC);
                this.columnDM05_RECTYPE.AllowDBNull = false;
                this.columnDM05_SORT.AllowDBNull = false;
                this.columnDM05_LINK.AllowDBNull = false;
                this.columnDM05_TDTE.AllowDBNull = false;
                this.columnDM05_CODE.AllowDBNull = false;
                this.columnDM05_CODEDESC.ReadOnly = true;
                this.columnDM05_UPRICE.ReadOnly = true;
                this.columnCM03_CUST.AutoIncrement = true;
                this.columnCM03_CUST.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public dm05Row Newdm05Row() {
                return ((dm05Row)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new dm05Row(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(dm05Row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.dm05RowChanged != null)) {
                    this.dm05RowChanged(this, new dm05RowChangeEvent(((dm05Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.dm05RowChanging != null)) {
                    this.dm05RowChanging(this, new dm05RowChangeEvent(((dm05Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.dm05RowDeleted != null)) {
                    this.dm05RowDeleted(this, new dm05RowChangeEvent(((dm05Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.dm05RowDeleting != null)) {
                    this.dm05RowDeleting(this, new dm05RowChangeEvent(((dm05Row)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void Removedm05Row(dm05Row row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Dataset_PrintInvoicesW ds = new Dataset_PrintInvoicesW();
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
                attribute2.FixedValue = "dm05DataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            schema.Write(s2);
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class SY03DataTable : global::System.Data.TypedTableBase<SY03Row> {
            
            private global::System.Data.DataColumn columnSY03_REMADD1;
            
            private global::System.Data.DataColumn columnSY03_REMADD2;
            
            private global::System.Data.DataColumn columnSY03_REMCITY;
            
            private global::System.Data.DataColumn columnSY03_REMSTAT;
            
            private global::System.Data.DataColumn columnSY03_REMPZIP;
            
            private global::System.Data.DataColumn columnSY03_REMPHON;
            
            private global::System.Data.DataColumn columnSY03_REMFAX;
            
            private global::System.Data.DataColumn columnSY03_REMEMAIL;
            
            private global::System.Data.DataColumn columnSY03_CODE;
            
            private global::System.Data.DataColumn columnSY03_REFN;
            
            private SY03RowChangeEventHandler SY03RowChangingEvent;
            
            private SY03RowChangeEventHandler SY03RowChangedEvent;
            
            private SY03RowChangeEventHandler SY03RowDeletingEvent;
            
            private SY03RowChangeEventHandler SY03RowDeletedEvent;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SY03DataTable() {
                this.TableName = "SY03";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SY03DataTable(global::System.Data.DataTable table) {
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
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected SY03DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMADD1Column {
                get {
                    return this.columnSY03_REMADD1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMADD2Column {
                get {
                    return this.columnSY03_REMADD2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMCITYColumn {
                get {
                    return this.columnSY03_REMCITY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMSTATColumn {
                get {
                    return this.columnSY03_REMSTAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMPZIPColumn {
                get {
                    return this.columnSY03_REMPZIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMPHONColumn {
                get {
                    return this.columnSY03_REMPHON;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMFAXColumn {
                get {
                    return this.columnSY03_REMFAX;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_REMEMAILColumn {
                get {
                    return this.columnSY03_REMEMAIL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SY03_CODEColumn {
                get {
                    return this.columnSY03_CODE;
                }
            }
        }
    }
}

#pragma warning restore 1591
