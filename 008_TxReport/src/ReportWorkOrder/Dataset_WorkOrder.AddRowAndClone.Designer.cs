namespace TxReport.ReportWorkOrder {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Dataset_WorkOrder : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WO_RM03DataTable : global::System.Data.TypedTableBase<WO_RM03Row> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public Dataset_WorkOrder.WO_RM03Row AddWO_RM03Row(System.DateTime WO_RM03_DATE, int WO_RM03_ROUT, decimal WO_RM03_SEQU, System.DateTime WO_STIM, System.DateTime WO_ETIM, int WO_RM03_CUST, int WO_RM03_SITE, int WO_RM03_SERV, decimal WO_RM03_QTY, string WO_RM03_ACTV, string WO_RM03_REFN, System.DateTime WO_RM03_TIME, int WO_RM03_WONU, string WO_RM03_DATA, System.DateTime WO_RM03_TDIS, string WO_RM03_UDIS, System.DateTime WO_RM03_TFIN, string WO_RM03_UFIN, System.DateTime WO_RM03_TTKN, string WO_RM03_UTKN, string WO_CM03_NAME, string WO_CM04_NAME, string WO_CM04_ADD2, string WO_CM04_ADD3, string WO_CM04_ADD4, string WO_CM04_ADD5, string WO_CM04_CITY, string WO_CM04_STAT, string WO_CM04_PZIP, string WO_CM04_PHON, string WO_CM04_FAX, string WO_CM04_CONT, string WO_CM05_TYPE, decimal WO_CM05_SIZE, string WO_CD05_DESC, string WO_CM12_DESC, string CI01_UNIT, string WO_COMP_ADD1, string WO_COMP_ADD2, string WO_COMP_CITY, string WO_COMP_STAT, string WO_COMP_PZIP, string WO_COMP_COUN, string WO_COMP_PHONE, string WO_CM03_ADD1, string WO_CM03_ADD2, string WO_CM03_ADD3, string WO_CM03_ADD4, string WO_CM03_CITY, string WO_CM03_STAT, string WO_CM03_PZIP, string WO_CM03_PONUM, string WO_CM04_PONUM, string WO_CM05_PONUM, string WO_CM03_COD, string WO_CM04_COD, string WO_CM05_DRIVERNOTE, System.DateTime WO_CM05_DRIVERNOTESTART, System.DateTime WO_CM05_DRIVERNOTEEXPIRES, string WO_CM04_NOT1, string WO_CM04_NOT2, string WO_CM05_NOT1, string WO_CM05_NOT2, bool WO_CM04_PRT1, bool WO_CM04_PRT2, bool WO_CM05_PRT1, bool WO_CM05_PRT2, int WO_LOG_ID, System.DateTime WO_RM03_TIM2, string WO_CM03_CUSTTYPE, decimal WO_ACTYRATE, string WO_CUSTTYPEDESC, string WO_DRIVERNAME, decimal WO_TAXAMOUNT, decimal WO_SURCHARGES, string WO_CM04_CONTPHON, string WO_CM04_CONTMOBL, string WO_CM05_UOM, bool WO_CM05_COMP, string WO_CM04_ANUM, string WO_CM04_UNIT, string WO_CM04_SPFX, string WO_CM04_ROAD, string WO_CM04_NESW, int WO_PFLAG, byte[] SIGNATURE, string SIGNAME, System.DateTime SIGNTIME, string WO_CM09_MATL, byte[] MAP, string WO_CM05_FAC, string WO_CM05_MATL, string WO_CM05_MATLDESC, string WO_CM05_FACDESC, string WO_RM01_FAC, string WO_RM01_MATL, string WO_RM01_MATLDESC, string WO_RM01_FACDESC, string WO_CM04_MAP, int WO_CM04_MCOL, string WO_CM04_MROW, string WO_RM06_DESC, string WO_RM08_DESC, bool WO_CM04_LEED, string CI01_TYPE, decimal CI01_SIZE, bool CI01_COMP, string CI01_MAKE, System.DateTime CI01_PDTE, decimal CI01_COST, string CI01_CODE, int CI01_LIFE, bool CI01_CAST, int CI01_LIDS, bool CI01_LOCK, string CI01_COLR, string CI01_UOM, string CI01_YARD, string CI01_STYLE, string CI01_FLD1, string CI01_FLD2, string CI01_FLD3, string CI01_FLD4, string CI01_FLD5, string CI01_FLD6, string CI01_FLD7, string CI01_FLD8, string CI01_FLD9, string CI01_FLD10, string CI01_RFID, int CI01_HOURRO, System.DateTime CI01_RETIDTE, bool CI01_MI, int WO_COPYID, string CI02_ASSIGNEDCONTAINERS, string CI02_UNASSIGNEDCONTAINERS, string CM03_FLD1, string CM03_FLD2, string CM03_FLD3, string CM03_FLD4, string CM03_FLD5, string CM03_FLD6, string CM03_FLD7, string CM03_FLD8, string CM03_FLD9, string CM03_FLD10, string CM04_FLD1, string CM04_FLD2, string CM04_FLD3, string CM04_FLD4, string CM04_FLD5, string CM04_FLD6, string CM04_FLD7, string CM04_FLD8, string CM04_FLD9, string CM04_FLD10, string CM05_FLD1, string CM05_FLD2, string CM05_FLD3, string CM05_FLD4, string CM05_FLD5, string CM05_FLD6, string CM05_FLD7, string CM05_FLD8, string CM05_FLD9, string CM05_FLD10, int WO_TRUK_NUMB, string WO_TRUK_DESC, string WO_DISP_FCTY, string WO_DISP_MATL, string WO_DISP_QTY) {
                WO_RM03Row rowWO_RM03Row = ((WO_RM03Row)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        WO_RM03_DATE,
                        WO_RM03_ROUT,
                        WO_RM03_SEQU,
                        WO_STIM,
                        WO_ETIM,
                        WO_RM03_CUST,
                        WO_RM03_SITE,
                        WO_RM03_SERV,
                        WO_RM03_QTY,
                        WO_RM03_ACTV,
                        WO_RM03_REFN,
                        WO_RM03_TIME,
                        WO_RM03_WONU,
                        WO_RM03_DATA,
                        WO_RM03_TDIS,
                        WO_RM03_UDIS,
                        WO_RM03_TFIN,
                        WO_RM03_UFIN,
                        WO_RM03_TTKN,
                        WO_RM03_UTKN,
                        WO_CM03_NAME,
                        WO_CM04_NAME,
                        WO_CM04_ADD2,
                        WO_CM04_ADD3,
                        WO_CM04_ADD4,
                        WO_CM04_ADD5,
                        WO_CM04_CITY,
                        WO_CM04_STAT,
                        WO_CM04_PZIP,
                        WO_CM04_PHON,
                        WO_CM04_FAX,
                        WO_CM04_CONT,
                        WO_CM05_TYPE,
                        WO_CM05_SIZE,
                        WO_CD05_DESC,
                        WO_CM12_DESC,
                        CI01_UNIT,
                        WO_COMP_ADD1,
                        WO_COMP_ADD2,
                        WO_COMP_CITY,
                        WO_COMP_STAT,
                        WO_COMP_PZIP,
                        WO_COMP_COUN,
                        WO_COMP_PHONE,
                        WO_CM03_ADD1,
                        WO_CM03_ADD2,
                        WO_CM03_ADD3,
                        WO_CM03_ADD4,
                        WO_CM03_CITY,
                        WO_CM03_STAT,
                        WO_CM03_PZIP,
                        WO_CM03_PONUM,
                        WO_CM04_PONUM,
                        WO_CM05_PONUM,
                        WO_CM03_COD,
                        WO_CM04_COD,
                        WO_CM05_DRIVERNOTE,
                        WO_CM05_DRIVERNOTESTART,
                        WO_CM05_DRIVERNOTEEXPIRES,
                        WO_CM04_NOT1,
                        WO_CM04_NOT2,
                        WO_CM05_NOT1,
                        WO_CM05_NOT2,
                        WO_CM04_PRT1,
                        WO_CM04_PRT2,
                        WO_CM05_PRT1,
                        WO_CM05_PRT2,
                        WO_LOG_ID,
                        WO_RM03_TIM2,
                        WO_CM03_CUSTTYPE,
                        WO_ACTYRATE,
                        WO_CUSTTYPEDESC,
                        WO_DRIVERNAME,
                        WO_TAXAMOUNT,
                        WO_SURCHARGES,
                        WO_CM04_CONTPHON,
                        WO_CM04_CONTMOBL,
                        WO_CM05_UOM,
                        WO_CM05_COMP,
                        WO_CM04_ANUM,
                        WO_CM04_UNIT,
                        WO_CM04_SPFX,
                        WO_CM04_ROAD,
                        WO_CM04_NESW,
                        WO_PFLAG,
                        SIGNATURE,
                        SIGNAME,
                        SIGNTIME,
                        WO_CM09_MATL,
                        MAP,
                        WO_CM05_FAC,
                        WO_CM05_MATL,
                        WO_CM05_MATLDESC,
                        WO_CM05_FACDESC,
                        WO_RM01_FAC,
                        WO_RM01_MATL,
                        WO_RM01_MATLDESC,
                        WO_RM01_FACDESC,
                        WO_CM04_MAP,
                        WO_CM04_MCOL,
                        WO_CM04_MROW,
                        WO_RM06_DESC,
                        WO_RM08_DESC,
                        WO_CM04_LEED,
                        CI01_TYPE,
                        CI01_SIZE,
                        CI01_COMP,
                        CI01_MAKE,
                        CI01_PDTE,
                        CI01_COST,
                        CI01_CODE,
                        CI01_LIFE,
                        CI01_CAST,
                        CI01_LIDS,
                        CI01_LOCK,
                        CI01_COLR,
                        CI01_UOM,
                        CI01_YARD,
                        CI01_STYLE,
                        CI01_FLD1,
                        CI01_FLD2,
                        CI01_FLD3,
                        CI01_FLD4,
                        CI01_FLD5,
                        CI01_FLD6,
                        CI01_FLD7,
                        CI01_FLD8,
                        CI01_FLD9,
                        CI01_FLD10,
                        CI01_RFID,
                        CI01_HOURRO,
                        CI01_RETIDTE,
                        CI01_MI,
                        WO_COPYID,
                        CI02_ASSIGNEDCONTAINERS,
                        CI02_UNASSIGNEDCONTAINERS,
                        CM03_FLD1,
                        CM03_FLD2,
                        CM03_FLD3,
                        CM03_FLD4,
                        CM03_FLD5,
                        CM03_FLD6,
                        CM03_FLD7,
                        CM03_FLD8,
                        CM03_FLD9,
                        CM03_FLD10,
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
                        CM05_FLD1,
                        CM05_FLD2,
                        CM05_FLD3,
                        CM05_FLD4,
                        CM05_FLD5,
                        CM05_FLD6,
                        CM05_FLD7,
                        CM05_FLD8,
                        CM05_FLD9,
                        CM05_FLD10,
                        WO_TRUK_NUMB,
                        WO_TRUK_DESC,
                        WO_DISP_FCTY,
                        WO_DISP_MATL,
                        WO_DISP_QTY};
                rowWO_RM03Row.ItemArray = columnValuesArray;
                this.Rows.Add(rowWO_RM03Row);
                return rowWO_RM03Row;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                WO_RM03DataTable cln = ((WO_RM03DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WO_RM03DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnWO_RM03_DATE = base.Columns["WO_RM03_DATE"];
                this.columnWO_RM03_ROUT = base.Columns["WO_RM03_ROUT"];
                this.columnWO_RM03_SEQU = base.Columns["WO_RM03_SEQU"];
                this.columnWO_STIM = base.Columns["WO_STIM"];
                this.columnWO_ETIM = base.Columns["WO_ETIM"];
                this.columnWO_RM03_CUST = base.Columns["WO_RM03_CUST"];
                this.columnWO_RM03_SITE = base.Columns["WO_RM03_SITE"];
                this.columnWO_RM03_SERV = base.Columns["WO_RM03_SERV"];
                this.columnWO_RM03_QTY = base.Columns["WO_RM03_QTY"];
                this.columnWO_RM03_ACTV = base.Columns["WO_RM03_ACTV"];
                this.columnWO_RM03_REFN = base.Columns["WO_RM03_REFN"];
                this.columnWO_RM03_TIME = base.Columns["WO_RM03_TIME"];
                this.columnWO_RM03_WONU = base.Columns["WO_RM03_WONU"];
                this.columnWO_RM03_DATA = base.Columns["WO_RM03_DATA"];
                this.columnWO_RM03_TDIS = base.Columns["WO_RM03_TDIS"];
                this.columnWO_RM03_UDIS = base.Columns["WO_RM03_UDIS"];
                this.columnWO_RM03_TFIN = base.Columns["WO_RM03_TFIN"];
                this.columnWO_RM03_UFIN = base.Columns["WO_RM03_UFIN"];
                this.columnWO_RM03_TTKN = base.Columns["WO_RM03_TTKN"];
                this.columnWO_RM03_UTKN = base.Columns["WO_RM03_UTKN"];
                this.columnWO_CM03_NAME = base.Columns["WO_CM03_NAME"];
                this.columnWO_CM04_NAME = base.Columns["WO_CM04_NAME"];
                this.columnWO_CM04_ADD2 = base.Columns["WO_CM04_ADD2"];
                this.columnWO_CM04_ADD3 = base.Columns["WO_CM04_ADD3"];
                this.columnWO_CM04_ADD4 = base.Columns["WO_CM04_ADD4"];
                this.columnWO_CM04_ADD5 = base.Columns["WO_CM04_ADD5"];
                this.columnWO_CM04_CITY = base.Columns["WO_CM04_CITY"];
                this.columnWO_CM04_STAT = base.Columns["WO_CM04_STAT"];
                this.columnWO_CM04_PZIP = base.Columns["WO_CM04_PZIP"];
                this.columnWO_CM04_PHON = base.Columns["WO_CM04_PHON"];
                this.columnWO_CM04_FAX = base.Columns["WO_CM04_FAX"];
                this.columnWO_CM04_CONT = base.Columns["WO_CM04_CONT"];
                this.columnWO_CM05_TYPE = base.Columns["WO_CM05_TYPE"];
                this.columnWO_CM05_SIZE = base.Columns["WO_CM05_SIZE"];
                this.columnWO_CD05_DESC = base.Columns["WO_CD05_DESC"];
                this.columnWO_CM12_DESC = base.Columns["WO_CM12_DESC"];
                this.columnCI01_UNIT = base.Columns["CI01_UNIT"];
                this.columnWO_COMP_ADD1 = base.Columns["WO_COMP_ADD1"];
                this.columnWO_COMP_ADD2 = base.Columns["WO_COMP_ADD2"];
                this.columnWO_COMP_CITY = base.Columns["WO_COMP_CITY"];
                this.columnWO_COMP_STAT = base.Columns["WO_COMP_STAT"];
                this.columnWO_COMP_PZIP = base.Columns["WO_COMP_PZIP"];
                this.columnWO_COMP_COUN = base.Columns["WO_COMP_COUN"];
                this.columnWO_COMP_PHONE = base.Columns["WO_COMP_PHONE"];
                this.columnWO_CM03_ADD1 = base.Columns["WO_CM03_ADD1"];
                this.columnWO_CM03_ADD2 = base.Columns["WO_CM03_ADD2"];
                this.columnWO_CM03_ADD3 = base.Columns["WO_CM03_ADD3"];
                this.columnWO_CM03_ADD4 = base.Columns["WO_CM03_ADD4"];
                this.columnWO_CM03_CITY = base.Columns["WO_CM03_CITY"];
                this.columnWO_CM03_STAT = base.Columns["WO_CM03_STAT"];
                this.columnWO_CM03_PZIP = base.Columns["WO_CM03_PZIP"];
                this.columnWO_CM03_PONUM = base.Columns["WO_CM03_PONUM"];
                this.columnWO_CM04_PONUM = base.Columns["WO_CM04_PONUM"];
                this.columnWO_CM05_PONUM = base.Columns["WO_CM05_PONUM"];
                this.columnWO_CM03_COD = base.Columns["WO_CM03_COD"];
                this.columnWO_CM04_COD = base.Columns["WO_CM04_COD"];
                this.columnWO_CM05_DRIVERNOTE = base.Columns["WO_CM05_DRIVERNOTE"];
                this.columnWO_CM05_DRIVERNOTESTART = base.Columns["WO_CM05_DRIVERNOTESTART"];
                this.columnWO_CM05_DRIVERNOTEEXPIRES = base.Columns["WO_CM05_DRIVERNOTEEXPIRES"];
                this.columnWO_CM04_NOT1 = base.Columns["WO_CM04_NOT1"];
                this.columnWO_CM04_NOT2 = base.Columns["WO_CM04_NOT2"];
                this.columnWO_CM05_NOT1 = base.Columns["WO_CM05_NOT1"];
                this.columnWO_CM05_NOT2 = base.Columns["WO_CM05_NOT2"];
                this.columnWO_CM04_PRT1 = base.Columns["WO_CM04_PRT1"];
                this.columnWO_CM04_PRT2 = base.Columns["WO_CM04_PRT2"];
                this.columnWO_CM05_PRT1 = base.Columns["WO_CM05_PRT1"];
                this.columnWO_CM05_PRT2 = base.Columns["WO_CM05_PRT2"];
                this.columnWO_LOG_ID = base.Columns["WO_LOG_ID"];
                this.columnWO_RM03_TIM2 = base.Columns["WO_RM03_TIM2"];
                this.columnWO_CM03_CUSTTYPE = base.Columns["WO_CM03_CUSTTYPE"];
                this.columnWO_ACTYRATE = base.Columns["WO_ACTYRATE"];
                this.columnWO_CUSTTYPEDESC = base.Columns["WO_CUSTTYPEDESC"];
                this.columnWO_DRIVERNAME = base.Columns["WO_DRIVERNAME"];
                this.columnWO_TAXAMOUNT = base.Columns["WO_TAXAMOUNT"];
                this.columnWO_SURCHARGES = base.Columns["WO_SURCHARGES"];
                this.columnWO_CM04_CONTPHON = base.Columns["WO_CM04_CONTPHON"];
                this.columnWO_CM04_CONTMOBL = base.Columns["WO_CM04_CONTMOBL"];
                this.columnWO_CM05_UOM = base.Columns["WO_CM05_UOM"];
                this.columnWO_CM05_COMP = base.Columns["WO_CM05_COMP"];
                this.columnWO_CM04_ANUM = base.Columns["WO_CM04_ANUM"];
                this.columnWO_CM04_UNIT = base.Columns["WO_CM04_UNIT"];
                this.columnWO_CM04_SPFX = base.Columns["WO_CM04_SPFX"];
                this.columnWO_CM04_ROAD = base.Columns["WO_CM04_ROAD"];
                this.columnWO_CM04_NESW = base.Columns["WO_CM04_NESW"];
                this.columnWO_PFLAG = base.Columns["WO_PFLAG"];
                this.columnSIGNATURE = base.Columns["SIGNATURE"];
                this.columnSIGNAME = base.Columns["SIGNAME"];
                this.columnSIGNTIME = base.Columns["SIGNTIME"];
                this.columnWO_CM09_MATL = base.Columns["WO_CM09_MATL"];
                this.columnMAP = base.Columns["MAP"];
                this.columnWO_CM05_FAC = base.Columns["WO_CM05_FAC"];
                this.columnWO_CM05_MATL = base.Columns["WO_CM05_MATL"];
                this.columnWO_CM05_MATLDESC = base.Columns["WO_CM05_MATLDESC"];
                this.columnWO_CM05_FACDESC = base.Columns["WO_CM05_FACDESC"];
                this.columnWO_RM01_FAC = base.Columns["WO_RM01_FAC"];
                this.columnWO_RM01_MATL = base.Columns["WO_RM01_MATL"];
                this.columnWO_RM01_MATLDESC = base.Columns["WO_RM01_MATLDESC"];
                this.columnWO_RM01_FACDESC = base.Columns["WO_RM01_FACDESC"];
                this.columnWO_CM04_MAP = base.Columns["WO_CM04_MAP"];
                this.columnWO_CM04_MCOL = base.Columns["WO_CM04_MCOL"];
                this.columnWO_CM04_MROW = base.Columns["WO_CM04_MROW"];
                this.columnWO_RM06_DESC = base.Columns["WO_RM06_DESC"];
                this.columnWO_RM08_DESC = base.Columns["WO_RM08_DESC"];
                this.columnWO_CM04_LEED = base.Columns["WO_CM04_LEED"];
                this.columnCI01_TYPE = base.Columns["CI01_TYPE"];
                this.columnCI01_SIZE = base.Columns["CI01_SIZE"];
                this.columnCI01_COMP = base.Columns["CI01_COMP"];
                this.columnCI01_MAKE = base.Columns["CI01_MAKE"];
                this.columnCI01_PDTE = base.Columns["CI01_PDTE"];
                this.columnCI01_COST = base.Columns["CI01_COST"];
                this.columnCI01_CODE = base.Columns["CI01_CODE"];
                this.columnCI01_LIFE = base.Columns["CI01_LIFE"];
                this.columnCI01_CAST = base.Columns["CI01_CAST"];
                this.columnCI01_LIDS = base.Columns["CI01_LIDS"];
                this.columnCI01_LOCK = base.Columns["CI01_LOCK"];
                this.columnCI01_COLR = base.Columns["CI01_COLR"];
                this.columnCI01_UOM = base.Columns["CI01_UOM"];
                this.columnCI01_YARD = base.Columns["CI01_YARD"];
                this.columnCI01_STYLE = base.Columns["CI01_STYLE"];
                this.columnCI01_FLD1 = base.Columns["CI01_FLD1"];
                this.columnCI01_FLD2 = base.Columns["CI01_FLD2"];
                this.columnCI01_FLD3 = base.Columns["CI01_FLD3"];
                this.columnCI01_FLD4 = base.Columns["CI01_FLD4"];
                this.columnCI01_FLD5 = base.Columns["CI01_FLD5"];
                this.columnCI01_FLD6 = base.Columns["CI01_FLD6"];
                this.columnCI01_FLD7 = base.Columns["CI01_FLD7"];
                this.columnCI01_FLD8 = base.Columns["CI01_FLD8"];
                this.columnCI01_FLD9 = base.Columns["CI01_FLD9"];
                this.columnCI01_FLD10 = base.Columns["CI01_FLD10"];
                this.columnCI01_RFID = base.Columns["CI01_RFID"];
                this.columnCI01_HOURRO = base.Columns["CI01_HOURRO"];
                this.columnCI01_RETIDTE = base.Columns["CI01_RETIDTE"];
                this.columnCI01_MI = base.Columns["CI01_MI"];
                this.columnWO_COPYID = base.Columns["WO_COPYID"];
                this.columnCI02_ASSIGNEDCONTAINERS = base.Columns["CI02_ASSIGNEDCONTAINERS"];
                this.columnCI02_UNASSIGNEDCONTAINERS = base.Columns["CI02_UNASSIGNEDCONTAINERS"];
                this.columnCM03_FLD1 = base.Columns["CM03_FLD1"];
                this.columnCM03_FLD2 = base.Columns["CM03_FLD2"];
                this.columnCM03_FLD3 = base.Columns["CM03_FLD3"];
                this.columnCM03_FLD4 = base.Columns["CM03_FLD4"];
                this.columnCM03_FLD5 = base.Columns["CM03_FLD5"];
                this.columnCM03_FLD6 = base.Columns["CM03_FLD6"];
                this.columnCM03_FLD7 = base.Columns["CM03_FLD7"];
                this.columnCM03_FLD8 = base.Columns["CM03_FLD8"];
                this.columnCM03_FLD9 = base.Columns["CM03_FLD9"];
                this.columnCM03_FLD10 = base.Columns["CM03_FLD10"];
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
                this.columnCM05_FLD1 = base.Columns["CM05_FLD1"];
                this.columnCM05_FLD2 = base.Columns["CM05_FLD2"];
                this.columnCM05_FLD3 = base.Columns["CM05_FLD3"];
                this.columnCM05_FLD4 = base.Columns["CM05_FLD4"];
                this.columnCM05_FLD5 = base.Columns["CM05_FLD5"];
                this.columnCM05_FLD6 = base.Columns["CM05_FLD6"];
                this.columnCM05_FLD7 = base.Columns["CM05_FLD7"];
                this.columnCM05_FLD8 = base.Columns["CM05_FLD8"];
                this.columnCM05_FLD9 = base.Columns["CM05_FLD9"];
                this.columnCM05_FLD10 = base.Columns["CM05_FLD10"];
                this.columnWO_TRUK_NUMB = base.Columns["WO_TRUK_NUMB"];
                this.columnWO_TRUK_DESC = base.Columns["WO_TRUK_DESC"];
                this.columnWO_DISP_FCTY = base.Columns["WO_DISP_FCTY"];
                this.columnWO_DISP_MATL = base.Columns["WO_DISP_MATL"];
                this.columnWO_DISP_QTY = base.Columns["WO_DISP_QTY"];
            }
        }
    }
}
