namespace TxReport.ReportRouteSheets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Dataset_RouteSheets")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class Dataset_RouteSheets : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class RouteSheetDataTable : global::System.Data.TypedTableBase<RouteSheetRow> {
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event RouteSheetRowChangeEventHandler RouteSheetRowDeleting;

            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event RouteSheetRowChangeEventHandler RouteSheetRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddRouteSheetRow(RouteSheetRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public RouteSheetRow AddRouteSheetRow(System.DateTime RM03_DATE, int RM03_ROUT, decimal RM03_SEQU, int RM03_CUST, int RM03_SITE, int RM03_SERV, decimal RM03_QTY, string RM03_ACTV, string RM03_REFN, System.DateTime RM03_TIME, int RM03_CALLID, int RM03_WONU, string RM03_DATA, System.DateTime RM03_TDIS, string RM03_UDIS, System.DateTime RM03_TFIN, string RM03_UFIN, System.DateTime RM03_TTKN, string RM03_UTKN, int RM01_NUMB, string RM01_DESC, string RM01_TYPE, int RM01_TRUK, int RM01_DRIV, int RM01_HELP, string CM03_NAME, string CM03_AGRE, System.DateTime CM03_ADTE, System.DateTime CM03_XDTE, string CM03_CUSTTYPE, int CM04_CUST, int CM04_SITE, string CM04_NAME, int CM04_ANUM, string CM04_UNIT, string CM04_SPFX, string CM04_ROAD, string CM04_NESW, string CM04_ADD2, string CM04_ADD3, string CM04_ADD4, string CM04_ADD5, string CM04_CITY, string CM04_STAT, string CM04_PZIP, string CM04_PHON, string CM04_FAX, string CM04_CONT, string CM04_BUCD, string CM04_NOT1, bool CM04_PRT1, string CM04_NOT2, bool CM04_PRT2, string CM04_MAP, int CM04_MCOL, string CM04_MROW, string CM04_MNAM, string CM04_MAD1, string CM04_MAD2, string CM04_MCIT, string CM04_MSTA, string CM04_MPZI, string CM04_MCAR, int CM03_BILLTO, string CM04_TXJU, string CM04_TXE1, string CM04_TXE2, System.DateTime CM04_EDTE, decimal CM04_CRED, decimal CM04_WARN, string CM04_AGRE, decimal CM04_LONG, decimal CM04_LATT, string CM04_SUSREA, System.DateTime CM04_SUSDATE, string CM04_CCARDTYPE, string CM04_CCARDNUM, string CM04_CCARDEXP, int CM04_CURR, string CM04_INVNOTE, string CM04_FLD1, string CM04_FLD2, string CM04_FLD3, string CM04_FLD4, string CM04_FLD5, string CM04_FLD6, string CM04_FLD7, string CM04_FLD8, string CM04_FLD9, string CM04_FLD10, string CM04_PCLASS, string CM04_MAD3, string CM04_MAD4, string CM04_PONUM, System.DateTime CM04_ADTE, System.DateTime CM04_XDTE, bool CM04_CONTRACTSIGNED, System.DateTime CM04_INVNOTEEXPIRES, int CM05_CUST, int CM05_SITE, int CM05_SERV, string CM05_TYPE, decimal CM05_SIZE, bool CM05_COMP, decimal CM05_QTY, System.DateTime CM05_SDTE, int CM05_WEEK, string CM05_NOT1, bool CM05_PRT1, string CM05_NOT2, bool CM05_PRT2, System.DateTime CM05_EDTE, string CM05_ECOD, decimal CM05_MAXL, string CM05_CYCL, bool CM05_W_O, System.DateTime CM05_BDTE, string CM05_AVGT, bool CM05_COWN, string CM05_FLD1, string CM05_FLD2, string CM05_FLD3, string CM05_FLD4, string CM05_FLD5, string CM05_FLD6, string CM05_FLD7, string CM05_FLD8, string CM05_FLD9, string CM05_FLD10, string CM05_UOM, string CM05_PONUM, string CM05_DRIVERNOTE, System.DateTime CM05_DRIVERNOTESTART, System.DateTime CM05_DRIVERNOTEEXPIRES, string CM05_AGRE, System.DateTime CM05_ADTE, System.DateTime CM05_XDTE, bool CM05_CONTRACTSIGNED, System.DateTime CM05_BILLTODT, string CD14_DESC, string TR01_DESC, string DRIVERNAME, string CM12_DESC, string WEEKDESC, string RM06_DESC, string CD03_DESC, string RM08_NAME, string CD01_DESC, string CI02_UNIT, string HELPERNAME, string CD05_DESC, string CHANGE_DESC, string RM01_NOTE, bool NEWSTART, string DAYSOFWEEK, string cm04_numandunit, int GROUP_ID, System.DateTime RM18_DATE, System.DateTime CM04_STIM, System.DateTime CM04_ETIM, string contactname, int OLDROUTE, System.DateTime CM05_REINSDATE, string CM05_FAC, string CM05_MATL, string LM01_NAME, string LM04_DESC, string CC01_PHON, string CC01_MOBILE, bool CM04_LEED, string Cust_SRep, string Site_SRep, string CI01_TYPE, decimal CI01_SIZE, bool CI01_COMP, string CI01_MAKE, System.DateTime CI01_PDTE, decimal CI01_COST, string CI01_CODE, int CI01_LIFE, bool CI01_CAST, int CI01_LIDS, bool CI01_LOCK, string CI01_COLR, string CI01_UOM, string CI01_YARD, string CI01_STYLE, string CI01_RFID, int CI01_HOURRO, System.DateTime CI01_RETIDTE, bool CI01_MI, string CI01_FLD1, string CI01_FLD2, string CI01_FLD3, string CI01_FLD4, string CI01_FLD5, string CI01_FLD6, string CI01_FLD7, string CI01_FLD8, string CI01_FLD9, string CI01_FLD10, string CM03_SUSREA, string CD50_DESC, string CM05_CTG) {
                RouteSheetRow rowRouteSheetRow = ((RouteSheetRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        RM03_DATE,
                        RM03_ROUT,
                        RM03_SEQU,
                        RM03_CUST,
                        RM03_SITE,
                        RM03_SERV,
                        RM03_QTY,
                        RM03_ACTV,
                        RM03_REFN,
                        RM03_TIME,
                        RM03_CALLID,
                        RM03_WONU,
                        RM03_DATA,
                        RM03_TDIS,
                        RM03_UDIS,
                        RM03_TFIN,
                        RM03_UFIN,
                        RM03_TTKN,
                        RM03_UTKN,
                        RM01_NUMB,
                        RM01_DESC,
                        RM01_TYPE,
                        RM01_TRUK,
                        RM01_DRIV,
                        RM01_HELP,
                        CM03_NAME,
                        CM03_AGRE,
                        CM03_ADTE,
                        CM03_XDTE,
                        CM03_CUSTTYPE,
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
                        CM04_BUCD,
                        CM04_NOT1,
                        CM04_PRT1,
                        CM04_NOT2,
                        CM04_PRT2,
                        CM04_MAP,
                        CM04_MCOL,
                        CM04_MROW,
                        CM04_MNAM,
                        CM04_MAD1,
                        CM04_MAD2,
                        CM04_MCIT,
                        CM04_MSTA,
                        CM04_MPZI,
                        CM04_MCAR,
                        CM03_BILLTO,
                        CM04_TXJU,
                        CM04_TXE1,
                        CM04_TXE2,
                        CM04_EDTE,
                        CM04_CRED,
                        CM04_WARN,
                        CM04_AGRE,
                        CM04_LONG,
                        CM04_LATT,
                        CM04_SUSREA,
                        CM04_SUSDATE,
                        CM04_CCARDTYPE,
                        CM04_CCARDNUM,
                        CM04_CCARDEXP,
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
                        CM04_PCLASS,
                        CM04_MAD3,
                        CM04_MAD4,
                        CM04_PONUM,
                        CM04_ADTE,
                        CM04_XDTE,
                        CM04_CONTRACTSIGNED,
                        CM04_INVNOTEEXPIRES,
                        CM05_CUST,
                        CM05_SITE,
                        CM05_SERV,
                        CM05_TYPE,
                        CM05_SIZE,
                        CM05_COMP,
                        CM05_QTY,
                        CM05_SDTE,
                        CM05_WEEK,
                        CM05_NOT1,
                        CM05_PRT1,
                        CM05_NOT2,
                        CM05_PRT2,
                        CM05_EDTE,
                        CM05_ECOD,
                        CM05_MAXL,
                        CM05_CYCL,
                        CM05_W_O,
                        CM05_BDTE,
                        CM05_AVGT,
                        CM05_COWN,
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
                        CM05_UOM,
                        CM05_PONUM,
                        CM05_DRIVERNOTE,
                        CM05_DRIVERNOTESTART,
                        CM05_DRIVERNOTEEXPIRES,
                        CM05_AGRE,
                        CM05_ADTE,
                        CM05_XDTE,
                        CM05_CONTRACTSIGNED,
                        CM05_BILLTODT,
                        CD14_DESC,
                        TR01_DESC,
                        DRIVERNAME,
                        CM12_DESC,
                        WEEKDESC,
                        RM06_DESC,
                        CD03_DESC,
                        RM08_NAME,
                        CD01_DESC,
                        CI02_UNIT,
                        HELPERNAME,
                        CD05_DESC,
                        CHANGE_DESC,
                        RM01_NOTE,
                        NEWSTART,
                        DAYSOFWEEK,
                        cm04_numandunit,
                        GROUP_ID,
                        RM18_DATE,
                        CM04_STIM,
                        CM04_ETIM,
                        contactname,
                        OLDROUTE,
                        CM05_REINSDATE,
                        CM05_FAC,
                        CM05_MATL,
                        LM01_NAME,
                        LM04_DESC,
                        CC01_PHON,
                        CC01_MOBILE,
                        CM04_LEED,
                        Cust_SRep,
                        Site_SRep,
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
                        CI01_RFID,
                        CI01_HOURRO,
                        CI01_RETIDTE,
                        CI01_MI,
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
                        CM03_SUSREA,
                        CD50_DESC,
                        CM05_CTG};
                rowRouteSheetRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRouteSheetRow);
                return rowRouteSheetRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                RouteSheetDataTable cln = ((RouteSheetDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RouteSheetDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnRM03_DATE = base.Columns["RM03_DATE"];
                this.columnRM03_ROUT = base.Columns["RM03_ROUT"];
                this.columnRM03_SEQU = base.Columns["RM03_SEQU"];
                this.columnRM03_CUST = base.Columns["RM03_CUST"];
                this.columnRM03_SITE = base.Columns["RM03_SITE"];
                this.columnRM03_SERV = base.Columns["RM03_SERV"];
                this.columnRM03_QTY = base.Columns["RM03_QTY"];
                this.columnRM03_ACTV = base.Columns["RM03_ACTV"];
                this.columnRM03_REFN = base.Columns["RM03_REFN"];
                this.columnRM03_TIME = base.Columns["RM03_TIME"];
                this.columnRM03_CALLID = base.Columns["RM03_CALLID"];
                this.columnRM03_WONU = base.Columns["RM03_WONU"];
                this.columnRM03_DATA = base.Columns["RM03_DATA"];
                this.columnRM03_TDIS = base.Columns["RM03_TDIS"];
                this.columnRM03_UDIS = base.Columns["RM03_UDIS"];
                this.columnRM03_TFIN = base.Columns["RM03_TFIN"];
                this.columnRM03_UFIN = base.Columns["RM03_UFIN"];
                this.columnRM03_TTKN = base.Columns["RM03_TTKN"];
                this.columnRM03_UTKN = base.Columns["RM03_UTKN"];
                this.columnRM01_NUMB = base.Columns["RM01_NUMB"];
                this.columnRM01_DESC = base.Columns["RM01_DESC"];
                this.columnRM01_TYPE = base.Columns["RM01_TYPE"];
                this.columnRM01_TRUK = base.Columns["RM01_TRUK"];
                this.columnRM01_DRIV = base.Columns["RM01_DRIV"];
                this.columnRM01_HELP = base.Columns["RM01_HELP"];
                this.columnCM03_NAME = base.Columns["CM03_NAME"];
                this.columnCM03_AGRE = base.Columns["CM03_AGRE"];
                this.columnCM03_ADTE = base.Columns["CM03_ADTE"];
                this.columnCM03_XDTE = base.Columns["CM03_XDTE"];
                this.columnCM03_CUSTTYPE = base.Columns["CM03_CUSTTYPE"];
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
                this.columnCM04_BUCD = base.Columns["CM04_BUCD"];
                this.columnCM04_NOT1 = base.Columns["CM04_NOT1"];
                this.columnCM04_PRT1 = base.Columns["CM04_PRT1"];
                this.columnCM04_NOT2 = base.Columns["CM04_NOT2"];
                this.columnCM04_PRT2 = base.Columns["CM04_PRT2"];
                this.columnCM04_MAP = base.Columns["CM04_MAP"];
                this.columnCM04_MCOL = base.Columns["CM04_MCOL"];
                this.columnCM04_MROW = base.Columns["CM04_MROW"];
                this.columnCM04_MNAM = base.Columns["CM04_MNAM"];
                this.columnCM04_MAD1 = base.Columns["CM04_MAD1"];
                this.columnCM04_MAD2 = base.Columns["CM04_MAD2"];
                this.columnCM04_MCIT = base.Columns["CM04_MCIT"];
                this.columnCM04_MSTA = base.Columns["CM04_MSTA"];
                this.columnCM04_MPZI = base.Columns["CM04_MPZI"];
                this.columnCM04_MCAR = base.Columns["CM04_MCAR"];
                this.columnCM03_BILLTO = base.Columns["CM03_BILLTO"];
                this.columnCM04_TXJU = base.Columns["CM04_TXJU"];
                this.columnCM04_TXE1 = base.Columns["CM04_TXE1"];
                this.columnCM04_TXE2 = base.Columns["CM04_TXE2"];
                this.columnCM04_EDTE = base.Columns["CM04_EDTE"];
                this.columnCM04_CRED = base.Columns["CM04_CRED"];
                this.columnCM04_WARN = base.Columns["CM04_WARN"];
                this.columnCM04_AGRE = base.Columns["CM04_AGRE"];
                this.columnCM04_LONG = base.Columns["CM04_LONG"];
                this.columnCM04_LATT = base.Columns["CM04_LATT"];
                this.columnCM04_SUSREA = base.Columns["CM04_SUSREA"];
                this.columnCM04_SUSDATE = base.Columns["CM04_SUSDATE"];
                this.columnCM04_CCARDTYPE = base.Columns["CM04_CCARDTYPE"];
                this.columnCM04_CCARDNUM = base.Columns["CM04_CCARDNUM"];
                this.columnCM04_CCARDEXP = base.Columns["CM04_CCARDEXP"];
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
                this.columnCM04_PCLASS = base.Columns["CM04_PCLASS"];
                this.columnCM04_MAD3 = base.Columns["CM04_MAD3"];
                this.columnCM04_MAD4 = base.Columns["CM04_MAD4"];
                this.columnCM04_PONUM = base.Columns["CM04_PONUM"];
                this.columnCM04_ADTE = base.Columns["CM04_ADTE"];
                this.columnCM04_XDTE = base.Columns["CM04_XDTE"];
                this.columnCM04_CONTRACTSIGNED = base.Columns["CM04_CONTRACTSIGNED"];
                this.columnCM04_INVNOTEEXPIRES = base.Columns["CM04_INVNOTEEXPIRES"];
                this.columnCM05_CUST = base.Columns["CM05_CUST"];
                this.columnCM05_SITE = base.Columns["CM05_SITE"];
                this.columnCM05_SERV = base.Columns["CM05_SERV"];
                this.columnCM05_TYPE = base.Columns["CM05_TYPE"];
                this.columnCM05_SIZE = base.Columns["CM05_SIZE"];
                this.columnCM05_COMP = base.Columns["CM05_COMP"];
                this.columnCM05_QTY = base.Columns["CM05_QTY"];
                this.columnCM05_SDTE = base.Columns["CM05_SDTE"];
                this.columnCM05_WEEK = base.Columns["CM05_WEEK"];
                this.columnCM05_NOT1 = base.Columns["CM05_NOT1"];
                this.columnCM05_PRT1 = base.Columns["CM05_PRT1"];
                this.columnCM05_NOT2 = base.Columns["CM05_NOT2"];
                this.columnCM05_PRT2 = base.Columns["CM05_PRT2"];
                this.columnCM05_EDTE = base.Columns["CM05_EDTE"];
                this.columnCM05_ECOD = base.Columns["CM05_ECOD"];
                this.columnCM05_MAXL = base.Columns["CM05_MAXL"];
                this.columnCM05_CYCL = base.Columns["CM05_CYCL"];
                this.columnCM05_W_O = base.Columns["CM05_W_O"];
                this.columnCM05_BDTE = base.Columns["CM05_BDTE"];
                this.columnCM05_AVGT = base.Columns["CM05_AVGT"];
                this.columnCM05_COWN = base.Columns["CM05_COWN"];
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
                this.columnCM05_UOM = base.Columns["CM05_UOM"];
                this.columnCM05_PONUM = base.Columns["CM05_PONUM"];
                this.columnCM05_DRIVERNOTE = base.Columns["CM05_DRIVERNOTE"];
                this.columnCM05_DRIVERNOTESTART = base.Columns["CM05_DRIVERNOTESTART"];
                this.columnCM05_DRIVERNOTEEXPIRES = base.Columns["CM05_DRIVERNOTEEXPIRES"];
                this.columnCM05_AGRE = base.Columns["CM05_AGRE"];
                this.columnCM05_ADTE = base.Columns["CM05_ADTE"];
                this.columnCM05_XDTE = base.Columns["CM05_XDTE"];
                this.columnCM05_CONTRACTSIGNED = base.Columns["CM05_CONTRACTSIGNED"];
                this.columnCM05_BILLTODT = base.Columns["CM05_BILLTODT"];
                this.columnCD14_DESC = base.Columns["CD14_DESC"];
                this.columnTR01_DESC = base.Columns["TR01_DESC"];
                this.columnDRIVERNAME = base.Columns["DRIVERNAME"];
                this.columnCM12_DESC = base.Columns["CM12_DESC"];
                this.columnWEEKDESC = base.Columns["WEEKDESC"];
                this.columnRM06_DESC = base.Columns["RM06_DESC"];
                this.columnCD03_DESC = base.Columns["CD03_DESC"];
                this.columnRM08_NAME = base.Columns["RM08_NAME"];
                this.columnCD01_DESC = base.Columns["CD01_DESC"];
                this.columnCI02_UNIT = base.Columns["CI02_UNIT"];
                this.columnHELPERNAME = base.Columns["HELPERNAME"];
                this.columnCD05_DESC = base.Columns["CD05_DESC"];
                this.columnCHANGE_DESC = base.Columns["CHANGE_DESC"];
                this.columnRM01_NOTE = base.Columns["RM01_NOTE"];
                this.columnNEWSTART = base.Columns["NEWSTART"];
                this.columnDAYSOFWEEK = base.Columns["DAYSOFWEEK"];
                this.columncm04_numandunit = base.Columns["cm04_numandunit"];
                this.columnGROUP_ID = base.Columns["GROUP_ID"];
                this.columnRM18_DATE = base.Columns["RM18_DATE"];
                this.columnCM04_STIM = base.Columns["CM04_STIM"];
                this.columnCM04_ETIM = base.Columns["CM04_ETIM"];
                this.columncontactname = base.Columns["contactname"];
                this.columnOLDROUTE = base.Columns["OLDROUTE"];
                this.columnCM05_REINSDATE = base.Columns["CM05_REINSDATE"];
                this.columnCM05_FAC = base.Columns["CM05_FAC"];
                this.columnCM05_MATL = base.Columns["CM05_MATL"];
                this.columnLM01_NAME = base.Columns["LM01_NAME"];
                this.columnLM04_DESC = base.Columns["LM04_DESC"];
                this.columnCC01_PHON = base.Columns["CC01_PHON"];
                this.columnCC01_MOBILE = base.Columns["CC01_MOBILE"];
                this.columnCM04_LEED = base.Columns["CM04_LEED"];
                this.columnCust_SRep = base.Columns["Cust_SRep"];
                this.columnSite_SRep = base.Columns["Site_SRep"];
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
                this.columnCI01_RFID = base.Columns["CI01_RFID"];
                this.columnCI01_HOURRO = base.Columns["CI01_HOURRO"];
                this.columnCI01_RETIDTE = base.Columns["CI01_RETIDTE"];
                this.columnCI01_MI = base.Columns["CI01_MI"];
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
                this.columnCM03_SUSREA = base.Columns["CM03_SUSREA"];
                this.columnCD50_DESC = base.Columns["CD50_DESC"];
                this.columnCM05_CTG = base.Columns["CM05_CTG"];
            }
        }
    }
}
