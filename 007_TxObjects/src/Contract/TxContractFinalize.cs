/*
 * Finalizes a contract by turning its stored header, detail and rate rows into customer, site,
 * service and rate records inside one SQL transaction. The constructor opens two database handles,
 * reads the contract header to learn whether it belongs to a prospect or to an existing customer
 * and site, and loads company defaults. A caller then runs one of two public finalize methods. One
 * converts the prospect (creating or reusing a customer and site, re-pointing contracts, moving
 * notes, deleting leftover prospect rows) before building services and rates. The other builds
 * services and rates for an existing customer or, on renewal, handles each detail line by its
 * action code. The helpers write through the shared trans field so the work commits or rolls back
 * as one, and services are created before rates because the rate queries only pick up detail lines
 * whose CONTD_SERV is filled in.
 */
namespace TxObjects.Contract {
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using TxObjects;
    using MelveZo;
    using MelveZo.MessageDialogs;
    
    
    /// <summary>
    /// Contract finalization
    /// </summary>
    public class TxContractFinalize {
        
        /// <summary>
        /// Contract header id that the CONTH and CONTD queries in this class filter on.
        /// </summary>
        private int _contract;
        
        /// <summary>
        /// Contract start date from CONTH_STARTDATE; written as the agreement date (CM03_ADTE,
        /// CM04_ADTE) on a newly created customer or site.
        /// </summary>
        private System.DateTime _contractdate;
        
        /// <summary>
        /// Prospect id from the header, or 0 when the header already names a customer;
        /// LoadCustSiteInfo leaves exactly one of _prospect and _customer nonzero.
        /// </summary>
        private int _prospect;
        
        /// <summary>
        /// Customer id from the header, or 0 for a prospect contract; UpdateContractInfo uses this
        /// loaded value, not the new customer, to choose which contracts to re-point.
        /// </summary>
        private int _customer;
        
        /// <summary>
        /// Prospect site id, set only when the header has no real site (CONTH_SITE null); otherwise
        /// 0.
        /// </summary>
        private int _prospectsite;
        
        /// <summary>
        /// Real site id from CONTH_SITE, or 0 when the contract still points at a prospect site.
        /// </summary>
        private int _site;
        
        /// <summary>
        /// Contract number as loaded through CommonUtility.CheckSingleQuotation; the customer and
        /// site inserts embed it as is, without the Replace applied to the other strings.
        /// </summary>
        private string _contractnumb = "";
        
        /// <summary>
        /// Customer id chosen or created by FinalizeContractWithProspect, then used for every later
        /// step of that run.
        /// </summary>
        private int iNewCust = 0;
        
        /// <summary>
        /// Site number chosen or created by FinalizeContractWithProspect for the new or reused
        /// customer.
        /// </summary>
        private int iNewSite = 0;
        
        private int _oldContractID = 0;
        
        /// <summary>
        /// Sales rep from the header; 0 means none and becomes SQL null in the customer and site
        /// inserts.
        /// </summary>
        private int _salerep = 0;
        
        // From SY03
        private string _Currency = "";
        
        /// <summary>
        /// -1 means SY03 gave no bill-to value, in which case UpdateCustomerSpecialField leaves the
        /// CM03_BILLTO of 1 written by CreateCustomer.
        /// </summary>
        private int _BillToType = -1;
        
        /// <summary>
        /// Default tax jurisdiction from SY03_DEF4; an empty string means unset and skips the
        /// CM03_TXJU and CM04_TXJU updates.
        /// </summary>
        private string _Taxjuri = "";
        
        /// <summary>
        /// Default customer type from SY03; empty means CM03_CUSTTYPE is not updated.
        /// </summary>
        private string _CustType = "";
        
        /// <summary>
        /// Purchase order number from the header, copied onto new customer, site and service rows;
        /// stays empty when the header has none.
        /// </summary>
        private string _ponum = "";
        
        /// <summary>
        /// Detail lines of this contract, filled only by LoadContractDetail for the renewal loop.
        /// </summary>
        private DataView _dvContractDetail = new DataView();
        
        /// <summary>
        /// Handle for the contract, customer, service, rate and note tables; the finalize
        /// transaction is opened on its connection.
        /// </summary>
        private Database dbMELTEREN_COMP;
        
        /// <summary>
        /// Handle used only to read the company settings row from SY03.
        /// </summary>
        private Database dbMELTEREN_DATA;
        
        /// <summary>
        /// Transaction shared by every write of one finalize call; GetRequiredBitField and
        /// UpdateRenewFinalizeFlagByID take no transaction parameter and read this field, so they
        /// must only run after BeginTransaction.
        /// </summary>
        private System.Data.SqlClient.SqlTransaction trans;

        /// <summary>
        /// Prospect or customer data built from the header ids; FinalizeContractWithProspect reads
        /// its original ids while copying notes and cleaning up, and overwrites them only
        /// afterwards.
        /// </summary>
        private TxContProspect CP;

        /// <summary>
        /// Site data built from the header ids; its Site and ProspectSite decide whether a site is
        /// created and which prospect-site rows are copied and deleted.
        /// </summary>
        private TxContSite CS;


        /// <summary>
        /// The connections are set up first because both loaders below query through them.
        /// </summary>
        public TxContractFinalize(int contractid) {
            DatabaseInitialization();
            _contract = contractid;
            // Builds CP and CS; if no header row matches the id they stay null and the ids stay 0.
            LoadCustSiteInfo();
            // Reads the company defaults later applied to a new customer and site.
            LoadCompanySetting();
        }

        /// <summary>
        /// Setting this changes the contract that later queries (detail lines, services, rates,
        /// renewal check, note) target; the ids read by the constructor are not read again.
        /// </summary>
        public int Contract {
            get {
                return this._contract;
            }
            set {
                this._contract = value;
            }
        }
        
        /// <summary>
        /// Both handles log on with the server and credentials held in User; the COMP handle names
        /// a database and the DATA handle a connection value.
        /// </summary>
        private void DatabaseInitialization() {
            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strConnection_DATA, true);
        }
        private void LoadCustSiteInfo() {
            // Reads the header row; when none exists, nothing below runs and every id keeps its
            // default.
            DataView dv = this.dbMELTEREN_COMP.GetDataView("Select * from CONTH where CONTH_ID=" + _contract.ToString(), "Contract");
            if (dv.Count > 0) {
                _contractnumb = CommonUtility.CheckSingleQuotation(dv[0]["CONTH_NUMB"].ToString());
                _contractdate = DateTime.Parse(dv[0]["CONTH_STARTDATE"].ToString());
                // A null CONTH_CUST marks a prospect contract: the prospect id is taken and the
                // customer is 0; otherwise the reverse.
                if (dv[0]["CONTH_CUST"] == System.DBNull.Value) {
                    _prospect = int.Parse(dv[0]["CONTH_PROSPECT"].ToString());
                    _customer = 0;
                }
                else {
                    _prospect = 0;
                    _customer = int.Parse(dv[0]["CONTH_CUST"].ToString());
                }
                // The site pair is chosen the same way: a null CONTH_SITE means the contract still
                // sits on a prospect site.
                if (dv[0]["CONTH_SITE"] == System.DBNull.Value) {
                    _prospectsite = int.Parse(dv[0]["CONTH_PROSSITE"].ToString());
                    _site = 0;
                }
                else {
                    _prospectsite = 0;
                    _site = int.Parse(dv[0]["CONTH_SITE"].ToString());
                }

                // Each wrapper gets the pair in which only one id is nonzero, e.g. prospect 12
                // with customer 0, or prospect 0 with customer 340.
                CP = new TxContProspect(_prospect, _customer);
                CS = new TxContSite(_prospect, _customer, _prospectsite, _site);

                if (dv[0]["CONTH_RENEWFROM"] != System.DBNull.Value) {
                    _oldContractID = int.Parse(dv[0]["CONTH_RENEWFROM"].ToString());
                }
                if (dv[0]["CONTH_PONUM"] != System.DBNull.Value) {
                    _ponum = dv[0]["CONTH_PONUM"].ToString();
                }
                if (dv[0]["CONTH_SALESREP"] != System.DBNull.Value) {
                    // The unboxing cast needs the column to come back as an int; any other type
                    // throws InvalidCastException.
                    this._salerep = ((int)(dv[0]["CONTH_SALESREP"]));
                }
            }
        }
        private void LoadContractDetail() {
            // Loads every detail line of the contract, including lines that already carry a
            // service, for the renewal loop to dispatch on.
            _dvContractDetail = dbMELTEREN_COMP.GetDataView("Select * from CONTD where CONTD_LINK=" + _contract.ToString(), "CONTD");
        }
        // Finalize contract with site select, prospect site conversion.
        public bool FinalizeContractWithProspect(int Cust, int Site, DataTable dtSelectedRate) {
            // Returns true only when every step and the commit succeed; any exception leads to
            // rollback and false.
            bool bRet = false;
            try {
                // BeginTransaction needs an open connection, so it is opened here when it is not
                // already.
                if (this.dbMELTEREN_COMP.GetCurrentConnection().State != System.Data.ConnectionState.Open) {
                    this.dbMELTEREN_COMP.GetCurrentConnection().Open();
                }
                // Stored in the field so that helpers reading trans directly share this
                // transaction.
                trans = this.dbMELTEREN_COMP.GetCurrentConnection().BeginTransaction();
                // Turns off the database layer's own error dialogs for the run; the finally block
                // turns them back on even after a failure.
                Database.showErrorMessage = false;
                // Cust 0 means the caller picked no existing customer. For example, with Cust 0
                // and CP.Customer 0 both customer and site are created; with Cust 0, CP.Customer
                // 55 and CS.Site 0 only a new site under 55 is created; with Cust 77 and Site 3
                // nothing is created.
                if (Cust == 0) {
                    // create sys_cust
                    if (CP.Customer == 0) {
                        // A brand-new customer has no sites, so a site is created under it as
                        // well.
                        iNewCust = CreateCustomer(trans);
                        iNewSite = CreateSite(iNewCust, trans);
                    }
                    else {
                        // The prospect record is already tied to a customer, so that customer is
                        // reused.
                        iNewCust = CP.Customer;
                        if (CS.Site == 0) {
                            iNewSite = CreateSite(iNewCust, trans);
                        }
                        else {
                            iNewSite = CS.Site;
                        }
                    }
                }
                else {
                    // The caller's customer is used; a site is created for it unless the caller
                    // also supplied one.
                    iNewCust = Cust;
                    if (Site == 0) {
                        iNewSite = CreateSite(iNewCust, trans);
                    }
                    else {
                        iNewSite = Site;
                    }
                }
                // update contract
                UpdateContractInfo(iNewCust, iNewSite, trans);
                // copy prospect site notes to sys_cust sys_site
                CopyProspectNotes(iNewCust, iNewSite, trans);
                // remove unused prospect info
                RemoveProspectInfo(iNewCust, trans);

                // update CP and CS
                CP.Customer = CS.Customer = iNewCust;
                // The reset runs only after UpdateContractInfo, CopyProspectNotes and
                // RemoveProspectInfo because those read the original prospect and site ids;
                // resetting earlier would point their filters at the new customer or at 0.
                CP.Prospect = CS.Prospect = 0;
                // From here CS describes the real site, so later code sees a customer contract
                // with no prospect side.
                CS.Site = iNewSite;
                CS.ProspectSite = 0;

                // create service
                CreateService(iNewCust, iNewSite, trans);
                // create rates
                if (CreateRateByAM(trans)) {
                    // When any detail line has CONTRATEAM rows, rates come from CONTRATEAM;
                    // otherwise they come from the rate columns, filtered by dtSelectedRate.
                    // CreateService must come first because both rate queries skip lines without
                    // CONTD_SERV.
                    CreateServiceRateAM(iNewCust, iNewSite, trans);
                }
                else {
                    CreateServiceRate(iNewCust, iNewSite, dtSelectedRate, trans);
                }
                // One commit covers customer, site, contract, note, cleanup, service and rate
                // changes.
                trans.Commit();
                // Runs only after the commit succeeds, so a failed run writes no start note
                // through this path.
                LogFinalizationStart();
                bRet = true;
            }
            catch (Exception exQ) {
                // The rate helpers already show a dialog for duplicate-key errors before
                // rethrowing, so messages containing KEY get no second dialog here; every failure
                // is still rolled back.
                if (!(exQ.Message.Contains("KEY"))) {
                    TxMessageDialog.Show("Transaction abort. Exceptions were found:" + exQ.Message, "Contract Finalization");
                }
                // Undoes every insert, update and delete made since BeginTransaction.
                trans.Rollback();
            }
            finally {
                // Restores the database layer's error dialogs whatever the outcome.
                Database.showErrorMessage = true;
            }
            return bRet;
        }
        // Finalize contract with site creation
        public bool FinalizeContractWithoutProspect(bool isRenew, DataTable dtSelectedRate) {
            // Returns true only when the commit succeeds; works on the customer and site loaded
            // from the header without converting anything.
            bool bRet = false;
            try {
                // Opens the connection if needed, because BeginTransaction requires it open.
                if (this.dbMELTEREN_COMP.GetCurrentConnection().State != System.Data.ConnectionState.Open) {
                    this.dbMELTEREN_COMP.GetCurrentConnection().Open();
                }
                // Stored in the field for helpers that read trans directly, such as
                // UpdateRenewFinalizeFlagByID.
                trans = this.dbMELTEREN_COMP.GetCurrentConnection().BeginTransaction();
                // Suppresses the database layer's dialogs until the finally block.
                Database.showErrorMessage = false;
                // A first-time finalization builds services for every detail line still lacking
                // one, then their rates, exactly as the prospect path does but against _customer
                // and _site.
                if (!isRenew) {
                    // create service
                    CreateService(_customer, _site, trans);
                    // create rates
                    if (CreateRateByAM(trans)) {
                        // CONTRATEAM rates are used when any detail line has them.
                        CreateServiceRateAM(_customer, _site, trans);
                    }
                    else {
                        // Otherwise rates come from the rate columns, limited by the caller's
                        // selection table.
                        CreateServiceRate(_customer, _site, dtSelectedRate, trans);
                    }
                }
                else {
                    // ContractRenew 
                    LoadContractDetail();
                    // The rate source is decided once for the whole contract and applied to each
                    // line below.
                    bool isAmountBasedOnRateAM = CreateRateByAM(trans);
                    // Each detail line is dispatched on CONTD_ACTION; codes other than 0, 2, 3 and
                    // 4 cause no change.
                    foreach (DataRowView rowView in _dvContractDetail) {
                        // The unboxing cast needs CONTD_ACTION to come back as an int.
                        switch ((int)rowView["CONTD_ACTION"]) {
                            // Action 0 keeps the line's existing service, adds rates for it, then
                            // marks the line finalized and moves the service's agreement number to
                            // this contract.
                            case 0:
                                if (isAmountBasedOnRateAM) {
                                    // Only lines with a non-null CONTD_SERV produce rates, so a
                                    // line without a service adds nothing here.
                                    CreateServiceRateAMByID((int)rowView["CONTD_ID"], trans);
                                }
                                else {
                                    CreateServiceRateByID((int)rowView["CONTD_ID"], dtSelectedRate, trans);
                                }
                                // Runs through the shared trans field, so it is rolled back with
                                // everything else on failure.
                                UpdateRenewFinalizeFlagByID((int)rowView["CONTD_ID"]);
                                break;
                            // Action 2 ends the service named on the line, prompting first if it
                            // is already closed.
                            case 2:
                                CloseServiceByID((int)rowView["CONTD_ID"], trans);
                                break;
                            // Action 3 acts only while the line still points at the same service
                            // as its original line. For example, original line service 4 and this
                            // line service 4: service 4 is closed, a new service such as 7 is
                            // created and rated. If the line already holds 7, nothing happens.
                            case 3:
                                if (rowView["CONTD_SERV"] != System.DBNull.Value) {
                                    // GetReplacedServ returns 0 when the original line is missing
                                    // or has no service; created service numbers start at 1, so
                                    // such a line never matches.
                                    if ((int)rowView["CONTD_SERV"] == GetReplacedServ((int)rowView["CONTD_ORIGINALID"], trans)) {
                                        // Closing must come first: CloseServiceByID reads the old
                                        // service through the line, and CreateServiceByID then
                                        // overwrites CONTD_SERV with the new number that the rate
                                        // step picks up.
                                        CloseServiceByID((int)rowView["CONTD_ID"], trans);
                                        CreateServiceByID((int)rowView["CONTD_ID"], trans);
                                        if (isAmountBasedOnRateAM) {
                                            CreateServiceRateAMByID((int)rowView["CONTD_ID"], trans);
                                        }
                                        else {
                                            CreateServiceRateByID((int)rowView["CONTD_ID"], dtSelectedRate, trans);
                                        }
                                    }
                                }
                                break;
                            // Action 4 adds a service only for a line that has none yet, then
                            // creates its rates.
                            case 4:
                                if (rowView["CONTD_SERV"] == System.DBNull.Value) {
                                    CreateServiceByID((int)rowView["CONTD_ID"], trans);
                                    if (isAmountBasedOnRateAM) {
                                        CreateServiceRateAMByID((int)rowView["CONTD_ID"], trans);
                                    }
                                    else {
                                        CreateServiceRateByID((int)rowView["CONTD_ID"], dtSelectedRate, trans);
                                    }
                                }
                                break;
                        }
                    }
                }
                // All closes, new services, rates and finalize flags of the renewal commit
                // together.
                trans.Commit();
                // Logged only after a successful commit.
                LogFinalizationStart();
                bRet = true;
            }
            catch (Exception exQ) {
                // Duplicate-key messages were already shown by the rate helpers; other messages,
                // including a declined close prompt, are shown here before rollback.
                if (!(exQ.Message.Contains("KEY"))) {
                    TxMessageDialog.Show("Transaction abort. Exceptions were found:" + exQ.Message, "Contract Finalization");
                }
                // Rolls back every change of this run, including service closes confirmed by the
                // user.
                trans.Rollback();
            }
            finally {
                // Turns the database layer's dialogs back on.
                Database.showErrorMessage = true;
            }
            return bRet;

        }
        /// <summary>
        /// Creates the customer row from CP in one batch and returns its CM03_CUST id; the batch
        /// inserts CM03, captures the id, optionally adds and links a contact, then selects the new
        /// row back.
        /// </summary>
        private int CreateCustomer(System.Data.SqlClient.SqlTransaction trans) {
            string strField = "", strValue = "";
            // Appends required bit columns from the control tables to the column list, each with
            // value 1, so the insert satisfies them.
            GetRequiredBitField("CM03", ref strField, ref strValue);
            string strFirstName = "";
            string strLastName = "";
            
            // The contact is split at the first space: "Mary Ann Lee" gives first name "Mary" and
            // last name "Ann Lee"; "Mary" alone gives first name "Mary" and an empty last name.
            if(CP.Contact.IndexOf(" ") == -1){
                strFirstName = CP.Contact.Replace("'", "''");
            } else {
                strFirstName = CP.Contact.Substring(0, CP.Contact.IndexOf(" ")).Replace("'", "''");
                strLastName = CP.Contact.Substring(CP.Contact.IndexOf(" ") + 1).Replace("'", "''");
            }

            // Fixed literals set CM03_BILLTO 1, CM03_SURCHARGEEXEMPTION 0, CM03_NATIONAL 0 and
            // CM03_GLOB 1; a sales rep of 0 becomes null. @CUSTOMER takes @@IDENTITY straight
            // after the insert, before any contact insert can change it.
            string strSQU = "DECLARE @CUSTOMER As INT \r\n" +
                            "DECLARE @PCONTACT As INT\r\n" +
                            "INSERT INTO CM03(CM03_NAME, CM03_ADD1,CM03_CITY, CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX,CM03_AGRE,CM03_ADTE, " +
                            "CM03_BILLTO,CM03_SURCHARGEEXEMPTION,CM03_NATIONAL,CM03_GLOB, CM03_PONUM,CM03_SREP,CM03_ADDVERI" + strField + ")\r\n" +
                            "Values('" + CP.Name.Replace("'", "''") +
                            "','" + CP.Address1.Replace("'", "''") + "','" + CP.City.Replace("'", "''") + "','" + CP.State.Replace("'", "''") + "','" +
                            CP.ZipCode.Replace("'", "''") + "','" + CP.PhoneNumber.Replace("'", "''") + "','" + CP.FaxNumber.Replace("'", "''") + "','" +
                            _contractnumb + "','" + _contractdate.ToShortDateString() + "',1,0,0,1,'" + _ponum.Replace("'", "''") + "'," + 
                            (this._salerep == 0 ? "null" : this._salerep.ToString()) + "," + (CP.AddVeri ? "1" : "0") + strValue + ")\r\n" +
                            "Set @CUSTOMER=@@IDENTITY ";
            // A contact row is added only when the trimmed contact is nonblank; a contact of only
            // spaces is split above but never inserted.
            if (CP.Contact.Trim().Length > 0) {
                strSQU = strSQU + " Insert into CC01(CC01_CUST,CC01_FNAME,CC01_LNAME,CC01_PHON,CC01_EMAIL) " +
                                   "Values(@CUSTOMER,'" + strFirstName + "','" + strLastName + "','" + CP.PhoneNumber.Replace("'", "''") + "','" + CP.Email.Replace("'", "''") +
                                "') " +
                                "Set @PCONTACT=@@IDENTITY  " +
                                "Update CM03 set CM03_CONT=@PCONTACT where CM03_CUST= @CUSTOMER";
            }
            // Selecting the row back returns the identity to C# through the result set, under the
            // same transaction.
            strSQU = strSQU + " Select * from CM03 where CM03_CUST=@CUSTOMER";
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQU, "Tables", trans).Tables["Tables"];
            // Company defaults from SY03 then overwrite fields on the new row, e.g. CM03_BILLTO
            // when SY03_BILLTO was set.
            UpdateCustomerSpecialField(int.Parse(dt.Rows[0]["CM03_CUST"].ToString()), trans);
            return int.Parse(dt.Rows[0]["CM03_CUST"].ToString());
        }
        /// <summary>
        /// Creates a site under the given customer from CS and returns its site number; the batch
        /// inserts CM04, optionally adds and links a contact, then selects the row back.
        /// </summary>
        private int CreateSite(int cust, System.Data.SqlClient.SqlTransaction trans) {
            string strField = "", strValue = "";
            // Required bit columns for CM04 are appended the same way as for CM03.
            GetRequiredBitField("CM04",ref strField,  ref strValue);
            string strFirstName = "";
            string strLastName = "";

            // Same first-space split as CreateCustomer: "Mary Ann Lee" gives "Mary" and "Ann Lee".
            if (CS.Contact.IndexOf(" ") == -1) {
                strFirstName = CS.Contact.Replace("'", "''");
            } else {
                strFirstName = CS.Contact.Substring(0, CS.Contact.IndexOf(" ")).Replace("'", "''");
                strLastName = CS.Contact.Substring(CS.Contact.IndexOf(" ") + 1).Replace("'", "''");
            }

            // Site numbers are per customer: existing sites 1 and 3 give @SITE 4, no sites give 1.
            // CS.Address1 is stored in CM04_ADD2 and CS.Addrnum goes in unquoted as a number.
            string strSQU = "DECLARE @SITE AS INT \r\n" +
                            "DECLARE @PCONTACT As INT\r\n" +
                            "SET @SITE = (SELECT isnull(max(CM04_SITE),0)  FROM CM04 WHERE CM04_CUST = " + cust.ToString() + ") + 1    \r\n" +   
			                "-- Insert new site    \r\n" +
			                "INSERT INTO CM04(CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2,CM04_CITY, CM04_STAT, CM04_PZIP, CM04_PHON, CM04_FAX,CM04_AGRE,CM04_ADTE" +
                            ",CM04_ANUM,CM04_UNIT,CM04_SPFX,CM04_ROAD,CM04_NESW,CM04_PONUM, CM04_SREP" + strField + ")\r\n" +
                            "Values(" + cust.ToString() + ",@SITE,'" + CS.Name.Replace("'", "''") +
                            "','" + CS.Address1.Replace("'", "''") + "','" + CS.City.Replace("'", "''") + "','" + CS.State.Replace("'", "''") + "','" +
                            CS.ZipCode.Replace("'", "''") + "','" + CS.PhoneNumber.Replace("'", "''") + "','" + CS.FaxNumber.Replace("'", "''") + "','" +
                            _contractnumb + "','" + _contractdate.ToShortDateString() + "'," + CS.Addrnum.ToString() + ",'" +
                            CS.Unit.Replace("'", "''") + "','" + CS.Pref.Replace("'", "''") + "','" + CS.Street.Replace("'", "''") + "','" + CS.Direction.Replace("'", "''") + "','" + _ponum.Replace("'", "''") + "'," +
                            (this._salerep == 0 ? "null" : this._salerep.ToString()) + strValue + ")";
            // The site contact carries both customer and site, and the site row is linked to it
            // through @@IDENTITY.
            if (CS.Contact.Trim().Length > 0) {
                strSQU = strSQU + " Insert into CC01(CC01_CUST,CC01_SITE,CC01_FNAME,CC01_LNAME,CC01_PHON,CC01_EMAIL) " + 
                                   "Values(" + cust.ToString() + ",@SITE,'" + strFirstName + "','" + strLastName + "','" + CS.PhoneNumber.Replace("'", "''") + 
                                   "','" + CS.Email.Replace("'", "''") + "') " +
                                   "Set @PCONTACT=@@IDENTITY  " +
                                   "Update CM04 set CM04_CONT=@PCONTACT where CM04_CUST= " + cust.ToString() + " and Cm04_SITE=@SITE";
            }
            // Selecting the row back hands the new site number to C#.
            strSQU = strSQU + " Select * from CM04 where CM04_CUST=" + cust.ToString() + " and CM04_SITE= @SITE ";
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQU, "Tables", trans).Tables["Tables"];
            // Applies SY03 currency and tax jurisdiction defaults to the new site.
            UpdateSiteSpecialField(cust, int.Parse(dt.Rows[0]["CM04_SITE"].ToString()), trans);
            return int.Parse(dt.Rows[0]["CM04_SITE"].ToString());
        }
        /// <summary>
        /// Moves contracts off the prospect in two updates keyed on the originally loaded ids. For
        /// example, prospect 12 with contracts on prospect sites 1 and 2, finalizing site 1: site-1
        /// contracts get customer and site, then both get the customer.
        /// </summary>
        private void UpdateContractInfo(int cust, int site, System.Data.SqlClient.SqlTransaction trans) {
            // First update: contracts of the same prospect (or customer) on the same prospect site
            // receive the new customer and site, and both prospect columns are cleared.
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CONTH set CONTH_CUST=" + cust.ToString() + ",CONTH_SITE=" + site.ToString() + ",CONTH_PROSPECT=null,CONTH_PROSSITE=null where " +
                                         (_customer == 0? "CONTH_PROSPECT=" + _prospect.ToString() : "CONTH_CUST=" + _customer.ToString()) +
                                         " and CONTH_PROSSITE=" + _prospectsite.ToString(),trans);
             // Second update: every remaining contract of that prospect or customer receives the
             // new customer and loses its prospect id, but keeps its prospect site.
             dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CONTH set CONTH_CUST=" + cust.ToString() + ",CONTH_PROSPECT=null where " +
                                         (_customer == 0? "CONTH_PROSPECT=" + _prospect.ToString() : "CONTH_CUST=" + _customer.ToString()),trans);
        }

        /// <summary>
        /// Copies prospect notes onto the new records; it must run before CP and CS are reset
        /// because its filters use their original ids.
        /// </summary>
        private void CopyProspectNotes(int cust, int site, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            // Site notes are copied only when no real site existed, reading CN04P rows owned by
            // the prospect, or by the customer when the prospect site already hung under one.
            if (CS.Site == 0)
            {
                // CN04P -> CN04
                strSQL = "Insert Into CN04 (CN04_CUST,CN04_SITE,CN04_DATE,CN04_USER,CN04_TYPE,CN04_FWUP,CN04_PURG,CN04_DATA,CN04_SUBJ)\r\n" +
                        "Select " + cust.ToString() + "," + site.ToString() + ", CN04_DATE,CN04_USER, CN04_TYPE,CN04_FWUP,CN04_PURG,CN04_DATA,CN04_SUBJ\r\n" +
                       "From CN04P where " + (CS.Customer == 0 ? " CN04_PROSPECT = " + CS.Prospect.ToString() : "CN04_CUST = " + CS.Customer.ToString()) + 
                       " and CN04_SITE= " + CS.ProspectSite.ToString();
                dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
            }
            // Customer-level notes are copied from CN03P only when the prospect had no customer
            // yet.
            if (CP.Customer == 0)
            {
                // The new customer id is written in place of the prospect id; dates, user, type
                // and text are copied unchanged.
                strSQL = "Insert Into CN03 (CN03_CUST,CN03_DATE,CN03_USER,CN03_TYPE,CN03_FWUP,CN03_PURG,CN03_DATA,CN03_SUBJ)\r\n" +
                        "Select " + cust.ToString() + ",CN03_DATE,CN03_USER, CN03_TYPE,CN03_FWUP,CN03_PURG,CN03_DATA,CN03_SUBJ\r\n" +
                        "From CN03P where CN03_PROSPECT = " + CP.Prospect.ToString();
                dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
            }
        }
        // remove unused prospect information
        private void RemoveProspectInfo(int cust, System.Data.SqlClient.SqlTransaction trans) {
            // Removes the prospect's customer-level notes, which CopyProspectNotes has already
            // copied when they applied.
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Delete from  CN03P  where CN03_PROSPECT=" + CP.Prospect, trans);
            // A prospect without a customer is dismantled; otherwise only the converted prospect
            // site is cleaned up.
            if (CP.Customer == 0) {
                // Deletes the converted site's prospect notes (already copied), then hands the
                // notes of the prospect's other sites to the new customer.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("Delete from  CN04P  where CN04_PROSPECT=" + CP.Prospect + " and CN04_SITE=" + CS.ProspectSite + " Update CN04P set CN04_CUST=" + cust.ToString() + ", CN04_PROSPECT=null where CN04_PROSPECT=" + CP.Prospect, trans);
                // UpdateContractInfo runs earlier in the same transaction, so this existence check
                // sees contracts already moved off the prospect.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("if not exists (Select * from CONTH where CONTH_PROSPECT=" + CP.Prospect + " and CONTH_PROSSITE=" + CS.ProspectSite + " ) begin Delete from  CONTSITE  where CONTSITE_PROSPECT=" + CP.Prospect + " and CONTSITE_SITE=" + CS.ProspectSite + " end", trans);
                // Remaining prospect sites are kept but moved under the new customer.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("if exists (Select * from CONTSITE where CONTSITE_PROSPECT=" + CP.Prospect + " ) begin Update CONTSITE set CONTSITE_PROSPECT=null, CONTSITE_CUST=" + cust.ToString() + " where CONTSITE_PROSPECT= " + CP.Prospect + "  end", trans);
                // The prospect row itself is removed once no contract refers to it.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("if not exists (Select * from CONTH where CONTH_PROSPECT=" + CP.Prospect + " ) begin Delete from  CONTPROSPECT  where CONTPROSPECT_PROSPECT=" + CP.Prospect + " end", trans);
            }
            else {
                // For an existing customer, only the converted prospect site's notes are removed.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("Delete from  CN04P  where CN04_CUST=" + CP.Customer + " and CN04_SITE=" + CS.ProspectSite, trans);
                // The prospect site row is removed once no contract of that customer still refers
                // to it.
                dbMELTEREN_COMP.ExcuteSqlNonQuery("if not exists (Select * from CONTH where CONTH_CUST=" + CP.Customer + " and CONTH_PROSSITE=" + CS.ProspectSite + " ) begin Delete from  CONTSITE  where CONTSITE_CUST=" + CP.Customer + " and CONTSITE_SITE=" + CS.ProspectSite + " end", trans);
            }
        }
        /// <summary>
        /// Creates one CM05 service per detail line whose CONTD_SERV is null and writes the new
        /// number back to the line; lines that already have a service are left alone, so a second
        /// call adds nothing for them.
        /// </summary>
        private void CreateService(int cust, int site, System.Data.SqlClient.SqlTransaction trans) {
            string strField = "", strValue = "";
            // CM05_COMP, CM05_COWN and CM05_POREQ are listed explicitly in the insert below, so
            // GetRequiredBitField leaves them out.
            GetRequiredBitField("CM05", ref strField, ref strValue);
            string strSQL = "";
            DataTable dtContractDetail = new DataTable();
            DataTable dt;
            // The join to the header supplies the contract number and dates for each service.
            dt = dbMELTEREN_COMP.GetDataSet("Select * from CONTD left outer join CONTH on CONTH_ID=CONTD_LINK where CONTD_SERV is null and  CONTD_LINK=" + _contract.ToString(), "Tables", trans).Tables["Tables"];
            foreach (DataRow dr in dt.Rows) {
                // Each service number is the customer-site maximum plus 1: services 1 and 2 give
                // 3, and the next line in the loop sees 3 and gets 4.
                strSQL = "DECLARE @SERV As INT SET @SERV = (SELECT isnull(max(CM05_SERV),0)  FROM CM05 WHERE CM05_CUST = " + cust.ToString() + " AND CM05_SITE = " + site.ToString() + ") + 1    \r\n" +
			                "-- Insert new service    \r\n" +
			                "INSERT INTO CM05(CM05_CUST,CM05_SITE,CM05_SERV,CM05_TYPE,CM05_SIZE,CM05_UOM,CM05_QTY,CM05_COMP,CM05_COWN,CM05_WEEK,CM05_MAXL,CM05_WDFREQ,\r\n                                                CM05_DEMDAYS,CM05_DEMRATE,CM05_POREQ,CM05_NOT1,CM05_EFFD,CM05_SDTE,CM05_BDTE,CM05_AGRE,\tCM05_ADTE,CM05_GDTE,CM05_XDTE,CM05_PONUM" + strField + ")\r\n" +
                            "Values(" + cust.ToString() + "," + site.ToString() + ",@SERV,'" + dr["CONTD_TYPE"].ToString().Replace("'", "''") + "'," + dr["CONTD_SIZE"].ToString() + ",\r\n" +
                            "'" + dr["CONTD_UOM"].ToString().Replace("'", "''") + "'," + dr["CONTD_QTY"].ToString() + ",cast('" + dr["CONTD_COMP"].ToString() + "' as bit),cast('" + dr["CONTD_COWN"].ToString() + "' as bit)," + dr["CONTD_WEEK"].ToString() + ",";
                // A CONTD_WEEK of 99 or 0 stores 0 in CM05_MAXL; any other week stores the line's
                // CONTD_MAXL.
                strSQL = strSQL + ((dr["CONTD_WEEK"].ToString() == "99" || dr["CONTD_WEEK"].ToString() == "0") ? "0," : dr["CONTD_MAXL"].ToString() + ",");
                // CM05_EFFD takes the effective date; start, billing and agreement dates take the
                // start date; CM05_GDTE takes the guaranteed date or the start date when null;
                // CM05_XDTE takes the expiry date or null.
                strSQL = strSQL + "\r\n" + (dr["CONTD_WDFREQ"] == System.DBNull.Value ? "null" : dr["CONTD_WDFREQ"].ToString()) + "," + dr["CONTD_DEMDAYS"].ToString() + "," + dr["CONTD_DEMRATE"].ToString() + ",cast('" +
                            dr["CONTD_POREQ"].ToString() + "' as bit),'" + dr["CONTD_NOTE1"].ToString().Replace("'", "''") + "','" + dr["CONTH_EFFCDATE"].ToString() + "','" + dr["CONTH_STARTDATE"].ToString() + "','" + dr["CONTH_STARTDATE"].ToString() + "','" +
                            CommonUtility.CheckSingleQuotation(dr["CONTH_NUMB"].ToString()) + "','" + dr["CONTH_STARTDATE"].ToString() + "'," + (dr["CONTH_GUARANTEEDDATE"] == System.DBNull.Value ? "'" + dr["CONTH_STARTDATE"].ToString() + "'" : "'" + dr["CONTH_GUARANTEEDDATE"].ToString() + "'") + "," +
                            (dr["CONTH_EXPIRYDATE"] == System.DBNull.Value ? "null" : "'" + dr["CONTH_EXPIRYDATE"].ToString() + "'") + ",'" + _ponum.Replace("'", "''") + "'" + strValue + ")\r\n" +
                            "UPDATE CONTD set CONTD_SERV=@SERV where CONTD_ID=" +  dr["CONTD_ID"].ToString() + " \r\n" +
                            "Select * from CM05 where CM05_CUST=" + cust.ToString() + " and CM05_SITE= " + site.ToString() + " and  CM05_SERV=@SERV ";
                // Runs the insert, the CONTD update and the select as one batch under the
                // transaction.
                dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans);
            }

        }
        /// <summary>
        /// Returns the service number on the given detail line, or 0 when the line is missing or
        /// has no service, since isnull maps null to 0.
        /// </summary>
        private int GetReplacedServ(int contd_id_orig, System.Data.SqlClient.SqlTransaction trans) {
            int ret = 0;
            DataTable dt = dbMELTEREN_COMP.GetDataSet("select isnull(CONTD_SERV,0) as CONTD_SERV from CONTD where CONTD_ID= " + contd_id_orig.ToString(), "Tables", trans).Tables["Tables"];
            if (dt.Rows.Count > 0) {
                ret = (int)dt.Rows[0]["CONTD_SERV"];
             }
             return ret;
        }
        /// <summary>
        /// Creates a service for one detail line, taking customer and site from its contract
        /// header; unlike CreateService it does not filter on a null CONTD_SERV, so the line's
        /// service number is replaced.
        /// </summary>
        private void CreateServiceByID(int contd_id, System.Data.SqlClient.SqlTransaction trans) {
            string strField = "", strValue = "";
            // Required CM05 bit columns are appended as in CreateService.
            GetRequiredBitField("CM05", ref strField, ref strValue);
            string strSQL = "";
            DataTable dtContractDetail = new DataTable();
            DataTable dt;
            dt = dbMELTEREN_COMP.GetDataSet("Select * from CONTD left outer join CONTH on CONTH_ID=CONTD_LINK where CONTD_ID=" + contd_id.ToString(), "Tables", trans).Tables["Tables"];
            // The line must exist; an empty result throws before anything is written.
            DataRow dr = dt.Rows[0];
            // The service number is the maximum for the header's customer and site plus 1.
            strSQL = "DECLARE @SERV As INT SET @SERV = (SELECT isnull(max(CM05_SERV),0)  FROM CM05 WHERE CM05_CUST = " + dr["CONTH_CUST"].ToString() + " AND CM05_SITE = " + dr["CONTH_SITE"].ToString() + ") + 1    \r\n" +
                    "-- Insert new service    \r\n" +
                    "INSERT INTO CM05(CM05_CUST,CM05_SITE,CM05_SERV,CM05_TYPE,CM05_SIZE,CM05_UOM,CM05_QTY,CM05_COMP,CM05_COWN,CM05_WEEK,CM05_MAXL,CM05_WDFREQ,\r\n                                            CM05_DEMDAYS,CM05_DEMRATE,CM05_POREQ,CM05_NOT1,CM05_EFFD,CM05_SDTE,CM05_BDTE,CM05_AGRE,\tCM05_ADTE,CM05_GDTE,CM05_XDTE,CM05_PONUM" + strField + ")\r\n" +
                "Values(" + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + ",@SERV,'" + dr["CONTD_TYPE"].ToString().Replace("'", "''") + "'," + dr["CONTD_SIZE"].ToString() + ",\r\n" +
                "'" + dr["CONTD_UOM"].ToString().Replace("'", "''") + "'," + dr["CONTD_QTY"].ToString() + ",cast('" + dr["CONTD_COMP"].ToString() + "' as bit),cast('" + dr["CONTD_COWN"].ToString() + "' as bit)," + dr["CONTD_WEEK"].ToString() + ",";
            // Week 99 or 0 stores 0 in CM05_MAXL, as in CreateService.
            strSQL = strSQL + ((dr["CONTD_WEEK"].ToString() == "99" || dr["CONTD_WEEK"].ToString() == "0") ? "0," : dr["CONTD_MAXL"].ToString() + ",");
            // Dates follow CreateService: guaranteed date falls back to the start date and a null
            // expiry stays null.
            strSQL = strSQL + "\r\n" + (dr["CONTD_WDFREQ"] == System.DBNull.Value ? "null" : dr["CONTD_WDFREQ"].ToString()) + "," + dr["CONTD_DEMDAYS"].ToString() + "," + dr["CONTD_DEMRATE"].ToString() + ",cast('" +
                        dr["CONTD_POREQ"].ToString() + "' as bit),'" + dr["CONTD_NOTE1"].ToString().Replace("'", "''") + "','" + dr["CONTH_EFFCDATE"].ToString() + "','" + dr["CONTH_STARTDATE"].ToString() + "','" + dr["CONTH_STARTDATE"].ToString() + "','" +
                        CommonUtility.CheckSingleQuotation(dr["CONTH_NUMB"].ToString()) + "','" + dr["CONTH_STARTDATE"].ToString() + "'," + (dr["CONTH_GUARANTEEDDATE"] == System.DBNull.Value ? "'" + dr["CONTH_STARTDATE"].ToString() + "'" : "'" + dr["CONTH_GUARANTEEDDATE"].ToString() + "'") + "," +
                        (dr["CONTH_EXPIRYDATE"] == System.DBNull.Value ? "null" : "'" + dr["CONTH_EXPIRYDATE"].ToString() + "'") + ",'" + _ponum.Replace("'", "''") + "'" + strValue + ")\r\n" +
                        "UPDATE CONTD set CONTD_SERV=@SERV where CONTD_ID=" + contd_id.ToString() + " \r\n" +
                        "Select * from CM05 where CM05_CUST=" + dr["CONTH_CUST"].ToString() + " and CM05_SITE= " + dr["CONTH_SITE"].ToString() + " and  CM05_SERV=@SERV ";
            // The batch also sets CONTD_SERV on this line to the new number, which the rate step
            // then reads.
            dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans);
        }
        /// <summary>
        /// Ends a service for a detail line: action 2 ends the line's own service, action 3 ends
        /// the service on the line it replaces.
        /// </summary>
        private void CloseServiceByID(int contd_id, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            DataTable dtContractDetail = new DataTable();
            DataTable dt;
            // isCurrentClosed is true when the line's own service already has an end date,
            // isReplacedClosed when the original line's service has one; SERV_OLD is the original
            // line's service number.
            dt = dbMELTEREN_COMP.GetDataSet("Select case when CM05.CM05_EDTE is null then cast(0 as bit) else cast(1 as bit) end as isCurrentClosed,\r\n"+
                                        "case when CM05_2.CM05_EDTE is null then cast(0 as bit) else cast(1 as bit) end as isReplacedClosed,\r\n"+ 
                                        "CONTD.*,CONTH.*, D2.CONTD_SERV AS SERV_OLD \r\n" +
                                        "from CONTD \r\n" +
                                        "left outer join CONTH on CONTH_ID=CONTD.CONTD_LINK \r\n" +
                                        "left outer join CONTD D2 on D2.CONTD_ID=CONTD.CONTD_ORIGINALID \r\n" +
                                        "left join CM05 on CM05.CM05_CUST=CONTH_CUST and CM05.CM05_SITE=CONTH_SITE and CM05.CM05_SERV=CONTD.CONTD_SERV\r\n" +
                                        "left join CM05 CM05_2 on CM05_2.CM05_CUST=CONTH_CUST and CM05_2.CM05_SITE=CONTH_SITE and CM05_2.CM05_SERV=D2.CONTD_SERV\r\n" + 
                                        "where CONTD.CONTD_ID=" + contd_id.ToString(), "Tables", trans).Tables["Tables"];
            // The line must exist; an empty result throws.
            DataRow dr = dt.Rows[0];
            // Action 2 targets the service named by CONTD_SERV on this line.
            if ((int)dr["CONTD_ACTION"] == 2) {
                if ((bool)dr["isCurrentClosed"]) {
                    // Answering No throws, which makes the calling finalize method show the
                    // message and roll back everything; Yes overwrites the existing close data.
                    if(TxMessageDialog.Show("The service to be closed (" + dr["CONTH_CUST"].ToString()  + " - " + dr["CONTH_SITE"].ToString()  + " - " + dr["CONTD_SERV"].ToString()  + ") is already closed, do you update the existed close information?", "Close Service", MessageBoxButtons.YesNo) == DialogResult.No){
                        throw new Exception("Service already closed.");
                    }
                }
                // The end date is the contract start date; the stop reason and reinstatement date
                // are written or set to null.
                strSQL = " UPDATE CM05 set CM05_EDTE='" + dr["CONTH_STARTDATE"].ToString() +
                         "',CM05_ECOD=" + (dr["CONTD_STOPREASON"] == System.DBNull.Value ? "null" : "'" + dr["CONTD_STOPREASON"].ToString().Replace("'", "''") + "'") +
                         ", CM05_REINSDATE = " + (dr["CONTD_REINSTATEDTE"] == System.DBNull.Value ? "null" : "'" + dr["CONTD_REINSTATEDTE"].ToString() + "'") +
                        " where CM05_CUST=" + dr["CONTH_CUST"].ToString() + "  and CM05_SITE=" + dr["CONTH_SITE"].ToString() + " and CM05_SERV= " + dr["CONTD_SERV"].ToString() + " \r\n" +
                        "Select * from CM05 where CM05_CUST=" + dr["CONTH_CUST"].ToString() + " and CM05_SITE= " + dr["CONTH_SITE"].ToString() + " and  CM05_SERV=" + dr["CONTD_SERV"].ToString();
            }
            else if ((int)dr["CONTD_ACTION"] == 3) {
                // Action 3 targets the replaced service SERV_OLD, prompting first if it already
                // has an end date.
                if ((bool)dr["isReplacedClosed"]) {
                    if (TxMessageDialog.Show("The service to be replaced (" + dr["CONTH_CUST"].ToString() + " - " + dr["CONTH_SITE"].ToString() + " - " + dr["SERV_OLD"].ToString() + ") is already closed, do you update the existed close information?", "Close Service", MessageBoxButtons.YesNo) == DialogResult.No) {
                        throw new Exception("Service already closed.");
                    }
                }
                // Only SERV_OLD is updated; the trailing select reads the line's current service.
                strSQL = " UPDATE CM05 set CM05_EDTE='" + dr["CONTH_STARTDATE"].ToString() +
                         "',CM05_ECOD=" + (dr["CONTD_STOPREASON"] == System.DBNull.Value ? "null" : "'" + dr["CONTD_STOPREASON"].ToString().Replace("'", "''") + "'") +
                         ", CM05_REINSDATE = " + (dr["CONTD_REINSTATEDTE"] == System.DBNull.Value ? "null" : "'" + dr["CONTD_REINSTATEDTE"].ToString() + "'") +
                        " where CM05_CUST=" + dr["CONTH_CUST"].ToString() + "  and CM05_SITE=" + dr["CONTH_SITE"].ToString() + " and CM05_SERV= " + dr["SERV_OLD"].ToString() + " \r\n" +
                        "Select * from CM05 where CM05_CUST=" + dr["CONTH_CUST"].ToString() + " and CM05_SITE= " + dr["CONTH_SITE"].ToString() + " and  CM05_SERV=" + dr["CONTD_SERV"].ToString();
            }
            // Runs the update under the shared transaction.
            dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans);
        }
        /// <summary>
        /// Copies rate-column rates into CM09 (material) or CM19 (activity) for every detail line
        /// that already has a service, using the given customer and site.
        /// </summary>
        private void CreateServiceRate(int cust, int site, DataTable dtSelectedRate, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            bool bOK = true;
            // One row per detail line, rate column and code whose rate is not null; the inner
            // joins keep only columns whose service type matches the line's CONTD_TYPE.
            strSQL = "Select  distinct  CONTH_ID,CONTD_ID,CONTD_SERV,CONTCOL_TYPE,CONTCOL_NUMB,CONTCOLA_MATLCODE, CONTCOLA_ACTICODE,CM12_UNIT, CONTRATE_UOM,CONTRATE_RATE,CONTH_STARTDATE,CONTCOL_CAPTYPE,CONTRATE_CAP\r\n"+
                     "from CONTD \r\n"+
                     "inner join CONTH on CONTH_ID=CONTD_LINK \r\n"+
		             "inner join CONTCOL on CONTD_LINK=CONTCOL_LINK\t\t\t\t\t        \r\n"+
                     "inner join CONTCOLA on CONTCOLA_LINK=CONTCOL_LINK and CONTCOLA_NUMB=CONTCOL_NUMB\r\n"+
                     "inner join CONTCOLSTYPECONT on CONTCOLSTYPECONT_LINK=CONTCOLA_LINK and  CONTCOLSTYPECONT_STYPENUMBER = CONTCOLA_STYPENUMBER and CONTD_TYPE=CONTCOLSTYPECONT_TYPE \r\n"+
		             "inner join CONTRATE on CONTRATE_DETAILLINK = CONTD_ID  and CONTRATE_COLUMNLINK=CONTCOL_LINK and  CONTRATE_NUMB=CONTCOL_NUMB\r\n"+
                     "left outer join CM12  on CM12_CODE=CONTCOLA_ACTICODE\r\n" +
                     "where CONTD_SERV is not null and  CONTRATE_RATE is not null and CONTD_LINK=" + _contract.ToString();
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans).Tables["Tables"];
            foreach (DataRow dr in dt.Rows) {
                strSQL = "";
                bOK = true;
                // An empty selection table lets every rate row through.
                if (dtSelectedRate.Rows.Count > 0) {
                    // drSelected finds any selection entry for this contract, line, code type and
                    // code, at any rate number.
                    DataRow[] drSelected = dtSelectedRate.Select(" CONTH_ID = " + dr["CONTH_ID"].ToString() + " AND CONTD_ID = " + dr["CONTD_ID"].ToString() +
                                                                 " AND CODETYPE = '" + dr["CONTCOL_TYPE"].ToString().Replace("'", "''") + "'" +
                                                                 (dr["CONTCOL_TYPE"].ToString()== "M" ? " AND CODE='" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "'" : " AND CODE='" + dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'"));
                    // drNonSelected narrows the same search to this row's rate number.
                    DataRow[] drNonSelected = dtSelectedRate.Select(" CONTH_ID = " + dr["CONTH_ID"].ToString() + " AND CONTD_ID = " + dr["CONTD_ID"].ToString() +
                                                                 " AND CODETYPE = '" + dr["CONTCOL_TYPE"].ToString().Replace("'", "''") + "'" +
                                                                 (dr["CONTCOL_TYPE"].ToString() == "M" ? " AND CODE='" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "'" : " AND CODE='" + dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'")+
                                                                 " AND RATENUM=" + dr["CONTCOL_NUMB"].ToString());

                    // A code with selections is inserted only for the chosen rate numbers:
                    // selected RATENUM 2 lets column 2 through and skips column 1. A code with no
                    // entry at all is inserted.
                    if (drSelected.Count() > 0 && drNonSelected.Count() == 0) {
                        bOK = false;
                    }
                }
                if (bOK) {
                    // Type M is a material rate stored in CM09; any other type is an activity rate
                    // stored in CM19.
                    if (dr["CONTCOL_TYPE"].ToString() == "M") {
                        try {
                            // Material rates take unit of measure, cap type and cap from the rate
                            // columns, null when missing, and the start date as effective date.
                            strSQL = "  Insert into CM09(CM09_CUST,CM09_SITE,CM09_SERV,CM09_MATL,CM09_UOM,CM09_RATE,CM09_EFFD,CM09_TYPE,CM09_CAP)\r\n" +
                                        "Values( " + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ",'" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "', " +
                                        (dr["CONTRATE_UOM"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATE_UOM"].ToString().Replace("'", "''") + "'") + "," +
                                        dr["CONTRATE_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "'," +
                                        (dr["CONTCOL_CAPTYPE"] == System.DBNull.Value ? "null" : "'" + dr["CONTCOL_CAPTYPE"].ToString().Replace("'", "''") + "'") + "," +
                                        (dr["CONTRATE_CAP"] == System.DBNull.Value ? "null" : dr["CONTRATE_CAP"].ToString()) + ")";
                            dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                        }
                        catch (Exception exQ) {
                            // A duplicate-key error gets a dialog naming customer, site, service,
                            // code and date, then is rethrown so the caller rolls back without a
                            // second dialog.
                            if (exQ.Message.Contains("KEY")) {
                                TxMessageDialog.Show("Material rate already exist.(" + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTCOLA_MATLCODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                            }
                            throw exQ;
                        }
                    }
                    else {
                        try {
                            // Activity rates take their unit from CM12 for the activity code, or
                            // null when no CM12 row matches.
                            strSQL = "  Insert into CM19(CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV,CM19_UNIT,CM19_RATE,CM19_EFFD)\r\n" +
                                        "Values( " + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", '" +
                                        dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'," + (dr["CM12_UNIT"] == System.DBNull.Value ? "null" : "'" + dr["CM12_UNIT"].ToString().Replace("'", "''") + "'") + ", " +
                                        dr["CONTRATE_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "')";
                            dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                        }
                        catch (Exception exQ) {
                            // Duplicate activity rates get their own dialog before the exception
                            // reaches the caller.
                            if (exQ.Message.Contains("KEY")) {
                                TxMessageDialog.Show("Activity rate already exist.(" + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTCOLA_ACTICODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                            }
                            throw exQ;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Same as CreateServiceRate but for a single detail line, with customer and site taken
        /// from the line's contract header.
        /// </summary>
        private void CreateServiceRateByID(int contd_id, DataTable dtSelectedRate, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            bool bOK = true;
            // The query matches CreateServiceRate's but filters on CONTD_ID and adds CONTH_CUST
            // and CONTH_SITE.
            strSQL = "Select  distinct  CONTH_ID,CONTH_CUST, CONTH_SITE,CONTD_ID,CONTD_SERV,CONTCOL_TYPE,CONTCOL_NUMB,CONTCOLA_MATLCODE, CONTCOLA_ACTICODE,CM12_UNIT, CONTRATE_UOM,CONTRATE_RATE,CONTH_STARTDATE,CONTCOL_CAPTYPE,CONTRATE_CAP\r\n"+
                     "from CONTD \r\n"+
                     "inner join CONTH on CONTH_ID=CONTD_LINK \r\n"+
		             "inner join CONTCOL on CONTD_LINK=CONTCOL_LINK\t\t\t\t\t        \r\n" +
                     "inner join CONTCOLA on CONTCOLA_LINK=CONTCOL_LINK and CONTCOLA_NUMB=CONTCOL_NUMB\r\n"+
                     "inner join CONTCOLSTYPECONT on CONTCOLSTYPECONT_LINK=CONTCOLA_LINK and  CONTCOLSTYPECONT_STYPENUMBER = CONTCOLA_STYPENUMBER and CONTD_TYPE=CONTCOLSTYPECONT_TYPE \r\n"+
		             "inner join CONTRATE on CONTRATE_DETAILLINK = CONTD_ID  and CONTRATE_COLUMNLINK=CONTCOL_LINK and  CONTRATE_NUMB=CONTCOL_NUMB\r\n"+
                     "left outer join CM12  on CM12_CODE=CONTCOLA_ACTICODE\r\n" +
                     "where CONTD_SERV is not null and  CONTRATE_RATE is not null and CONTD_ID=" + contd_id.ToString();
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans).Tables["Tables"];
            foreach (DataRow dr in dt.Rows) {
                strSQL = "";
                bOK = true;
                // The selection rule matches CreateServiceRate: a code with selected rate numbers
                // is inserted only at those numbers.
                if (dtSelectedRate.Rows.Count > 0) {
                    DataRow[] drSelected = dtSelectedRate.Select(" CONTH_ID = " + dr["CONTH_ID"].ToString() + " AND CONTD_ID = " + dr["CONTD_ID"].ToString() +
                                                                 " AND CODETYPE = '" + dr["CONTCOL_TYPE"].ToString().Replace("'", "''") + "'" +
                                                                 (dr["CONTCOL_TYPE"].ToString()== "M" ? " AND CODE='" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "'" : " AND CODE='" + dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'"));
                    DataRow[] drNonSelected = dtSelectedRate.Select(" CONTH_ID = " + dr["CONTH_ID"].ToString() + " AND CONTD_ID = " + dr["CONTD_ID"].ToString() +
                                                                 " AND CODETYPE = '" + dr["CONTCOL_TYPE"].ToString().Replace("'", "''") + "'" +
                                                                 (dr["CONTCOL_TYPE"].ToString() == "M" ? " AND CODE='" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "'" : " AND CODE='" + dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'") + 
                                                                 " AND RATENUM=" + dr["CONTCOL_NUMB"].ToString());

                    // Skips this rate number because other numbers were selected for the same
                    // code.
                    if (drSelected.Count() > 0 && drNonSelected.Count() == 0) {
                        bOK = false;
                    }
                }
                if (bOK) {
                    // Type M goes to CM09, any other type to CM19.
                    if (dr["CONTCOL_TYPE"].ToString() == "M") {
                        try {
                            strSQL = "  Insert into CM09(CM09_CUST,CM09_SITE,CM09_SERV,CM09_MATL,CM09_UOM,CM09_RATE,CM09_EFFD,CM09_TYPE,CM09_CAP)\r\n" +
                                        "Values( " + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ",'" + dr["CONTCOLA_MATLCODE"].ToString().Replace("'", "''") + "', " +
                                        (dr["CONTRATE_UOM"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATE_UOM"].ToString().Replace("'", "''") + "'") + "," +
                                        dr["CONTRATE_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "'," +
                                        (dr["CONTCOL_CAPTYPE"] == System.DBNull.Value ? "null" : "'" + dr["CONTCOL_CAPTYPE"].ToString().Replace("'", "''") + "'") + "," +
                                        (dr["CONTRATE_CAP"] == System.DBNull.Value ? "null" : dr["CONTRATE_CAP"].ToString()) + ")";
                            dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                        }
                        catch (Exception exQ) {
                            // Duplicate material rate: dialog, then rethrow to abort the renewal.
                            if (exQ.Message.Contains("KEY")) {
                                TxMessageDialog.Show("Material rate already exist.(" + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTCOLA_MATLCODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                            }
                            throw exQ;
                        }
                    }
                    else {
                        try {
                            strSQL = "  Insert into CM19(CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV,CM19_UNIT,CM19_RATE,CM19_EFFD)\r\n" +
                                        "Values( " + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", '" +
                                        dr["CONTCOLA_ACTICODE"].ToString().Replace("'", "''") + "'," + (dr["CM12_UNIT"] == System.DBNull.Value ? "null" : "'" + dr["CM12_UNIT"].ToString().Replace("'", "''") + "'") + ", " +
                                        dr["CONTRATE_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "')";
                            dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                        }
                        catch (Exception exQ) {
                            // Duplicate activity rate: dialog, then rethrow.
                            if (exQ.Message.Contains("KEY")) {
                                TxMessageDialog.Show("Activity rate already exist.(" + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTCOLA_ACTICODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                            }
                            throw exQ;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies CONTRATEAM rates into CM09 or CM19 for every detail line with a service, using
        /// the given customer and site; no selection table applies here.
        /// </summary>
        private void CreateServiceRateAM(int cust, int site, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            // The unit comes from CONTRATEAM_UNIT, falling back to the activity code's CM12 unit,
            // and is returned under the name CM12_UNIT.
            strSQL = "Select  distinct  CONTH_ID,CONTD_ID,CONTD_SERV,CONTRATEAM_MATLCODE ,CONTRATEAM_ACTICODE,isnull(CONTRATEAM_UNIT,CM12_UNIT) as CM12_UNIT,CONTRATEAM_UOM,CONTRATEAM_RATE,CONTH_STARTDATE,CONTRATEAM_CAPTYPE,CONTRATEAM_CAP \r\n"+
                     "from CONTD \r\n"+
                     "inner join CONTH on CONTH_ID=CONTD_LINK \r\n"+
		             "inner join CONTRATEAM on  CONTRATEAM_DETAILLINK=CONTD_ID\r\n" +
                     "left outer join CM12  on CM12_CODE=CONTRATEAM_ACTICODE\r\n" +
                     "where CONTD_SERV is not null and  CONTRATEAM_RATE  is not null and CONTD_LINK=" + _contract.ToString();

            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans).Tables["Tables"];
            foreach (DataRow dr in dt.Rows) {
                strSQL = "";
                // A null activity code marks a material rate (CM09); otherwise it is an activity
                // rate (CM19).
                if (dr["CONTRATEAM_ACTICODE"] == System.DBNull.Value) {
                    try {
                        strSQL = "  Insert into CM09(CM09_CUST,CM09_SITE,CM09_SERV,CM09_MATL,CM09_UOM,CM09_RATE,CM09_EFFD,CM09_TYPE,CM09_CAP)\r\n" +
                                    "Values( " + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ",'" + dr["CONTRATEAM_MATLCODE"].ToString().Replace("'", "''") + "', " +
                                    (dr["CONTRATEAM_UOM"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATEAM_UOM"].ToString().Replace("'", "''") + "'") + "," +
                                    dr["CONTRATEAM_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "'," +
                                    (dr["CONTRATEAM_CAPTYPE"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATEAM_CAPTYPE"].ToString().Replace("'", "''") + "'") + "," +
                                    (dr["CONTRATEAM_CAP"] == System.DBNull.Value ? "null" : dr["CONTRATEAM_CAP"].ToString()) + ")";
                        dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                    }
                    catch (Exception exQ) {
                        // Duplicate material rate: dialog, then rethrow so the caller rolls back.
                        if (exQ.Message.Contains("KEY")) {
                            TxMessageDialog.Show("Material rate already exist.(" + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTRATEAM_MATLCODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                        }
                        throw exQ;
                    }
                }
                else {
                    try {
                        // Activity rates use the combined unit selected above, null when both
                        // sources are null.
                        strSQL = "  Insert into CM19(CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV,CM19_UNIT,CM19_RATE,CM19_EFFD)\r\n" +
                                    "Values( " + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", '" +
                                    dr["CONTRATEAM_ACTICODE"].ToString().Replace("'", "''") + "'," + (dr["CM12_UNIT"] == System.DBNull.Value ? "null" : "'" + dr["CM12_UNIT"].ToString().Replace("'", "''") + "'") + ", " +
                                    dr["CONTRATEAM_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "')";
                        dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                    }
                    catch (Exception exQ) {
                        // Duplicate activity rate: dialog, then rethrow.
                        if (exQ.Message.Contains("KEY")) {
                            TxMessageDialog.Show("Activity rate already exist.(" + cust.ToString() + "," + site.ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTRATEAM_ACTICODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                        }
                        throw exQ;
                    }
                }
            }
        }
        /// <summary>
        /// Same as CreateServiceRateAM for one detail line, with customer and site from its
        /// contract header.
        /// </summary>
        private void CreateServiceRateAMByID(int contd_id, System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "";
            strSQL = "Select  distinct  CONTH_ID,CONTH_CUST, CONTH_SITE,CONTD_ID,CONTD_SERV,CONTRATEAM_MATLCODE ,CONTRATEAM_ACTICODE,isnull(CONTRATEAM_UNIT,CM12_UNIT) as CM12_UNIT,CONTRATEAM_UOM,CONTRATEAM_RATE,CONTH_STARTDATE,CONTRATEAM_CAPTYPE,CONTRATEAM_CAP \r\n" +
                     "from CONTD \r\n" +
                     "inner join CONTH on CONTH_ID=CONTD_LINK \r\n" +
                     "inner join CONTRATEAM on  CONTRATEAM_DETAILLINK=CONTD_ID\r\n" +
                     "left outer join CM12  on CM12_CODE=CONTRATEAM_ACTICODE\r\n" +
                     "where CONTD_SERV is not null and  CONTRATEAM_RATE  is not null and CONTD_ID=" + contd_id.ToString();

            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQL, "Tables", trans).Tables["Tables"];
            foreach (DataRow dr in dt.Rows) {
                strSQL = "";
                // Material when the activity code is null, activity otherwise.
                if (dr["CONTRATEAM_ACTICODE"] == System.DBNull.Value) {
                    try {
                        strSQL = "  Insert into CM09(CM09_CUST,CM09_SITE,CM09_SERV,CM09_MATL,CM09_UOM,CM09_RATE,CM09_EFFD,CM09_TYPE,CM09_CAP)\r\n" +
                                    "Values( " + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ",'" + dr["CONTRATEAM_MATLCODE"].ToString().Replace("'", "''") + "', " +
                                    (dr["CONTRATEAM_UOM"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATEAM_UOM"].ToString().Replace("'", "''") + "'") + "," +
                                    dr["CONTRATEAM_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "'," +
                                    (dr["CONTRATEAM_CAPTYPE"] == System.DBNull.Value ? "null" : "'" + dr["CONTRATEAM_CAPTYPE"].ToString().Replace("'", "''") + "'") + "," +
                                    (dr["CONTRATEAM_CAP"] == System.DBNull.Value ? "null" : dr["CONTRATEAM_CAP"].ToString()) + ")";
                        dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                    }
                    catch (Exception exQ) {
                        // Duplicate material rate: dialog, then rethrow.
                        if (exQ.Message.Contains("KEY")) {
                            TxMessageDialog.Show("Material rate already exist.(" + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTRATEAM_MATLCODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                        }
                        throw exQ;
                    }
                }
                else {
                    try {
                        strSQL = "  Insert into CM19(CM19_CUST,CM19_SITE,CM19_SERV,CM19_ACTV,CM19_UNIT,CM19_RATE,CM19_EFFD)\r\n" +
                                    "Values( " + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", '" +
                                    dr["CONTRATEAM_ACTICODE"].ToString().Replace("'", "''") + "'," + (dr["CM12_UNIT"] == System.DBNull.Value ? "null" : "'" + dr["CM12_UNIT"].ToString().Replace("'", "''") + "'") + ", " +
                                    dr["CONTRATEAM_RATE"].ToString() + ",'" + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "')";
                        dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
                    }
                    catch (Exception exQ) {
                        // Duplicate activity rate: dialog, then rethrow.
                        if (exQ.Message.Contains("KEY")) {
                            TxMessageDialog.Show("Activity rate already exist.(" + dr["CONTH_CUST"].ToString() + "," + dr["CONTH_SITE"].ToString() + "," + dr["CONTD_SERV"].ToString() + ", " + dr["CONTRATEAM_ACTICODE"].ToString() + "," + DateTime.Parse(dr["CONTH_STARTDATE"].ToString()).ToShortDateString() + "). This contract can not be finalized, please review the contract start date.", "Finalization");
                        }
                        throw exQ;
                    }
                }
            }
        }
        /// <summary>
        /// True when at least one detail line of the contract has any CONTRATEAM row, even one with
        /// a null rate; that single answer picks the rate source for the whole contract.
        /// </summary>
        private bool CreateRateByAM(System.Data.SqlClient.SqlTransaction trans) {
            string strSQL = "Select  * from CONTD inner join CONTRATEAM on CONTRATEAM_DETAILLINK=CONTD_ID where CONTD_LINK=" + _contract.ToString();
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQL, "AM", trans).Tables["AM"];
            if (dt.Rows.Count > 0) {
                return true;
            }
            return false;
        }
        private void UpdateRenewFinalizeFlag() {
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CONTD set CONTD.CONTD_FINALIZED=1 from CONTH \r\n"+
                                            "left join CONTH H2 on CONTH.CONTH_RENEWFROM=H2.CONTH_ID \r\n"+ 
							                "left outer join CONTD on CONTH.CONTH_ID=CONTD_LINK\r\n"+
							                "inner join CM05 on CM05_CUST=CONTH.CONTH_CUST and CM05_SITE=CONTH.CONTH_SITE and CM05_SERV=CONTD_SERV\r\n"+
							                "where CONTH.CONTH_ID=" + _contract.ToString() + " and CM05_AGRE=H2.CONTH_NUMB", trans);
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CM05 set CM05.CM05_AGRE=CONTH.CONTH_NUMB from CONTH \r\n" +
                                            "left join CONTH H2 on CONTH.CONTH_RENEWFROM=H2.CONTH_ID \r\n" +
                                            "left outer join CONTD on CONTH.CONTH_ID=CONTD_LINK\r\n" +
                                            "inner join CM05 on CM05_CUST=CONTH.CONTH_CUST and CM05_SITE=CONTH.CONTH_SITE and CM05_SERV=CONTD_SERV\r\n" +
                                            "where CONTH.CONTH_ID=" + _contract.ToString() + " and CM05_AGRE=H2.CONTH_NUMB", trans);
        }
        /// <summary>
        /// Marks one renewal line finalized and moves its service's agreement number from the
        /// renewed-from contract to this one.
        /// </summary>
        private void UpdateRenewFinalizeFlagByID(int contd_id) {
            // Uses the shared trans field, so it must run inside a finalize call.
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CONTD set CONTD.CONTD_FINALIZED=1  where CONTD_ID=" + contd_id.ToString(), trans);
            // Only services whose CM05_AGRE still equals the old contract's number are changed, so
            // a service already carrying another number keeps it.
            dbMELTEREN_COMP.ExcuteSqlNonQuery("Update CM05 set CM05.CM05_AGRE=CONTH.CONTH_NUMB from CONTH \r\n" +
                                            "left join CONTH H2 on CONTH.CONTH_RENEWFROM=H2.CONTH_ID \r\n" +
                                            "left outer join CONTD on CONTH.CONTH_ID=CONTD_LINK\r\n" +
                                            "inner join CM05 on CM05_CUST=CONTH.CONTH_CUST and CM05_SITE=CONTH.CONTH_SITE and CM05_SERV=CONTD_SERV\r\n" +
                                            "where CONTD.CONTD_ID=" + contd_id.ToString() + " and CM05_AGRE=H2.CONTH_NUMB", trans);
        }

        
        /// <summary>
        /// Get required fields for inserting to CM03 / CM04 / CM05.  Return strings contains comma separated field names and comma separated field values.
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="strField"></param>
        /// <param name="strValue"></param>
        private void GetRequiredBitField(string tablename, ref string strField, ref string strValue) {
            // Both outputs are reset so the caller's values never carry over into the column
            // lists.
            strField = strValue = "";
            // get required field from control file.
            string strSQU = @"SELECT distinct SYSFIELDS_DBCOL 
                            FROM ca01 
                            INNER JOIN MELTEREN_LOGGING.dbo.SYSFIELDS ON CA01_FNUM = SYSFIELDS_ID 
                            INNER JOIN INFORMATION_SCHEMA.COLUMNS on COLUMN_NAME=SYSFIELDS_DBCOL 
                            WHERE CA01_REQUIRED = 1 AND SYSFIELDS_DESC != 2 and SYSFIELDS_DBTBL='" + tablename + @"'  and DATA_TYPE='bit' ";
            // Picks bit columns marked required in ca01 for the given table (SYSFIELDS_DESC not
            // 2); distinct drops repeats that the column-name join to INFORMATION_SCHEMA can
            // produce. It runs under the shared trans field.
            DataTable dt = dbMELTEREN_COMP.GetDataSet(strSQU, "Tables", trans).Tables["Tables"];
            //  joint all field names and values
            foreach (DataRow dr in dt.Rows) {
                // remain old logic.
                if (dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM03_SURCHARGEEXEMPTION" && dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM03_NATIONAL" && 
                                dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM03_GLOB" && dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM05_COMP" &&
                                dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM05_COWN" && dr["SYSFIELDS_DBCOL"].ToString().Trim() != "CM05_POREQ") {
                    // The six excluded columns are written explicitly by the CM03 and CM05
                    // inserts; adding them would repeat a column. A required CM04_X gives strField
                    // ",CM04_X" and strValue ",cast(1 as bit)".
                    strField = strField + "," + dr["SYSFIELDS_DBCOL"].ToString();
                    // Every required bit column added here gets the value 1.
                    strValue = strValue + ",cast(" + 1 + " as bit)";

                }
            }
        }
        /// <summary>
        /// Load info from sys control
        /// </summary>
        private void LoadCompanySetting() {
            // Reads the logged-in company's settings row; dv[0] needs that row to exist.
            DataView dv = dbMELTEREN_DATA.GetDataView("Select * from SY03 where SY03_CODE='" + User.strLoggedInCompanyCode.Replace("'", "''") + "'", "Setting");
            // Each setting is stored only when not null, so unset values keep their "" or -1
            // markers.
            if (dv[0]["SY03_CURR"] != System.DBNull.Value) {
                _Currency = dv[0]["SY03_CURR"].ToString().Trim();
            }
            if (dv[0]["SY03_BILLTO"] != System.DBNull.Value) {
                // int.Parse throws if SY03_BILLTO does not hold an integer.
                _BillToType = int.Parse(dv[0]["SY03_BILLTO"].ToString());
            }
            if (dv[0]["SY03_DEF4"] != System.DBNull.Value) {
                _Taxjuri = dv[0]["SY03_DEF4"].ToString().Trim() ;
            }
            if (dv[0]["SY03_DEFCUSTYPE"] != System.DBNull.Value) {
                _CustType = dv[0]["SY03_DEFCUSTYPE"].ToString().Trim();
            }
        }
        /// <summary>
        /// Update CM03 special fields
        /// </summary>
        /// <param name="Cust"></param>
        /// <param name="trans"></param>
        private void UpdateCustomerSpecialField(int Cust, System.Data.SqlClient.SqlTransaction trans) {
            // Builds a SET list from the company defaults that are set and applies it to the new
            // customer; with none set, no update runs.
            string strSQU = "";
            // Each part ends with a comma, removed after the list is built.
            if (_Currency != "") {
                strSQU = strSQU + " CM03_CURR='" + _Currency.Replace("'", "''") + "',";
            }
            if (_BillToType != -1) {
                strSQU = strSQU + " CM03_BILLTO=" + _BillToType.ToString() + ",";
            }
            if (_Taxjuri != "") {
                strSQU = strSQU + " CM03_TXJU='" + _Taxjuri.Replace("'", "''") + "',";
            }
            if (_CustType != "") {
                strSQU = strSQU + " CM03_CUSTTYPE='" + _CustType.Replace("'", "''") + "',";
            }
            // Removes the trailing comma: " CM03_CURR='X', CM03_BILLTO=2," plus "," ends in ",,",
            // which the Replace removes.
            if (strSQU.Length > 0) {
                strSQU = (strSQU + ",").Replace(",,","");
                // Only the given customer row is updated, inside the same transaction.
                string strSQL = "Update CM03 Set " + strSQU + " where CM03_CUST=" + Cust.ToString();
                dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
            }
        }
        /// <summary>
        /// Update CM04 special fields
        /// </summary>
        /// <param name="Cust"></param>
        /// <param name="Site"></param>
        /// <param name="trans"></param>
        private void UpdateSiteSpecialField(int Cust, int Site, System.Data.SqlClient.SqlTransaction trans)
        {
            // Same pattern for the site, applying only currency and tax jurisdiction.
            string strSQU = "";
            if (_Currency != "")
            {
                strSQU = strSQU + " CM04_CURR='" + _Currency.Replace("'", "''") + "',";
            }
            if (_Taxjuri != "")
            {
                strSQU = strSQU + " CM04_TXJU='" + _Taxjuri.Replace("'", "''") + "',";
            }
            // Runs only when at least one default is set.
            if (strSQU.Length > 0)
            {
                // Trailing-comma removal as in UpdateCustomerSpecialField: "a,b," becomes "a,b,,",
                // then "a,b".
                strSQU = (strSQU + ",").Replace(",,","");
                string strSQL = "Update CM04 Set " + strSQU + " where CM04_CUST=" + Cust.ToString() + " and CM04_SITE=" + Site.ToString();
                dbMELTEREN_COMP.ExcuteSqlNonQuery(strSQL, trans);
            }
        }

        /// <summary>
        /// Reports whether the header names a contract it renews from; runs outside any
        /// transaction.
        /// </summary>
        public bool IsRenew() {
            bool isRenew = false;
            object obj = dbMELTEREN_COMP.ExcuteScalar("Select CONTH_RENEWFROM from CONTH where CONTH_ID=" + _contract.ToString());
            // A DBNull CONTH_RENEWFROM means the contract is not a renewal.
            if (obj != System.DBNull.Value) {
                isRenew = true;
            }
            return isRenew;
        }

        public void LogFinalizationStart() {
            // Saves a contract note recording the terminal and user that started finalization.
            TxContractNote contractNote = new TxContractNote(
                _contract, "Contract finalization has been started at terminal " + User.sTerminalID.ToString(), User.strUserId, true);
            contractNote.Save();
        }
       


    }
}
