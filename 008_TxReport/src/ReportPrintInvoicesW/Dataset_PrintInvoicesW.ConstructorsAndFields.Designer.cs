// Rest of the typed DataSet Dataset_PrintInvoicesW: the members its generated fragments use but do not declare.
namespace TxReport.ReportPrintInvoicesW {
    public partial class Dataset_PrintInvoicesW {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Dataset_PrintInvoicesW() {
            this.DataSetName = "Dataset_PrintInvoicesW";
            base.Tables.Add(new SY03DataTable());
            base.Tables.Add(new dm05DataTable());
        }

        public partial class SY03DataTable {

            private void InitClass() {
                this.columnSY03_REMADD1 = new global::System.Data.DataColumn("SY03_REMADD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMADD1);
                this.columnSY03_REMADD2 = new global::System.Data.DataColumn("SY03_REMADD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMADD2);
                this.columnSY03_REMCITY = new global::System.Data.DataColumn("SY03_REMCITY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMCITY);
                this.columnSY03_REMSTAT = new global::System.Data.DataColumn("SY03_REMSTAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMSTAT);
                this.columnSY03_REMPZIP = new global::System.Data.DataColumn("SY03_REMPZIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMPZIP);
                this.columnSY03_REMPHON = new global::System.Data.DataColumn("SY03_REMPHON", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMPHON);
                this.columnSY03_REMFAX = new global::System.Data.DataColumn("SY03_REMFAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMFAX);
                this.columnSY03_REMEMAIL = new global::System.Data.DataColumn("SY03_REMEMAIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REMEMAIL);
                this.columnSY03_CODE = new global::System.Data.DataColumn("SY03_CODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_CODE);
                this.columnSY03_REFN = new global::System.Data.DataColumn("SY03_REFN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSY03_REFN);
            }

            internal void InitVars() {
                this.columnSY03_REMADD1 = base.Columns["SY03_REMADD1"];
                this.columnSY03_REMADD2 = base.Columns["SY03_REMADD2"];
                this.columnSY03_REMCITY = base.Columns["SY03_REMCITY"];
                this.columnSY03_REMSTAT = base.Columns["SY03_REMSTAT"];
                this.columnSY03_REMPZIP = base.Columns["SY03_REMPZIP"];
                this.columnSY03_REMPHON = base.Columns["SY03_REMPHON"];
                this.columnSY03_REMFAX = base.Columns["SY03_REMFAX"];
                this.columnSY03_REMEMAIL = base.Columns["SY03_REMEMAIL"];
                this.columnSY03_CODE = base.Columns["SY03_CODE"];
                this.columnSY03_REFN = base.Columns["SY03_REFN"];
            }
        }

        public partial class SY03Row : global::System.Data.DataRow {
            internal SY03Row(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public delegate void SY03RowChangeEventHandler(object sender, SY03RowChangeEvent e);

        public class SY03RowChangeEvent : global::System.EventArgs {
            public SY03RowChangeEvent(SY03Row row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public SY03Row Row { get; private set; }
            public global::System.Data.DataRowAction Action { get; private set; }
        }

        public partial class dm05DataTable {
            private global::System.Data.DataColumn columnDM05_RECTYPE;
            private global::System.Data.DataColumn columnDM05_SORT;
            private global::System.Data.DataColumn columnDM05_LINK;
            private global::System.Data.DataColumn columnDM05_TDTE;
            private global::System.Data.DataColumn columnDM05_AMNT;
            private global::System.Data.DataColumn columnDM05_QTY;
            private global::System.Data.DataColumn columnDM05_DESC;
            private global::System.Data.DataColumn columnDM05_CODE;
            private global::System.Data.DataColumn columnDM05_TYPE;
            private global::System.Data.DataColumn columnDM05_DSTE;
            private global::System.Data.DataColumn columnDM05_TICKET;
            private global::System.Data.DataColumn columnDM05_UOM;
            private global::System.Data.DataColumn columnDM05_REFN;
            private global::System.Data.DataColumn columnDM05_CODEDESC;
            private global::System.Data.DataColumn columnDM05_UPRICE;
            private global::System.Data.DataColumn columnCM03_CUST;
            private global::System.Data.DataColumn columnCM03_NAME;
            private global::System.Data.DataColumn columnCM03_CUSTTYPE;
            private global::System.Data.DataColumn columnCM03_ADD1;
            private global::System.Data.DataColumn columnCM03_ADD2;
            private global::System.Data.DataColumn columnCM03_ADD3;
            private global::System.Data.DataColumn columnCM03_CITY;
            private global::System.Data.DataColumn columnCM03_STAT;
            private global::System.Data.DataColumn columnCM03_PZIP;
            private global::System.Data.DataColumn columnCM03_PHON;
            private global::System.Data.DataColumn columnCM03_FAX;
            private global::System.Data.DataColumn columnCM03_CONT;
            private global::System.Data.DataColumn columnCM03_AGRE;
            private global::System.Data.DataColumn columnCM03_INVNOTE;
            private global::System.Data.DataColumn columnCM03_ADD4;
            private global::System.Data.DataColumn columnCM03_INVNOTEEXPIRES;
            private global::System.Data.DataColumn columnCM03_ALPH;
            private global::System.Data.DataColumn columnCM03_PONUM;
            private global::System.Data.DataColumn columnLM04_AUX2;
            private global::System.Data.DataColumn columnMT00_DESC;
            private global::System.Data.DataColumn columnCM20_DESC;
            private global::System.Data.DataColumn columnLM02_UCHG;
            private global::System.Data.DataColumn columnLM02_BLAD;
            private global::System.Data.DataColumn columnLM02_PORD;
            private global::System.Data.DataColumn columnLM02_CARR;
            private global::System.Data.DataColumn columnLM02_NOT1;
            private global::System.Data.DataColumn columnLM02_NOT2;
            private global::System.Data.DataColumn columnLM02_FQTY;
            private global::System.Data.DataColumn columnLM02_FUOM;
            private global::System.Data.DataColumn columnDM01_ID;
            private global::System.Data.DataColumn columnDM01_CUST;
            private global::System.Data.DataColumn columnDM01_SITE;
            private global::System.Data.DataColumn columnDM01_INVC;
            private global::System.Data.DataColumn columnDM01_TYPE;
            private global::System.Data.DataColumn columnDM01_DATE;
            private global::System.Data.DataColumn columnDM01_AMNT;
            private global::System.Data.DataColumn columnDM01_TRANTYPE;
            private global::System.Data.DataColumn columnBALANCE;
            private global::System.Data.DataColumn columnPAYMENT;
            private global::System.Data.DataColumn columnADJUSTMENT;
            private global::System.Data.DataColumn columnBAL0030;
            private global::System.Data.DataColumn columnBAL3160;
            private global::System.Data.DataColumn columnBAL6190;
            private global::System.Data.DataColumn columnBAL9100;
            private global::System.Data.DataColumn columnMESSAGE1;
            private global::System.Data.DataColumn columnMESSAGE2;
            private global::System.Data.DataColumn columnCD02_DESC;
            private global::System.Data.DataColumn columnDM05_RTYPE;
            private global::System.Data.DataColumn columnDM05_ADJR;
            private global::System.Data.DataColumn columnCM03_CCARDTYPE;
            private global::System.Data.DataColumn columnCM03_BILLTO;
            private global::System.Data.DataColumn columnMT02_DESC0;
            private global::System.Data.DataColumn columnMT02_DESC1;
            private global::System.Data.DataColumn columnMT02_DESC2;
            private global::System.Data.DataColumn columnMT02_DESC3;
            private global::System.Data.DataColumn columnDM05_UPRICEUOM;
            private global::System.Data.DataColumn columnLF10H_NOTE;
            private global::System.Data.DataColumn columnLF10H_PONUMB;
            private global::System.Data.DataColumn columnLF10D_LEED;
            private global::System.Data.DataColumn columnACTIVECCARD;
            private global::System.Data.DataColumn columnINVBAL;
            private global::System.Data.DataColumn columnCM03_INVACTION;
            private global::System.Data.DataColumn columnCD35_DESC;
            private global::System.Data.DataColumn columnemailList;
            private global::System.Data.DataColumn columnCM03_FLD1;
            private global::System.Data.DataColumn columnCM03_FLD2;
            private global::System.Data.DataColumn columnCM03_FLD3;
            private global::System.Data.DataColumn columnCM03_FLD4;
            private global::System.Data.DataColumn columnCM03_FLD5;
            private global::System.Data.DataColumn columnCM03_FLD6;
            private global::System.Data.DataColumn columnCM03_FLD7;
            private global::System.Data.DataColumn columnCM03_FLD8;
            private global::System.Data.DataColumn columnCM03_FLD9;
            private global::System.Data.DataColumn columnCM03_FLD10;
            private global::System.Data.DataColumn columnCP01_PAYTERMS;
            private global::System.Data.DataColumn columnDM01_FCTY;
            private global::System.Data.DataColumn columnORIGINS;
            private global::System.Data.DataColumn columnCR01_NAME;
            private global::System.Data.DataColumn columnTR01LF_DESC;
            public event dm05RowChangeEventHandler dm05RowChanging;
            public event dm05RowChangeEventHandler dm05RowChanged;
            public event dm05RowChangeEventHandler dm05RowDeleting;
            public event dm05RowChangeEventHandler dm05RowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dm05DataTable() {
                this.TableName = "dm05";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }

        public partial class dm05Row : global::System.Data.DataRow {
            internal dm05Row(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public delegate void dm05RowChangeEventHandler(object sender, dm05RowChangeEvent e);

        public class dm05RowChangeEvent : global::System.EventArgs {
            public dm05RowChangeEvent(dm05Row row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public dm05Row Row { get; private set; }
            public global::System.Data.DataRowAction Action { get; private set; }
        }
    }
}
