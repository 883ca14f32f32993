// Rest of the typed DataSet Dataset_WorkOrder: the members its generated fragments use but do not declare.
namespace TxReport.ReportWorkOrder {
    public partial class Dataset_WorkOrder {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Dataset_WorkOrder() {
            this.DataSetName = "Dataset_WorkOrder";
            base.Tables.Add(new WO_RM03DataTable());
        }

        public partial class WO_RM03DataTable {
            private global::System.Data.DataColumn columnWO_RM03_DATE;
            private global::System.Data.DataColumn columnWO_RM03_ROUT;
            private global::System.Data.DataColumn columnWO_RM03_SEQU;
            private global::System.Data.DataColumn columnWO_STIM;
            private global::System.Data.DataColumn columnWO_ETIM;
            private global::System.Data.DataColumn columnWO_RM03_CUST;
            private global::System.Data.DataColumn columnWO_RM03_SITE;
            private global::System.Data.DataColumn columnWO_RM03_SERV;
            private global::System.Data.DataColumn columnWO_RM03_QTY;
            private global::System.Data.DataColumn columnWO_RM03_ACTV;
            private global::System.Data.DataColumn columnWO_RM03_REFN;
            private global::System.Data.DataColumn columnWO_RM03_TIME;
            private global::System.Data.DataColumn columnWO_RM03_WONU;
            private global::System.Data.DataColumn columnWO_RM03_DATA;
            private global::System.Data.DataColumn columnWO_RM03_TDIS;
            private global::System.Data.DataColumn columnWO_RM03_UDIS;
            private global::System.Data.DataColumn columnWO_RM03_TFIN;
            private global::System.Data.DataColumn columnWO_RM03_UFIN;
            private global::System.Data.DataColumn columnWO_RM03_TTKN;
            private global::System.Data.DataColumn columnWO_RM03_UTKN;
            private global::System.Data.DataColumn columnWO_CM03_NAME;
            private global::System.Data.DataColumn columnWO_CM04_NAME;
            private global::System.Data.DataColumn columnWO_CM04_ADD2;
            private global::System.Data.DataColumn columnWO_CM04_ADD3;
            private global::System.Data.DataColumn columnWO_CM04_ADD4;
            private global::System.Data.DataColumn columnWO_CM04_ADD5;
            private global::System.Data.DataColumn columnWO_CM04_CITY;
            private global::System.Data.DataColumn columnWO_CM04_STAT;
            private global::System.Data.DataColumn columnWO_CM04_PZIP;
            private global::System.Data.DataColumn columnWO_CM04_PHON;
            private global::System.Data.DataColumn columnWO_CM04_FAX;
            private global::System.Data.DataColumn columnWO_CM04_CONT;
            private global::System.Data.DataColumn columnWO_CM05_TYPE;
            private global::System.Data.DataColumn columnWO_CM05_SIZE;
            private global::System.Data.DataColumn columnWO_CD05_DESC;
            private global::System.Data.DataColumn columnWO_CM12_DESC;
            private global::System.Data.DataColumn columnCI01_UNIT;
            private global::System.Data.DataColumn columnWO_COMP_ADD1;
            private global::System.Data.DataColumn columnWO_COMP_ADD2;
            private global::System.Data.DataColumn columnWO_COMP_CITY;
            private global::System.Data.DataColumn columnWO_COMP_STAT;
            private global::System.Data.DataColumn columnWO_COMP_PZIP;
            private global::System.Data.DataColumn columnWO_COMP_COUN;
            private global::System.Data.DataColumn columnWO_COMP_PHONE;
            private global::System.Data.DataColumn columnWO_CM03_ADD1;
            private global::System.Data.DataColumn columnWO_CM03_ADD2;
            private global::System.Data.DataColumn columnWO_CM03_ADD3;
            private global::System.Data.DataColumn columnWO_CM03_ADD4;
            private global::System.Data.DataColumn columnWO_CM03_CITY;
            private global::System.Data.DataColumn columnWO_CM03_STAT;
            private global::System.Data.DataColumn columnWO_CM03_PZIP;
            private global::System.Data.DataColumn columnWO_CM03_PONUM;
            private global::System.Data.DataColumn columnWO_CM04_PONUM;
            private global::System.Data.DataColumn columnWO_CM05_PONUM;
            private global::System.Data.DataColumn columnWO_CM03_COD;
            private global::System.Data.DataColumn columnWO_CM04_COD;
            private global::System.Data.DataColumn columnWO_CM05_DRIVERNOTE;
            private global::System.Data.DataColumn columnWO_CM05_DRIVERNOTESTART;
            private global::System.Data.DataColumn columnWO_CM05_DRIVERNOTEEXPIRES;
            private global::System.Data.DataColumn columnWO_CM04_NOT1;
            private global::System.Data.DataColumn columnWO_CM04_NOT2;
            private global::System.Data.DataColumn columnWO_CM05_NOT1;
            private global::System.Data.DataColumn columnWO_CM05_NOT2;
            private global::System.Data.DataColumn columnWO_CM04_PRT1;
            private global::System.Data.DataColumn columnWO_CM04_PRT2;
            private global::System.Data.DataColumn columnWO_CM05_PRT1;
            private global::System.Data.DataColumn columnWO_CM05_PRT2;
            private global::System.Data.DataColumn columnWO_LOG_ID;
            private global::System.Data.DataColumn columnWO_RM03_TIM2;
            private global::System.Data.DataColumn columnWO_CM03_CUSTTYPE;
            private global::System.Data.DataColumn columnWO_ACTYRATE;
            private global::System.Data.DataColumn columnWO_CUSTTYPEDESC;
            private global::System.Data.DataColumn columnWO_DRIVERNAME;
            private global::System.Data.DataColumn columnWO_TAXAMOUNT;
            private global::System.Data.DataColumn columnWO_SURCHARGES;
            private global::System.Data.DataColumn columnWO_CM04_CONTPHON;
            private global::System.Data.DataColumn columnWO_CM04_CONTMOBL;
            private global::System.Data.DataColumn columnWO_CM05_UOM;
            private global::System.Data.DataColumn columnWO_CM05_COMP;
            private global::System.Data.DataColumn columnWO_CM04_ANUM;
            private global::System.Data.DataColumn columnWO_CM04_UNIT;
            private global::System.Data.DataColumn columnWO_CM04_SPFX;
            private global::System.Data.DataColumn columnWO_CM04_ROAD;
            private global::System.Data.DataColumn columnWO_CM04_NESW;
            private global::System.Data.DataColumn columnWO_PFLAG;
            private global::System.Data.DataColumn columnSIGNATURE;
            private global::System.Data.DataColumn columnSIGNAME;
            private global::System.Data.DataColumn columnSIGNTIME;
            private global::System.Data.DataColumn columnWO_CM09_MATL;
            private global::System.Data.DataColumn columnMAP;
            private global::System.Data.DataColumn columnWO_CM05_FAC;
            private global::System.Data.DataColumn columnWO_CM05_MATL;
            private global::System.Data.DataColumn columnWO_CM05_MATLDESC;
            private global::System.Data.DataColumn columnWO_CM05_FACDESC;
            private global::System.Data.DataColumn columnWO_RM01_FAC;
            private global::System.Data.DataColumn columnWO_RM01_MATL;
            private global::System.Data.DataColumn columnWO_RM01_MATLDESC;
            private global::System.Data.DataColumn columnWO_RM01_FACDESC;
            private global::System.Data.DataColumn columnWO_CM04_MAP;
            private global::System.Data.DataColumn columnWO_CM04_MCOL;
            private global::System.Data.DataColumn columnWO_CM04_MROW;
            private global::System.Data.DataColumn columnWO_RM06_DESC;
            private global::System.Data.DataColumn columnWO_RM08_DESC;
            private global::System.Data.DataColumn columnWO_CM04_LEED;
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
            private global::System.Data.DataColumn columnCI01_RFID;
            private global::System.Data.DataColumn columnCI01_HOURRO;
            private global::System.Data.DataColumn columnCI01_RETIDTE;
            private global::System.Data.DataColumn columnCI01_MI;
            private global::System.Data.DataColumn columnWO_COPYID;
            private global::System.Data.DataColumn columnCI02_ASSIGNEDCONTAINERS;
            private global::System.Data.DataColumn columnCI02_UNASSIGNEDCONTAINERS;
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
            private global::System.Data.DataColumn columnWO_TRUK_NUMB;
            private global::System.Data.DataColumn columnWO_TRUK_DESC;
            private global::System.Data.DataColumn columnWO_DISP_FCTY;
            private global::System.Data.DataColumn columnWO_DISP_MATL;
            private global::System.Data.DataColumn columnWO_DISP_QTY;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WO_RM03DataTable() {
                this.TableName = "WO_RM03";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WO_RM03Row(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(WO_RM03Row);
            }
        }

        public partial class WO_RM03Row : global::System.Data.DataRow {
            internal WO_RM03Row(global::System.Data.DataRowBuilder rb) : base(rb) {
            }
        }
    }
}
