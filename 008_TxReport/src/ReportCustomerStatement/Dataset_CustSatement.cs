#pragma warning disable 1591

namespace TxReport.ReportCustomerStatement {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Dataset_CustSatement : global::System.Data.DataSet {
        public partial class vDM01_INVTOTALSDataTable : global::System.Data.TypedTableBase<vDM01_INVTOTALSRow> {
            
            private global::System.Data.DataColumn columnDM01_ID;
            
            /// <summary>
            /// The invoice-group columns run from here to columnbal90. In AddvDM01_INVTOTALSRow the
            /// customer and site are ints, the invoice is a string, the date is a DateTime, and
            /// INVTOTAL and the four bal columns are decimals.
            /// </summary>
            private global::System.Data.DataColumn columnDM01_CUST;
            
            private global::System.Data.DataColumn columnDM01_SITE;
            
            private global::System.Data.DataColumn columnDM01_INVC;
            
            private global::System.Data.DataColumn columnDM01_DATE;
            
            private global::System.Data.DataColumn columnINVTOTAL;
            
            /// <summary>
            /// First of four decimal balance columns, filled from slots 6 to 9 of the add array.
            /// Nothing in this table checks that they add up to INVTOTAL; whatever the caller
            /// passes is stored as given.
            /// </summary>
            private global::System.Data.DataColumn columnbal0030;
            
            private global::System.Data.DataColumn columnbal3160;
            
            private global::System.Data.DataColumn columnbal6190;
            
            private global::System.Data.DataColumn columnbal90;
            
            /// <summary>
            /// The CM04-prefixed columns run from here to columnCM04_PONUM and fill slots 10 to 51
            /// of the add array. CM04_CUST, CM04_SITE, CM04_ANUM and CM04_CURR take ints and
            /// CM04_INVNOTEEXPIRES takes a DateTime; the rest take strings.
            /// </summary>
            private global::System.Data.DataColumn columnCM04_CUST;
            
            private global::System.Data.DataColumn columnCM04_SITE;
            
            private global::System.Data.DataColumn columnCM04_NAME;

            private global::System.Data.DataColumn columnCM04_ANUM;
            
            private global::System.Data.DataColumn columnCM04_UNIT;
            
            private global::System.Data.DataColumn columnCM04_SPFX;
            
            private global::System.Data.DataColumn columnCM04_ROAD;
            
            private global::System.Data.DataColumn columnCM04_NESW;
            
            private global::System.Data.DataColumn columnCM04_ADD2;
            
            private global::System.Data.DataColumn columnCM04_ADD3;
            
            private global::System.Data.DataColumn columnCM04_ADD4;
            
            private global::System.Data.DataColumn columnCM04_ADD5;
            
            private global::System.Data.DataColumn columnCM04_CITY;
            
            private global::System.Data.DataColumn columnCM04_STAT;
            
            private global::System.Data.DataColumn columnCM04_PZIP;
            
            private global::System.Data.DataColumn columnCM04_PHON;
            
            private global::System.Data.DataColumn columnCM04_FAX;
            
            private global::System.Data.DataColumn columnCM04_CONT;
            
            private global::System.Data.DataColumn columnCM04_MNAM;
            
            private global::System.Data.DataColumn columnCM04_MAD1;
            
            private global::System.Data.DataColumn columnCM04_MAD2;
            
            private global::System.Data.DataColumn columnCM04_MCIT;
            
            private global::System.Data.DataColumn columnCM04_MSTA;
            
            private global::System.Data.DataColumn columnCM04_MPZI;
            
            private global::System.Data.DataColumn columnCM04_MCAR;
            
            private global::System.Data.DataColumn columnCM04_AGRE;
            
            private global::System.Data.DataColumn columnCM04_CURR;
            
            private global::System.Data.DataColumn columnCM04_INVNOTE;
            
            private global::System.Data.DataColumn columnCM04_FLD1;
            
            private global::System.Data.DataColumn columnCM04_FLD2;
            
            private global::System.Data.DataColumn columnCM04_FLD3;
            
            private global::System.Data.DataColumn columnCM04_FLD4;
            
            private global::System.Data.DataColumn columnCM04_FLD5;
            
            private global::System.Data.DataColumn columnCM04_FLD6;
            
            private global::System.Data.DataColumn columnCM04_FLD7;
            
            private global::System.Data.DataColumn columnCM04_FLD8;
            
            private global::System.Data.DataColumn columnCM04_FLD9;
            
            private global::System.Data.DataColumn columnCM04_FLD10;
            
            private global::System.Data.DataColumn columnCM04_MAD3;
            
            private global::System.Data.DataColumn columnCM04_MAD4;
            
            private global::System.Data.DataColumn columnCM04_INVNOTEEXPIRES;
            
            private global::System.Data.DataColumn columnCM04_PONUM;
            
            /// <summary>
            /// First CM03-prefixed column. Like columnDM01_ID, it gets null (slot 52) in
            /// AddvDM01_INVTOTALSRow, so the method has no CM03_CUST parameter and the column keeps
            /// its default value.
            /// </summary>
            private global::System.Data.DataColumn columnCM03_CUST;
            
            private global::System.Data.DataColumn columnCM03_NAME;
            
            private global::System.Data.DataColumn columnCM03_ADD1;
            
            private global::System.Data.DataColumn columnCM03_ADD2;
            
            private global::System.Data.DataColumn columnCM03_ADD3;
            
            private global::System.Data.DataColumn columnCM03_CITY;
            
            private global::System.Data.DataColumn columnCM03_STAT;
            
            private global::System.Data.DataColumn columnCM03_PZIP;
            
            private global::System.Data.DataColumn columnCM03_PHON;
            
            private global::System.Data.DataColumn columnCM03_FAX;
            
            private global::System.Data.DataColumn columnCM03_CONT;
            
            private global::System.Data.DataColumn columnCM03_SREP;
            
            private global::System.Data.DataColumn columnCM03_AGRE;
            
            private global::System.Data.DataColumn columnCM03_CURR;
            
            private global::System.Data.DataColumn columnCM03_INVNOTE;
            
            private global::System.Data.DataColumn columnCM03_FLD1;
            
            private global::System.Data.DataColumn columnCM03_FLD2;
            
            private global::System.Data.DataColumn columnCM03_FLD3;
            
            private global::System.Data.DataColumn columnCM03_FLD4;
            
            private global::System.Data.DataColumn columnCM03_FLD5;
            
            private global::System.Data.DataColumn columnCM03_FLD6;
            
            private global::System.Data.DataColumn columnCM03_FLD7;
            
            private global::System.Data.DataColumn columnCM03_FLD8;

            /// <summary>
            /// The CM03 columns are not in suffix order here. FLD10 comes before OLDCUST, ADD4 and
            /// FLD9, and the add array and InitVars follow the same order, so any new column must
            /// be placed by position, not by its number.
            /// </summary>
            private global::System.Data.DataColumn columnCM03_FLD10;
            
            private global::System.Data.DataColumn columnCM03_OLDCUST;

            private global::System.Data.DataColumn columnCM03_ADD4;
            
            private global::System.Data.DataColumn columnCM03_FLD9;
            
            private global::System.Data.DataColumn columnCM03_INVNOTEEXPIRES;
            
            private global::System.Data.DataColumn columnCM03_PONUM;
            
            private global::System.Data.DataColumn columnCM03_BILLTO;
            
            /// <summary>
            /// The SITE-prefixed columns, together with LF10H_DESC, fill slots 82 to 90 of the add
            /// array, and all of them take strings.
            /// </summary>
            private global::System.Data.DataColumn columnSITENAME;
            
            private global::System.Data.DataColumn columnLF10H_DESC;
            
            private global::System.Data.DataColumn columnSITEADD2;
            
            private global::System.Data.DataColumn columnSITEADD3;
            
            private global::System.Data.DataColumn columnSITEADD4;
            
            private global::System.Data.DataColumn columnSITEADD5;
            
            private global::System.Data.DataColumn columnSITECITY;
            
            private global::System.Data.DataColumn columnSITESTATE;
            
            private global::System.Data.DataColumn columnSITEZIP;
            
            private global::System.Data.DataColumn columnCM03_CUSTTYPE;

            private global::System.Data.DataColumn columnCM03_ALPH;
            
            /// <summary>
            /// The last three columns take an int, a decimal and a string, in slots 93, 94 and 95,
            /// so a full row has 96 values.
            /// </summary>
            private global::System.Data.DataColumn columnDM01_SSIT;
            
            private global::System.Data.DataColumn columnDM01_AMOUNT;

            private global::System.Data.DataColumn columnLM01_NAME;
            
            /// <summary>
            /// Creates a row, fills it by position and adds it to the table, then returns it so the
            /// caller can read any generated values. There are 94 parameters because the two
            /// key-like columns get null. Date and number parameters are value types, so this
            /// method cannot store DBNull in them. A null string parameter leaves that column at
            /// its default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public vDM01_INVTOTALSRow AddvDM01_INVTOTALSRow(int DM01_CUST, int DM01_SITE, string DM01_INVC, System.DateTime DM01_DATE, decimal INVTOTAL, decimal bal0030, decimal bal3160, decimal bal6190, decimal bal90, int CM04_CUST, int CM04_SITE, string CM04_NAME, int CM04_ANUM, string CM04_UNIT, string CM04_SPFX, string CM04_ROAD, string CM04_NESW, string CM04_ADD2, string CM04_ADD3, string CM04_ADD4, string CM04_ADD5, string CM04_CITY, string CM04_STAT, string CM04_PZIP, string CM04_PHON, string CM04_FAX, string CM04_CONT, string CM04_MNAM, string CM04_MAD1, string CM04_MAD2, string CM04_MCIT, string CM04_MSTA, string CM04_MPZI, string CM04_MCAR, string CM04_AGRE, int CM04_CURR, string CM04_INVNOTE, string CM04_FLD1, string CM04_FLD2, string CM04_FLD3, string CM04_FLD4, string CM04_FLD5, string CM04_FLD6, string CM04_FLD7, string CM04_FLD8, string CM04_FLD9, string CM04_FLD10, string CM04_MAD3, string CM04_MAD4, System.DateTime CM04_INVNOTEEXPIRES, string CM04_PONUM, string CM03_NAME, string CM03_ADD1, string CM03_ADD2, string CM03_ADD3, string CM03_CITY, string CM03_STAT, string CM03_PZIP, string CM03_PHON, string CM03_FAX, string CM03_CONT, int CM03_SREP, string CM03_AGRE, int CM03_CURR, string CM03_INVNOTE, string CM03_FLD1, string CM03_FLD2, string CM03_FLD3, string CM03_FLD4, string CM03_FLD5, string CM03_FLD6, string CM03_FLD7, string CM03_FLD8, string CM03_FLD10, string CM03_OLDCUST, string CM03_ADD4, string CM03_FLD9, System.DateTime CM03_INVNOTEEXPIRES, string CM03_PONUM, int CM03_BILLTO, string SITENAME, string LF10H_DESC, string SITEADD2, string SITEADD3, string SITEADD4, string SITEADD5, string SITECITY, string SITESTATE, string SITEZIP, string CM03_CUSTTYPE, string CM03_ALPH, int DM01_SSIT, decimal DM01_AMOUNT, string LM01_NAME) {
                // NewRow gives a row that is not yet in the table but has this table's schema. The
                // cast works only because this table creates vDM01_INVTOTALSRow instances for its
                // rows.
                vDM01_INVTOTALSRow rowvDM01_INVTOTALSRow = ((vDM01_INVTOTALSRow)(this.NewRow()));
                // Each array position maps to the column with the same ordinal. For example, index
                // 0 is DM01_ID, index 5 is INVTOTAL and index 52 is CM03_CUST. If an entry is
                // dropped or two are swapped, every later value moves to the wrong column, which
                // either fails type conversion or quietly stores data under the wrong name.
                object[] columnValuesArray = new object[] {
                        null,
                        DM01_CUST,
                        DM01_SITE,
                        DM01_INVC,
                        DM01_DATE,
                        INVTOTAL,
                        bal0030,
                        bal3160,
                        bal6190,
                        bal90,
                        CM04_CUST,
                        CM04_SITE,
                        CM04_NAME,
                        CM04_ANUM,
                        CM04_UNIT,
                        CM04_SPFX,
                        CM04_ROAD,
                        CM04_NESW,
                        CM04_ADD2,
                        CM04_ADD3,
                        CM04_ADD4,
                        CM04_ADD5,
                        CM04_CITY,
                        CM04_STAT,
                        CM04_PZIP,
                        CM04_PHON,
                        CM04_FAX,
                        CM04_CONT,
                        CM04_MNAM,
                        CM04_MAD1,
                        CM04_MAD2,
                        CM04_MCIT,
                        CM04_MSTA,
                        CM04_MPZI,
                        CM04_MCAR,
                        CM04_AGRE,
                        CM04_CURR,
                        CM04_INVNOTE,
                        CM04_FLD1,
                        CM04_FLD2,
                        CM04_FLD3,
                        CM04_FLD4,
                        CM04_FLD5,
                        CM04_FLD6,
                        CM04_FLD7,
                        CM04_FLD8,
                        CM04_FLD9,
                        CM04_FLD10,
                        CM04_MAD3,
                        CM04_MAD4,
                        CM04_INVNOTEEXPIRES,
                        CM04_PONUM,
                        null,
                        CM03_NAME,
                        CM03_ADD1,
                        CM03_ADD2,
                        CM03_ADD3,
                        CM03_CITY,
                        CM03_STAT,
                        CM03_PZIP,
                        CM03_PHON,
                        CM03_FAX,
                        CM03_CONT,
                        CM03_SREP,
                        CM03_AGRE,
                        CM03_CURR,
                        CM03_INVNOTE,
                        CM03_FLD1,
                        CM03_FLD2,
                        CM03_FLD3,
                        CM03_FLD4,
                        CM03_FLD5,
                        CM03_FLD6,
                        CM03_FLD7,
                        CM03_FLD8,
                        CM03_FLD10,
                        CM03_OLDCUST,
                        CM03_ADD4,
                        CM03_FLD9,
                        CM03_INVNOTEEXPIRES,
                        CM03_PONUM,
                        CM03_BILLTO,
                        SITENAME,
                        LF10H_DESC,
                        SITEADD2,
                        SITEADD3,
                        SITEADD4,
                        SITEADD5,
                        SITECITY,
                        SITESTATE,
                        SITEZIP,
                        CM03_CUSTTYPE,
                        CM03_ALPH,
                        DM01_SSIT,
                        DM01_AMOUNT,
                        LM01_NAME};
                // Setting ItemArray converts each value to its column's type and throws if it
                // cannot. Setting it before Rows.Add means the row joins the table already
                // complete, so constraints are checked against the final values.
                rowvDM01_INVTOTALSRow.ItemArray = columnValuesArray;
                // If the row breaks a constraint, such as a duplicate primary key value, Rows.Add
                // throws, the row is not added, and the method ends without returning it.
                this.Rows.Add(rowvDM01_INVTOTALSRow);
                return rowvDM01_INVTOTALSRow;
            }

            /// <summary>
            /// Looks a row up by its primary key value. The single-element key array means the
            /// table's primary key must be exactly one column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public vDM01_INVTOTALSRow FindByDM01_ID(int DM01_ID) {
                // Rows.Find returns null when no row has this key and throws if the table has no
                // primary key. The cast is on an object reference, so a null result passes through
                // to the caller as null.
                return ((vDM01_INVTOTALSRow)(this.Rows.Find(new object[] {
                            DM01_ID})));
            }
            
            /// <summary>
            /// Copies the table's structure as this type and then fills in the cached column fields
            /// on the copy. Without that step, the copy's fields would stay null even though its
            /// Columns collection is filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                // base.Clone creates the new instance through CreateInstance and then copies the
                // column schema into it. That is why the cast to vDM01_INVTOTALSDataTable
                // succeeds.
                vDM01_INVTOTALSDataTable cln = ((vDM01_INVTOTALSDataTable)(base.Clone()));
                // The column objects on the copy are new objects. The copy must fill its own
                // fields from its own Columns collection, or it would point at nothing or at the
                // source table's columns.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Overridden so the base DataTable copy logic creates this type instead of a plain
            /// DataTable. If it returned a base DataTable, the cast in Clone would throw
            /// InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new vDM01_INVTOTALSDataTable();
            }
            
            /// <summary>
            /// Fills every cached column field by looking the column up by name in this table's
            /// collection. It must run after the columns have been added. A name that is missing
            /// returns null, which leaves that field null and causes errors later when the field is
            /// used.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                // This name must match the column's name exactly as it exists in the table.
                // Renaming a column without changing this string leaves columnDM01_ID null, and
                // the other fields in this method work the same way.
                this.columnDM01_ID = base.Columns["DM01_ID"];
                this.columnDM01_CUST = base.Columns["DM01_CUST"];
                this.columnDM01_SITE = base.Columns["DM01_SITE"];
                this.columnDM01_INVC = base.Columns["DM01_INVC"];
                this.columnDM01_DATE = base.Columns["DM01_DATE"];
                this.columnINVTOTAL = base.Columns["INVTOTAL"];
                this.columnbal0030 = base.Columns["bal0030"];
                this.columnbal3160 = base.Columns["bal3160"];
                this.columnbal6190 = base.Columns["bal6190"];
                this.columnbal90 = base.Columns["bal90"];
                this.columnCM04_CUST = base.Columns["CM04_CUST"];
                this.columnCM04_SITE = base.Columns["CM04_SITE"];
                this.columnCM04_NAME = base.Columns["CM04_NAME"];
                this.columnCM04_ANUM = base.Columns["CM04_ANUM"];
                this.columnCM04_UNIT = base.Columns["CM04_UNIT"];
                this.columnCM04_SPFX = base.Columns["CM04_SPFX"];
                this.columnCM04_ROAD = base.Columns["CM04_ROAD"];
                this.columnCM04_NESW = base.Columns["CM04_NESW"];
                this.columnCM04_ADD2 = base.Columns["CM04_ADD2"];
                this.columnCM04_ADD3 = base.Columns["CM04_ADD3"];
                this.columnCM04_ADD4 = base.Columns["CM04_ADD4"];
                this.columnCM04_ADD5 = base.Columns["CM04_ADD5"];
                this.columnCM04_CITY = base.Columns["CM04_CITY"];
                this.columnCM04_STAT = base.Columns["CM04_STAT"];
                this.columnCM04_PZIP = base.Columns["CM04_PZIP"];
                this.columnCM04_PHON = base.Columns["CM04_PHON"];
                this.columnCM04_FAX = base.Columns["CM04_FAX"];
                this.columnCM04_CONT = base.Columns["CM04_CONT"];
                this.columnCM04_MNAM = base.Columns["CM04_MNAM"];
                this.columnCM04_MAD1 = base.Columns["CM04_MAD1"];
                this.columnCM04_MAD2 = base.Columns["CM04_MAD2"];
                this.columnCM04_MCIT = base.Columns["CM04_MCIT"];
                this.columnCM04_MSTA = base.Columns["CM04_MSTA"];
                this.columnCM04_MPZI = base.Columns["CM04_MPZI"];
                this.columnCM04_MCAR = base.Columns["CM04_MCAR"];
                this.columnCM04_AGRE = base.Columns["CM04_AGRE"];
                this.columnCM04_CURR = base.Columns["CM04_CURR"];
                this.columnCM04_INVNOTE = base.Columns["CM04_INVNOTE"];
                this.columnCM04_FLD1 = base.Columns["CM04_FLD1"];
                this.columnCM04_FLD2 = base.Columns["CM04_FLD2"];
                this.columnCM04_FLD3 = base.Columns["CM04_FLD3"];
                this.columnCM04_FLD4 = base.Columns["CM04_FLD4"];
                this.columnCM04_FLD5 = base.Columns["CM04_FLD5"];
                this.columnCM04_FLD6 = base.Columns["CM04_FLD6"];
                this.columnCM04_FLD7 = base.Columns["CM04_FLD7"];
                this.columnCM04_FLD8 = base.Columns["CM04_FLD8"];
                this.columnCM04_FLD9 = base.Columns["CM04_FLD9"];
                this.columnCM04_FLD10 = base.Columns["CM04_FLD10"];
                this.columnCM04_MAD3 = base.Columns["CM04_MAD3"];
                this.columnCM04_MAD4 = base.Columns["CM04_MAD4"];
                this.columnCM04_INVNOTEEXPIRES = base.Columns["CM04_INVNOTEEXPIRES"];
                this.columnCM04_PONUM = base.Columns["CM04_PONUM"];
                this.columnCM03_CUST = base.Columns["CM03_CUST"];
                this.columnCM03_NAME = base.Columns["CM03_NAME"];
                this.columnCM03_ADD1 = base.Columns["CM03_ADD1"];
                this.columnCM03_ADD2 = base.Columns["CM03_ADD2"];
                this.columnCM03_ADD3 = base.Columns["CM03_ADD3"];
                this.columnCM03_CITY = base.Columns["CM03_CITY"];
                this.columnCM03_STAT = base.Columns["CM03_STAT"];
                this.columnCM03_PZIP = base.Columns["CM03_PZIP"];
                this.columnCM03_PHON = base.Columns["CM03_PHON"];
                this.columnCM03_FAX = base.Columns["CM03_FAX"];
                this.columnCM03_CONT = base.Columns["CM03_CONT"];
                this.columnCM03_SREP = base.Columns["CM03_SREP"];
                this.columnCM03_AGRE = base.Columns["CM03_AGRE"];
                this.columnCM03_CURR = base.Columns["CM03_CURR"];
                this.columnCM03_INVNOTE = base.Columns["CM03_INVNOTE"];
                this.columnCM03_FLD1 = base.Columns["CM03_FLD1"];
                this.columnCM03_FLD2 = base.Columns["CM03_FLD2"];
                this.columnCM03_FLD3 = base.Columns["CM03_FLD3"];
                this.columnCM03_FLD4 = base.Columns["CM03_FLD4"];
                this.columnCM03_FLD5 = base.Columns["CM03_FLD5"];
                this.columnCM03_FLD6 = base.Columns["CM03_FLD6"];
                this.columnCM03_FLD7 = base.Columns["CM03_FLD7"];
                this.columnCM03_FLD8 = base.Columns["CM03_FLD8"];
                // The lookups follow the same order as the add array. Because each lookup uses the
                // column's name and not its position, this method would still work if the order
                // changed, unlike AddvDM01_INVTOTALSRow.
                this.columnCM03_FLD10 = base.Columns["CM03_FLD10"];
                this.columnCM03_OLDCUST = base.Columns["CM03_OLDCUST"];
                this.columnCM03_ADD4 = base.Columns["CM03_ADD4"];
                this.columnCM03_FLD9 = base.Columns["CM03_FLD9"];
                this.columnCM03_INVNOTEEXPIRES = base.Columns["CM03_INVNOTEEXPIRES"];
                this.columnCM03_PONUM = base.Columns["CM03_PONUM"];
                this.columnCM03_BILLTO = base.Columns["CM03_BILLTO"];
                this.columnSITENAME = base.Columns["SITENAME"];
                this.columnLF10H_DESC = base.Columns["LF10H_DESC"];
                this.columnSITEADD2 = base.Columns["SITEADD2"];
                this.columnSITEADD3 = base.Columns["SITEADD3"];
                this.columnSITEADD4 = base.Columns["SITEADD4"];
                this.columnSITEADD5 = base.Columns["SITEADD5"];
                this.columnSITECITY = base.Columns["SITECITY"];
                this.columnSITESTATE = base.Columns["SITESTATE"];
                this.columnSITEZIP = base.Columns["SITEZIP"];
                this.columnCM03_CUSTTYPE = base.Columns["CM03_CUSTTYPE"];
                this.columnCM03_ALPH = base.Columns["CM03_ALPH"];
                this.columnDM01_SSIT = base.Columns["DM01_SSIT"];
                this.columnDM01_AMOUNT = base.Columns["DM01_AMOUNT"];
                // Last lookup. With all 96 fields filled, each cached field points at the matching
                // DataColumn object in this table's Columns collection.
                this.columnLM01_NAME = base.Columns["LM01_NAME"];
            }
        }
    }
}

#pragma warning restore 1591
