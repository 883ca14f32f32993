#pragma warning disable 1591

namespace TxReport.ReportCustomerStatement {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Dataset_CustSatement")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Dataset_CustSatement : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class vDM01_INVTOTALSDataTable : global::System.Data.TypedTableBase<vDM01_INVTOTALSRow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDM01_ID = new global::System.Data.DataColumn("DM01_ID", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_ID);
                this.columnDM01_CUST = new global::System.Data.DataColumn("DM01_CUST", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_CUST);
                this.columnDM01_SITE = new global::System.Data.DataColumn("DM01_SITE", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_SITE);
                this.columnDM01_INVC = new global::System.Data.DataColumn("DM01_INVC", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_INVC);
                this.columnDM01_DATE = new global::System.Data.DataColumn("DM01_DATE", typeof(global::System.DateTime), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_DATE);
                this.columnINVTOTAL = new global::System.Data.DataColumn("INVTOTAL", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVTOTAL);
                this.columnbal0030 = new global::System.Data.DataColumn("bal0030", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbal0030);
                this.columnbal3160 = new global::System.Data.DataColumn("bal3160", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbal3160);
                this.columnbal6190 = new global::System.Data.DataColumn("bal6190", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbal6190);
                this.columnbal90 = new global::System.Data.DataColumn("bal90", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbal90);
                this.columnCM04_CUST = new global::System.Data.DataColumn("CM04_CUST", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_CUST);
                this.columnCM04_SITE = new global::System.Data.DataColumn("CM04_SITE", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_SITE);
                this.columnCM04_NAME = new global::System.Data.DataColumn("CM04_NAME", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_NAME);
                this.columnCM04_ANUM = new global::System.Data.DataColumn("CM04_ANUM", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ANUM);
                this.columnCM04_UNIT = new global::System.Data.DataColumn("CM04_UNIT", typeof(string), null, 
                    global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_UNIT);
                this.columnCM04_SPFX = new global::System.Data.DataColumn("CM04_SPFX", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_SPFX);
                this.columnCM04_ROAD = new global::System.Data.DataColumn("CM04_ROAD", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ROAD);
                this.columnCM04_NESW = new global::System.Data.DataColumn("CM04_NESW", typeof(string), null, 
                    global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_NESW);
                this.columnCM04_ADD2 = new global::System.Data.DataColumn("CM04_ADD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ADD2);
                this.columnCM04_ADD3 = new global::System.Data.DataColumn("CM04_ADD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ADD3);
                this.columnCM04_ADD4 = new global::System.Data.DataColumn("CM04_ADD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ADD4);
                this.columnCM04_ADD5 = new global::System.Data.DataColumn("CM04_ADD5", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_ADD5);
                this.columnCM04_CITY = new global::System.Data.DataColumn("CM04_CITY", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_CITY);
                this.columnCM04_STAT = new global::System.Data.DataColumn("CM04_STAT", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_STAT);
                this.columnCM04_PZIP = new global::System.Data.DataColumn("CM04_PZIP", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_PZIP);
                this.columnCM04_PHON = new global::System.Data.DataColumn("CM04_PHON", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_PHON);
                this.columnCM04_FAX = new global::System.Data.DataColumn("CM04_FAX", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FAX);
                this.columnCM04_CONT = new global::System.Data.DataColumn("CM04_CONT", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_CONT);
                this.columnCM04_MNAM = new global::System.Data.DataColumn("CM04_MNAM", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MNAM);
                this.columnCM04_MAD1 = new global::System.Data.DataColumn("CM04_MAD1", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MAD1);
                this.columnCM04_MAD2 = new global::System.Data.DataColumn("CM04_MAD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MAD2);
                this.columnCM04_MCIT = new global::System.Data.DataColumn("CM04_MCIT", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MCIT);
                this.columnCM04_MSTA = new global::System.Data.DataColumn("CM04_MSTA", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MSTA);
                this.columnCM04_MPZI = new global::System.Data.DataColumn("CM04_MPZI", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MPZI);
                this.columnCM04_MCAR = new global::System.Data.DataColumn("CM04_MCAR", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MCAR);
                this.columnCM04_AGRE = new global::System.Data.DataColumn("CM04_AGRE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_AGRE);
                this.columnCM04_CURR = new global::System.Data.DataColumn("CM04_CURR", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_CURR);
                this.columnCM04_INVNOTE = new global::System.Data.DataColumn("CM04_INVNOTE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_INVNOTE);
                this.columnCM04_FLD1 = new global::System.Data.DataColumn("CM04_FLD1", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD1);
                this.columnCM04_FLD2 = new global::System.Data.DataColumn("CM04_FLD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD2);
                this.columnCM04_FLD3 = new global::System.Data.DataColumn("CM04_FLD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD3);
                this.columnCM04_FLD4 = new global::System.Data.DataColumn("CM04_FLD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD4);
                this.columnCM04_FLD5 = new global::System.Data.DataColumn("CM04_FLD5", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD5);
                this.columnCM04_FLD6 = new global::System.Data.DataColumn("CM04_FLD6", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD6);
                this.columnCM04_FLD7 = new global::System.Data.DataColumn("CM04_FLD7", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD7);
                this.columnCM04_FLD8 = new global::System.Data.DataColumn("CM04_FLD8", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD8);
                this.columnCM04_FLD9 = new global::System.Data.DataColumn("CM04_FLD9", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD9);
                this.columnCM04_FLD10 = new global::System.Data.DataColumn("CM04_FLD10", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_FLD10);
                this.columnCM04_MAD3 = new global::System.Data.DataColumn("CM04_MAD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MAD3);
                this.columnCM04_MAD4 = new global::System.Data.DataColumn("CM04_MAD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_MAD4);
                this.columnCM04_INVNOTEEXPIRES = new global::System.Data.DataColumn("CM04_INVNOTEEXPIRES", typeof(global::System.DateTime), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_INVNOTEEXPIRES);
                this.columnCM04_PONUM = new global::System.Data.DataColumn("CM04_PONUM", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM04_PONUM);
                this.columnCM03_CUST = new global::System.Data.DataColumn("CM03_CUST", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CUST);
                this.columnCM03_NAME = new global::System.Data.DataColumn("CM03_NAME", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_NAME);
                this.columnCM03_ADD1 = new global::System.Data.DataColumn("CM03_ADD1", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD1);
                this.columnCM03_ADD2 = new global::System.Data.DataColumn("CM03_ADD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD2);
                this.columnCM03_ADD3 = new global::System.Data.DataColumn("CM03_ADD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD3);
                this.columnCM03_CITY = new global::System.Data.DataColumn("CM03_CITY", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CITY);
                this.columnCM03_STAT = new global::System.Data.DataColumn("CM03_STAT", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_STAT);
                this.columnCM03_PZIP = new global::System.Data.DataColumn("CM03_PZIP", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PZIP);
                this.columnCM03_PHON = new global::System.Data.DataColumn("CM03_PHON", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PHON);
                this.columnCM03_FAX = new global::System.Data.DataColumn("CM03_FAX", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FAX);
                this.columnCM03_CONT = new global::System.Data.DataColumn("CM03_CONT", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CONT);
                this.columnCM03_SREP = new global::System.Data.DataColumn("CM03_SREP", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_SREP);
                this.columnCM03_AGRE = new global::System.Data.DataColumn("CM03_AGRE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_AGRE);
                this.columnCM03_CURR = new global::System.Data.DataColumn("CM03_CURR", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CURR);
                this.columnCM03_INVNOTE = new global::System.Data.DataColumn("CM03_INVNOTE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_INVNOTE);
                this.columnCM03_FLD1 = new global::System.Data.DataColumn("CM03_FLD1", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD1);
                this.columnCM03_FLD2 = new global::System.Data.DataColumn("CM03_FLD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD2);
                this.columnCM03_FLD3 = new global::System.Data.DataColumn("CM03_FLD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD3);
                this.columnCM03_FLD4 = new global::System.Data.DataColumn("CM03_FLD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD4);
                this.columnCM03_FLD5 = new global::System.Data.DataColumn("CM03_FLD5", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD5);
                this.columnCM03_FLD6 = new global::System.Data.DataColumn("CM03_FLD6", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD6);
                this.columnCM03_FLD7 = new global::System.Data.DataColumn("CM03_FLD7", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD7);
                this.columnCM03_FLD8 = new global::System.Data.DataColumn("CM03_FLD8", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD8);
                this.columnCM03_FLD10 = new global::System.Data.DataColumn("CM03_FLD10", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD10);
                this.columnCM03_OLDCUST = new global::System.Data.DataColumn("CM03_OLDCUST", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_OLDCUST);
                this.columnCM03_ADD4 = new global::System.Data.DataColumn("CM03_ADD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ADD4);
                this.columnCM03_FLD9 = new global::System.Data.DataColumn("CM03_FLD9", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_FLD9);
                this.columnCM03_INVNOTEEXPIRES = new global::System.Data.DataColumn("CM03_INVNOTEEXPIRES", typeof(global::System.DateTime), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_INVNOTEEXPIRES);
                this.columnCM03_PONUM = new global::System.Data.DataColumn("CM03_PONUM", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_PONUM);
                this.columnCM03_BILLTO = new global::System.Data.DataColumn("CM03_BILLTO", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_BILLTO);
                this.columnSITENAME = new global::System.Data.DataColumn("SITENAME", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITENAME);
                this.columnLF10H_DESC = new global::System.Data.DataColumn("LF10H_DESC", typeof(string), null, 
                    global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLF10H_DESC);
                this.columnSITEADD2 = new global::System.Data.DataColumn("SITEADD2", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITEADD2);
                this.columnSITEADD3 = new global::System.Data.DataColumn("SITEADD3", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITEADD3);
                this.columnSITEADD4 = new global::System.Data.DataColumn("SITEADD4", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITEADD4);
                this.columnSITEADD5 = new global::System.Data.DataColumn("SITEADD5", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITEADD5);
                this.columnSITECITY = new global::System.Data.DataColumn("SITECITY", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITECITY);
                this.columnSITESTATE = new global::System.Data.DataColumn("SITESTATE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITESTATE);
                this.columnSITEZIP = new global::System.Data.DataColumn("SITEZIP", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSITEZIP);
                this.columnCM03_CUSTTYPE = new global::System.Data.DataColumn("CM03_CUSTTYPE", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_CUSTTYPE);
                this.columnCM03_ALPH = new global::System.Data.DataColumn("CM03_ALPH", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCM03_ALPH);
                this.columnDM01_SSIT = new global::System.Data.DataColumn("DM01_SSIT", typeof(int), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_SSIT);
                this.columnDM01_AMOUNT = new global::System.Data.DataColumn("DM01_AMOUNT", typeof(decimal), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDM01_AMOUNT);
                this.columnLM01_NAME = new global::System.Data.DataColumn("LM01_NAME", typeof(string), null, 
                        global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLM01_NAME);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Dataset_CustSatementKey1", new global::System.Data.DataColumn[] {
                                this.columnDM01_ID}, true));
                this.columnDM01_ID.AutoIncrement = true;
                this.columnDM01_ID.AllowDBNull = false;
                this.columnDM01_ID.ReadOnly = true;
                this.columnDM01_ID.Unique = true;
                this.columnDM01_CUST.AllowDBNull = false;
                this.columnDM01_SITE.AllowDBNull = false;
                this.columnDM01_INVC.AllowDBNull = false;
                this.columnDM01_DATE.AllowDBNull = false;
                this.columnINVTOTAL.ReadOnly = true;
                this.columnCM04_CUST.AllowDBNull = false;
                this.columnCM04_SITE.AllowDBNull = false;
                this.columnCM03_CUST.AutoIncrement = true;
                this.columnCM03_CUST.AllowDBNull = false;
                this.columnCM03_CUST.ReadOnly = true;
                this.columnCM03_BILLTO.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public vDM01_INVTOTALSRow NewvDM01_INVTOTALSRow() {
                return ((vDM01_INVTOTALSRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new vDM01_INVTOTALSRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(vDM01_INVTOTALSRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.vDM01_INVTOTALSRowChanged != null)) {
                        this.vDM01_INVTOTALSRowChanged(this, new vDM01_INVTOTALSRowChangeEvent(((vDM01_INVTOTALSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.vDM01_INVTOTALSRowChanging != null)) {
                    this.vDM01_INVTOTALSRowChanging(this, new vDM01_INVTOTALSRowChangeEvent(((vDM01_INVTOTALSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.vDM01_INVTOTALSRowDeleted != null)) {
                    this.vDM01_INVTOTALSRowDeleted(this, new vDM01_INVTOTALSRowChangeEvent(((vDM01_INVTOTALSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.vDM01_INVTOTALSRowDeleting != null)) {
                    this.vDM01_INVTOTALSRowDeleting(this, new vDM01_INVTOTALSRowChangeEvent(((vDM01_INVTOTALSRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovevDM01_INVTOTALSRow(vDM01_INVTOTALSRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Dataset_CustSatement ds = new Dataset_CustSatement();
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
                attribute2.FixedValue = "vDM01_INVTOTALSDataTable";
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
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class vDM01_INVTOTALSRow : global::System.Data.DataRow {
            private vDM01_INVTOTALSDataTable tablevDM01_INVTOTALS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal vDM01_INVTOTALSRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablevDM01_INVTOTALS = ((vDM01_INVTOTALSDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int DM01_ID {
                get {
                    return ((int)(this[this.tablevDM01_INVTOTALS.DM01_IDColumn]));
                }
                set {
                    this[this.tablevDM01_INVTOTALS.DM01_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int DM01_CUST {
                get {
                    return ((int)(this[this.tablevDM01_INVTOTALS.DM01_CUSTColumn]));
                }
                set {
                    this[this.tablevDM01_INVTOTALS.DM01_CUSTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int DM01_SITE {
                get {
                    return ((int)(this[this.tablevDM01_INVTOTALS.DM01_SITEColumn]));
                }
                set {
                    this[this.tablevDM01_INVTOTALS.DM01_SITEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DM01_INVC {
                get {
                    return ((string)(this[this.tablevDM01_INVTOTALS.DM01_INVCColumn]));
                }
                set {
                    this[this.tablevDM01_INVTOTALS.DM01_INVCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public System.DateTime DM01_DATE {
                get {
                    return ((global::System.DateTime)(this[this.tablevDM01_INVTOTALS.DM01_DATEColumn]));
                }
                set {
                    this[this.tablevDM01_INVTOTALS.DM01_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal INVTOTAL {
                get {
                    try {
                        return ((decimal)(this[this.tablevDM01_INVTOTALS.INVTOTALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'INVTOTAL\' in table \'vDM01_INVTOTALS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablevDM01_INVTOTALS.INVTOTALColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal bal0030 {
                get {
                    try {
                        return ((decimal)(this[this.tablevDM01_INVTOTALS.bal0030Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'bal0030\' in table \'vDM01_INVTOTALS\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablevDM01_INVTOTALS.bal0030Column] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
