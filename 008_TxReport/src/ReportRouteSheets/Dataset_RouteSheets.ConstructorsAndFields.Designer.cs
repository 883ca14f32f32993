// Rest of the typed DataSet Dataset_RouteSheets: the members its generated fragments use but do not declare.
namespace TxReport.ReportRouteSheets {
    public partial class Dataset_RouteSheets {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Dataset_RouteSheets() {
            this.DataSetName = "Dataset_RouteSheets";
            base.Tables.Add(new RouteSheetDataTable());
        }

        public partial class RouteSheetDataTable {
            private global::System.Data.DataColumn columnRM03_DATE;
            private global::System.Data.DataColumn columnRM03_ROUT;
            private global::System.Data.DataColumn columnRM03_SEQU;
            private global::System.Data.DataColumn columnRM03_CUST;
            private global::System.Data.DataColumn columnRM03_SITE;
            private global::System.Data.DataColumn columnRM03_SERV;
            private global::System.Data.DataColumn columnRM03_QTY;
            private global::System.Data.DataColumn columnRM03_ACTV;
            private global::System.Data.DataColumn columnRM03_REFN;
            private global::System.Data.DataColumn columnRM03_TIME;
            private global::System.Data.DataColumn columnRM03_CALLID;
            private global::System.Data.DataColumn columnRM03_WONU;
            private global::System.Data.DataColumn columnRM03_DATA;
            private global::System.Data.DataColumn columnRM03_TDIS;
            private global::System.Data.DataColumn columnRM03_UDIS;
            private global::System.Data.DataColumn columnRM03_TFIN;
            private global::System.Data.DataColumn columnRM03_UFIN;
            private global::System.Data.DataColumn columnRM03_TTKN;
            private global::System.Data.DataColumn columnRM03_UTKN;
            private global::System.Data.DataColumn columnRM01_NUMB;
            private global::System.Data.DataColumn columnRM01_DESC;
            private global::System.Data.DataColumn columnRM01_TYPE;
            private global::System.Data.DataColumn columnRM01_TRUK;
            private global::System.Data.DataColumn columnRM01_DRIV;
            private global::System.Data.DataColumn columnRM01_HELP;
            private global::System.Data.DataColumn columnCM03_NAME;
            private global::System.Data.DataColumn columnCM03_AGRE;
            private global::System.Data.DataColumn columnCM03_ADTE;
            private global::System.Data.DataColumn columnCM03_XDTE;
            private global::System.Data.DataColumn columnCM03_CUSTTYPE;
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
            private global::System.Data.DataColumn columnCM04_BUCD;
            private global::System.Data.DataColumn columnCM04_NOT1;
            private global::System.Data.DataColumn columnCM04_PRT1;
            private global::System.Data.DataColumn columnCM04_NOT2;
            private global::System.Data.DataColumn columnCM04_PRT2;
            private global::System.Data.DataColumn columnCM04_MAP;
            private global::System.Data.DataColumn columnCM04_MCOL;
            private global::System.Data.DataColumn columnCM04_MROW;
            private global::System.Data.DataColumn columnCM04_MNAM;
            private global::System.Data.DataColumn columnCM04_MAD1;
            private global::System.Data.DataColumn columnCM04_MAD2;
            private global::System.Data.DataColumn columnCM04_MCIT;
            private global::System.Data.DataColumn columnCM04_MSTA;
            private global::System.Data.DataColumn columnCM04_MPZI;
            private global::System.Data.DataColumn columnCM04_MCAR;
            private global::System.Data.DataColumn columnCM03_BILLTO;
            private global::System.Data.DataColumn columnCM04_TXJU;
            private global::System.Data.DataColumn columnCM04_TXE1;
            private global::System.Data.DataColumn columnCM04_TXE2;
            private global::System.Data.DataColumn columnCM04_EDTE;
            private global::System.Data.DataColumn columnCM04_CRED;
            private global::System.Data.DataColumn columnCM04_WARN;
            private global::System.Data.DataColumn columnCM04_AGRE;
            private global::System.Data.DataColumn columnCM04_LONG;
            private global::System.Data.DataColumn columnCM04_LATT;
            private global::System.Data.DataColumn columnCM04_SUSREA;
            private global::System.Data.DataColumn columnCM04_SUSDATE;
            private global::System.Data.DataColumn columnCM04_CCARDTYPE;
            private global::System.Data.DataColumn columnCM04_CCARDNUM;
            private global::System.Data.DataColumn columnCM04_CCARDEXP;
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
            private global::System.Data.DataColumn columnCM04_PCLASS;
            private global::System.Data.DataColumn columnCM04_MAD3;
            private global::System.Data.DataColumn columnCM04_MAD4;
            private global::System.Data.DataColumn columnCM04_PONUM;
            private global::System.Data.DataColumn columnCM04_ADTE;
            private global::System.Data.DataColumn columnCM04_XDTE;
            private global::System.Data.DataColumn columnCM04_CONTRACTSIGNED;
            private global::System.Data.DataColumn columnCM04_INVNOTEEXPIRES;
            private global::System.Data.DataColumn columnCM05_CUST;
            private global::System.Data.DataColumn columnCM05_SITE;
            private global::System.Data.DataColumn columnCM05_SERV;
            private global::System.Data.DataColumn columnCM05_TYPE;
            private global::System.Data.DataColumn columnCM05_SIZE;
            private global::System.Data.DataColumn columnCM05_COMP;
            private global::System.Data.DataColumn columnCM05_QTY;
            private global::System.Data.DataColumn columnCM05_SDTE;
            private global::System.Data.DataColumn columnCM05_WEEK;
            private global::System.Data.DataColumn columnCM05_NOT1;
            private global::System.Data.DataColumn columnCM05_PRT1;
            private global::System.Data.DataColumn columnCM05_NOT2;
            private global::System.Data.DataColumn columnCM05_PRT2;
            private global::System.Data.DataColumn columnCM05_EDTE;
            private global::System.Data.DataColumn columnCM05_ECOD;
            private global::System.Data.DataColumn columnCM05_MAXL;
            private global::System.Data.DataColumn columnCM05_CYCL;
            private global::System.Data.DataColumn columnCM05_W_O;
            private global::System.Data.DataColumn columnCM05_BDTE;
            private global::System.Data.DataColumn columnCM05_AVGT;
            private global::System.Data.DataColumn columnCM05_COWN;
            private global::System.Data.DataColumn columnCM05_FLD1;
            private global::System.Data.DataColumn columnCM05_FLD2;
            private global::System.Data.DataColumn columnCM05_FLD3;
            private global::System.Data.DataColumn columnCM05_FLD4;
            private global::System.Data.DataColumn columnCM05_FLD5;
            private global::System.Data.DataColumn columnCM05_FLD6;
            private global::System.Data.DataColumn columnCM05_FLD7;
            private global::System.Data.DataColumn columnCM05_FLD8;
            private global::System.Data.DataColumn columnCM05_FLD9;
            private global::System.Data.DataColumn columnCM05_FLD10;
            private global::System.Data.DataColumn columnCM05_UOM;
            private global::System.Data.DataColumn columnCM05_PONUM;
            private global::System.Data.DataColumn columnCM05_DRIVERNOTE;
            private global::System.Data.DataColumn columnCM05_DRIVERNOTESTART;
            private global::System.Data.DataColumn columnCM05_DRIVERNOTEEXPIRES;
            private global::System.Data.DataColumn columnCM05_AGRE;
            private global::System.Data.DataColumn columnCM05_ADTE;
            private global::System.Data.DataColumn columnCM05_XDTE;
            private global::System.Data.DataColumn columnCM05_CONTRACTSIGNED;
            private global::System.Data.DataColumn columnCM05_BILLTODT;
            private global::System.Data.DataColumn columnCD14_DESC;
            private global::System.Data.DataColumn columnTR01_DESC;
            private global::System.Data.DataColumn columnDRIVERNAME;
            private global::System.Data.DataColumn columnCM12_DESC;
            private global::System.Data.DataColumn columnWEEKDESC;
            private global::System.Data.DataColumn columnRM06_DESC;
            private global::System.Data.DataColumn columnCD03_DESC;
            private global::System.Data.DataColumn columnRM08_NAME;
            private global::System.Data.DataColumn columnCD01_DESC;
            private global::System.Data.DataColumn columnCI02_UNIT;
            private global::System.Data.DataColumn columnHELPERNAME;
            private global::System.Data.DataColumn columnCD05_DESC;
            private global::System.Data.DataColumn columnCHANGE_DESC;
            private global::System.Data.DataColumn columnRM01_NOTE;
            private global::System.Data.DataColumn columnNEWSTART;
            private global::System.Data.DataColumn columnDAYSOFWEEK;
            private global::System.Data.DataColumn columncm04_numandunit;
            private global::System.Data.DataColumn columnGROUP_ID;
            private global::System.Data.DataColumn columnRM18_DATE;
            private global::System.Data.DataColumn columnCM04_STIM;
            private global::System.Data.DataColumn columnCM04_ETIM;
            private global::System.Data.DataColumn columncontactname;
            private global::System.Data.DataColumn columnOLDROUTE;
            private global::System.Data.DataColumn columnCM05_REINSDATE;
            private global::System.Data.DataColumn columnCM05_FAC;
            private global::System.Data.DataColumn columnCM05_MATL;
            private global::System.Data.DataColumn columnLM01_NAME;
            private global::System.Data.DataColumn columnLM04_DESC;
            private global::System.Data.DataColumn columnCC01_PHON;
            private global::System.Data.DataColumn columnCC01_MOBILE;
            private global::System.Data.DataColumn columnCM04_LEED;
            private global::System.Data.DataColumn columnCust_SRep;
            private global::System.Data.DataColumn columnSite_SRep;
            private global::System.Data.DataColumn columnCI01_TYPE;
            private global::System.Data.DataColumn columnCI01_SIZE;
            private global::System.Data.DataColumn columnCI01_COMP;
            private global::System.Data.DataColumn columnCI01_MAKE;
            private global::System.Data.DataColumn columnCI01_PDTE;
            private global::System.Data.DataColumn columnCI01_COST;
            private global::System.Data.DataColumn columnCI01_CODE;
            private global::System.Data.DataColumn columnCI01_LIFE;
            private global::System.Data.DataColumn columnCI01_CAST;
            private global::System.Data.DataColumn columnCI01_LIDS;
            private global::System.Data.DataColumn columnCI01_LOCK;
            private global::System.Data.DataColumn columnCI01_COLR;
            private global::System.Data.DataColumn columnCI01_UOM;
            private global::System.Data.DataColumn columnCI01_YARD;
            private global::System.Data.DataColumn columnCI01_STYLE;
            private global::System.Data.DataColumn columnCI01_RFID;
            private global::System.Data.DataColumn columnCI01_HOURRO;
            private global::System.Data.DataColumn columnCI01_RETIDTE;
            private global::System.Data.DataColumn columnCI01_MI;
            private global::System.Data.DataColumn columnCI01_FLD1;
            private global::System.Data.DataColumn columnCI01_FLD2;
            private global::System.Data.DataColumn columnCI01_FLD3;
            private global::System.Data.DataColumn columnCI01_FLD4;
            private global::System.Data.DataColumn columnCI01_FLD5;
            private global::System.Data.DataColumn columnCI01_FLD6;
            private global::System.Data.DataColumn columnCI01_FLD7;
            private global::System.Data.DataColumn columnCI01_FLD8;
            private global::System.Data.DataColumn columnCI01_FLD9;
            private global::System.Data.DataColumn columnCI01_FLD10;
            private global::System.Data.DataColumn columnCM03_SUSREA;
            private global::System.Data.DataColumn columnCD50_DESC;
            private global::System.Data.DataColumn columnCM05_CTG;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public RouteSheetDataTable() {
                this.TableName = "RouteSheet";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RouteSheetRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(RouteSheetRow);
            }
        }

        public partial class RouteSheetRow : global::System.Data.DataRow {
            internal RouteSheetRow(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }

        public delegate void RouteSheetRowChangeEventHandler(object sender, RouteSheetRowChangeEvent e);

        public class RouteSheetRowChangeEvent : global::System.EventArgs {
            public RouteSheetRowChangeEvent(RouteSheetRow row, global::System.Data.DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }
            public RouteSheetRow Row { get; private set; }
            public global::System.Data.DataRowAction Action { get; private set; }
        }
    }
}
