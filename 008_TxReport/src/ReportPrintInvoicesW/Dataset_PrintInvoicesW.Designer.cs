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
            public dm05Row Adddm05Row(string DM05_RECTYPE, string DM05_SORT, int DM05_LINK, System.DateTime DM05_TDTE, decimal DM05_AMNT, decimal DM05_QTY, string DM05_DESC, string DM05_CODE, string DM05_TYPE, string DM05_DSTE, string DM05_TICKET, string DM05_UOM, string DM05_REFN, string DM05_CODEDESC, decimal DM05_UPRICE, string CM03_NAME, string CM03_CUSTTYPE, string CM03_ADD1, string CM03_ADD2, string CM03_ADD3, string CM03_CITY, string CM03_STAT, string CM03_PZIP, string CM03_PHON, string CM03_FAX, string CM03_CONT, string CM03_AGRE, string CM03_INVNOTE, string CM03_ADD4, System.DateTime CM03_INVNOTEEXPIRES, string CM03_ALPH, string CM03_PONUM, string LM04_AUX2, string MT00_DESC, string CM20_DESC, decimal LM02_UCHG, string LM02_BLAD, string LM02_PORD, string LM02_CARR, string LM02_NOT1, string LM02_NOT2, decimal LM02_FQTY, string LM02_FUOM, int DM01_ID, int DM01_CUST, int DM01_SITE, string DM01_INVC, string DM01_TYPE, System.DateTime DM01_DATE, decimal DM01_AMNT, string DM01_TRANTYPE, decimal BALANCE, decimal PAYMENT, decimal ADJUSTMENT, decimal BAL0030, decimal BAL3160, decimal BAL6190, decimal BAL9100, string MESSAGE1, string MESSAGE2, string CD02_DESC, string DM05_RTYPE, string DM05_ADJR, string CM03_CCARDTYPE, int CM03_BILLTO, string MT02_DESC0, string MT02_DESC1, string MT02_DESC2, string MT02_DESC3, string DM05_UPRICEUOM, string LF10H_NOTE, string LF10H_PONUMB, string LF10D_LEED, bool ACTIVECCARD, decimal INVBAL, string CM03_INVACTION, string CD35_DESC, string emailList, string CM03_FLD1, string CM03_FLD2, string CM03_FLD3, string CM03_FLD4, string CM03_FLD5, string CM03_FLD6, string CM03_FLD7, string CM03_FLD8, string CM03_FLD9, string CM03_FLD10, int CP01_PAYTERMS, string DM01_FCTY, string ORIGINS, string CR01_NAME, string TR01LF_DESC) {
                dm05Row rowdm05Row = ((dm05Row)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        DM05_RECTYPE,
                        DM05_SORT,
                        DM05_LINK,
                        DM05_TDTE,
                        DM05_AMNT,
                        DM05_QTY,
                        DM05_DESC,
                        DM05_CODE,
                        DM05_TYPE,
                        DM05_DSTE,
                        DM05_TICKET,
                        DM05_UOM,
                        DM05_REFN,
                        DM05_CODEDESC,
                        DM05_UPRICE,
                        null,
                        CM03_NAME,
                        CM03_CUSTTYPE,
                        CM03_ADD1,
                        CM03_ADD2,
                        CM03_ADD3,
                        CM03_CITY,
                        CM03_STAT,
                        CM03_PZIP,
                        CM03_PHON,
                        CM03_FAX,
                        CM03_CONT,
                        CM03_AGRE,
                        CM03_INVNOTE,
                        CM03_ADD4,
                        CM03_INVNOTEEXPIRES,
                        CM03_ALPH,
                        CM03_PONUM,
                        LM04_AUX2,
                        MT00_DESC,
                        CM20_DESC,
                        LM02_UCHG,
                        LM02_BLAD,
                        LM02_PORD,
                        LM02_CARR,
                        LM02_NOT1,
                        LM02_NOT2,
                        LM02_FQTY,
                        LM02_FUOM,
                        DM01_ID,
                        DM01_CUST,
                        DM01_SITE,
                        DM01_INVC,
                        DM01_TYPE,
                        DM01_DATE,
                        DM01_AMNT,
                        DM01_TRANTYPE,
                        BALANCE,
                        PAYMENT,
                        ADJUSTMENT,
                        BAL0030,
                        BAL3160,
                        BAL6190,
                        BAL9100,
                        MESSAGE1,
                        MESSAGE2,
                        CD02_DESC,
                        DM05_RTYPE,
                        DM05_ADJR,
                        CM03_CCARDTYPE,
                        CM03_BILLTO,
                        MT02_DESC0,
                        MT02_DESC1,
                        MT02_DESC2,
                        MT02_DESC3,
                        DM05_UPRICEUOM,
                        LF10H_NOTE,
                        LF10H_PONUMB,
                        LF10D_LEED,
                        ACTIVECCARD,
                        INVBAL,
                        CM03_INVACTION,
                        CD35_DESC,
                        emailList,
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
                        CP01_PAYTERMS,
                        DM01_FCTY,
                        ORIGINS,
                        CR01_NAME,
                        TR01LF_DESC};
                rowdm05Row.ItemArray = columnValuesArray;
                this.Rows.Add(rowdm05Row);
                return rowdm05Row;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                dm05DataTable cln = ((dm05DataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new dm05DataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDM05_RECTYPE = base.Columns["DM05_RECTYPE"];
                this.columnDM05_SORT = base.Columns["DM05_SORT"];
                this.columnDM05_LINK = base.Columns["DM05_LINK"];
                this.columnDM05_TDTE = base.Columns["DM05_TDTE"];
                this.columnDM05_AMNT = base.Columns["DM05_AMNT"];
                this.columnDM05_QTY = base.Columns["DM05_QTY"];
                this.columnDM05_DESC = base.Columns["DM05_DESC"];
                this.columnDM05_CODE = base.Columns["DM05_CODE"];
                this.columnDM05_TYPE = base.Columns["DM05_TYPE"];
                this.columnDM05_DSTE = base.Columns["DM05_DSTE"];
                this.columnDM05_TICKET = base.Columns["DM05_TICKET"];
                this.columnDM05_UOM = base.Columns["DM05_UOM"];
                this.columnDM05_REFN = base.Columns["DM05_REFN"];
                this.columnDM05_CODEDESC = base.Columns["DM05_CODEDESC"];
                this.columnDM05_UPRICE = base.Columns["DM05_UPRICE"];
                this.columnCM03_CUST = base.Columns["CM03_CUST"];
                this.columnCM03_NAME = base.Columns["CM03_NAME"];
                this.columnCM03_CUSTTYPE = base.Columns["CM03_CUSTTYPE"];
                this.columnCM03_ADD1 = base.Columns["CM03_ADD1"];
                this.columnCM03_ADD2 = base.Columns["CM03_ADD2"];
                this.columnCM03_ADD3 = base.Columns["CM03_ADD3"];
                this.columnCM03_CITY = base.Columns["CM03_CITY"];
                this.columnCM03_STAT = base.Columns["CM03_STAT"];
                this.columnCM03_PZIP = base.Columns["CM03_PZIP"];
                this.columnCM03_PHON = base.Columns["CM03_PHON"];
                this.columnCM03_FAX = base.Columns["CM03_FAX"];
                this.columnCM03_CONT = base.Columns["CM03_CONT"];
                this.columnCM03_AGRE = base.Columns["CM03_AGRE"];
                this.columnCM03_INVNOTE = base.Columns["CM03_INVNOTE"];
                this.columnCM03_ADD4 = base.Columns["CM03_ADD4"];
                this.columnCM03_INVNOTEEXPIRES = base.Columns["CM03_INVNOTEEXPIRES"];
                this.columnCM03_ALPH = base.Columns["CM03_ALPH"];
                this.columnCM03_PONUM = base.Columns["CM03_PONUM"];
                this.columnLM04_AUX2 = base.Columns["LM04_AUX2"];
                this.columnMT00_DESC = base.Columns["MT00_DESC"];
                this.columnCM20_DESC = base.Columns["CM20_DESC"];
                this.columnLM02_UCHG = base.Columns["LM02_UCHG"];
                this.columnLM02_BLAD = base.Columns["LM02_BLAD"];
                this.columnLM02_PORD = base.Columns["LM02_PORD"];
                this.columnLM02_CARR = base.Columns["LM02_CARR"];
                this.columnLM02_NOT1 = base.Columns["LM02_NOT1"];
                this.columnLM02_NOT2 = base.Columns["LM02_NOT2"];
                this.columnLM02_FQTY = base.Columns["LM02_FQTY"];
                this.columnLM02_FUOM = base.Columns["LM02_FUOM"];
                this.columnDM01_ID = base.Columns["DM01_ID"];
                this.columnDM01_CUST = base.Columns["DM01_CUST"];
                this.columnDM01_SITE = base.Columns["DM01_SITE"];
                this.columnDM01_INVC = base.Columns["DM01_INVC"];
                this.columnDM01_TYPE = base.Columns["DM01_TYPE"];
                this.columnDM01_DATE = base.Columns["DM01_DATE"];
                this.columnDM01_AMNT = base.Columns["DM01_AMNT"];
                this.columnDM01_TRANTYPE = base.Columns["DM01_TRANTYPE"];
                this.columnBALANCE = base.Columns["BALANCE"];
                this.columnPAYMENT = base.Columns["PAYMENT"];
                this.columnADJUSTMENT = base.Columns["ADJUSTMENT"];
                this.columnBAL0030 = base.Columns["BAL0030"];
                this.columnBAL3160 = base.Columns["BAL3160"];
                this.columnBAL6190 = base.Columns["BAL6190"];
                this.columnBAL9100 = base.Columns["BAL9100"];
                this.columnMESSAGE1 = base.Columns["MESSAGE1"];
                this.columnMESSAGE2 = base.Columns["MESSAGE2"];
                this.columnCD02_DESC = base.Columns["CD02_DESC"];
                this.columnDM05_RTYPE = base.Columns["DM05_RTYPE"];
                this.columnDM05_ADJR = base.Columns["DM05_ADJR"];
                this.columnCM03_CCARDTYPE = base.Columns["CM03_CCARDTYPE"];
                this.columnCM03_BILLTO = base.Columns["CM03_BILLTO"];
                this.columnMT02_DESC0 = base.Columns["MT02_DESC0"];
                this.columnMT02_DESC1 = base.Columns["MT02_DESC1"];
                this.columnMT02_DESC2 = base.Columns["MT02_DESC2"];
                this.columnMT02_DESC3 = base.Columns["MT02_DESC3"];
                this.columnDM05_UPRICEUOM = base.Columns["DM05_UPRICEUOM"];
                this.columnLF10H_NOTE = base.Columns["LF10H_NOTE"];
                this.columnLF10H_PONUMB = base.Columns["LF10H_PONUMB"];
                this.columnLF10D_LEED = base.Columns["LF10D_LEED"];
                this.columnACTIVECCARD = base.Columns["ACTIVECCARD"];
                this.columnINVBAL = base.Columns["INVBAL"];
                this.columnCM03_INVACTION = base.Columns["CM03_INVACTION"];
                this.columnCD35_DESC = base.Columns["CD35_DESC"];
                this.columnemailList = base.Columns["emailList"];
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
                this.columnCP01_PAYTERMS = base.Columns["CP01_PAYTERMS"];
                this.columnDM01_FCTY = base.Columns["DM01_FCTY"];
                this.columnORIGINS = base.Columns["ORIGINS"];
                this.columnCR01_NAME = base.Columns["CR01_NAME"];
                this.columnTR01LF_DESC = base.Columns["TR01LF_DESC"];
            }
        }
    }
}
#pragma warning restore 1591
