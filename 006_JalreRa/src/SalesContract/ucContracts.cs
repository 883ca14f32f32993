/*
 * Shows sales contracts in a read-only grid, loaded by one of five SQL queries chosen by the
 * FilledBy mode fixed at construction. A LoadContractsIntoDataGrid overload stores the customer,
 * site and service numbers (or a user id) and calls FillGrid, which builds that mode's query,
 * reads it through the company Database into a DataView and binds the view to the grid.
 * RefreshGrid, double-click and DeleteContract re-run FillGrid the same way. The HomePage query
 * returns CONTH_* columns and the other modes return CP01hp_* columns, so code that reads a row's
 * key picks the column by mode. Contracts, prospects and customers are opened by sending WMessage
 * commands, not by opening forms here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using TxInterface;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.SalesContract
{
    public partial class ucContracts : UserControl
    {
        /// <summary>
        /// Gets or sets a flag kept in _contextMenuVisible; the right-click menu built in
        /// dgContracts_MouseDown depends on _filledBy, permissions and row data.
        /// </summary>
        public bool ContextMenuVisible
        {
            get
            {
                return _contextMenuVisible;
            }
            set
            {
                _contextMenuVisible = value;
            }
        }

        /// <summary>
        /// Counts the rows the current view exposes, so rows hidden by RowFilter are not counted. A
        /// load must run first, because _dataView_CP01hp is null until FillGrid assigns it.
        /// </summary>
        public int NumberOfContracts
        {
            get
            {
                return _dataView_CP01hp.Count;
            }
        }

        /// <summary>
        /// Builds a new list on each call, holding CP01HP_ID as a string for each row the view
        /// exposes, in view order and after any RowFilter. Reading it needs a loaded view that has
        /// a CP01HP_ID column.
        /// </summary>
        public ArrayList ContractIDList
        {
            get
            {
                ArrayList retList = new ArrayList();

                foreach (DataRowView drw in _dataView_CP01hp)
                {
                    retList.Add(Convert.ToString(drw["CP01HP_ID"]));
                }
                
                return retList;
            }
        }

        /// <summary>
        /// Write-only. Sets the filter on the view held at the time of the call, so a view must
        /// already be loaded. FillGrid replaces the field with the view GetDataView returns.
        /// </summary>
        public string RowFilter
        {
            set
            {
                _dataView_CP01hp.RowFilter = value;
            }
        }

        /// <summary>
        /// Picks which query FillGrid runs and which key column double-click reads; only
        /// ContractExplorer mode builds the right-click menu.
        /// </summary>
        public  enum FilledBy { Customer, Site, Service, ContractExplorer, HomePage }

        /// <summary>
        /// Company database connection, created in each constructor; every query and the delete go
        /// through it.
        /// </summary>
        MelveZo.Database     _m_dbCompany = null;
        private readonly TxObjects.TxProgramSetup _programSettings = new TxObjects.TxProgramSetup();

        /// <summary>
        /// Applied to every cell in dgContracts_CellFormatting: window colours with the pale yellow
        /// selection background.
        /// </summary>
        private DataGridViewCellStyle    _activeRowStyle;
        /// <summary>
        /// Same as the active style but with ControlDark text, including when selected.
        /// </summary>
        private DataGridViewCellStyle    _closedRowStyle;

        /// <summary>
        /// Result of the last FillGrid and the grid's DataSource. Row indexes from the grid are
        /// used directly as indexes into this view.
        /// </summary>
        DataView                         _dataView_CP01hp = null;

        /// <summary>
        /// Filter values for the Customer, Site and Service queries. The load overloads set site
        /// and service to -1 when not given.
        /// </summary>
        int                              _customerNumber;
        int                              _siteNumber;
        int                              _serviceNumber;

        /// <summary>
        /// Set once by the constructor. The default constructor uses ContractExplorer.
        /// </summary>
        FilledBy				         _filledBy;
        private string                   _strUser;

        ContextMenuStrip                 cmsContracts            = null;
        bool                             _contextMenuVisible;
        /// <summary>
        /// Filters the ContractExplorer and Customer queries on CP01hp_FINALIZED, and is passed
        /// with OPEN_CONTRACT from the context menu.
        /// </summary>
        bool                             _finalized             = false;

        #region Constructor and Destructor

        /// <summary>
        /// Builds the control for ContractExplorer mode with _finalized false. No data is loaded
        /// until a Load overload or RefreshGrid runs.
        /// </summary>
        public ucContracts()
        {
            InitializeComponent();

            // Without this, binding the query result would add a grid column for every returned
            // field; with it only the designer columns appear.
            dgContracts.AutoGenerateColumns = false;
            components = null;

            InitializeDatabaseConnections();

            
            _activeRowStyle = new DataGridViewCellStyle();
            _activeRowStyle.BackColor          = SystemColors.Window;
            _activeRowStyle.ForeColor          = SystemColors.WindowText;
            _activeRowStyle.SelectionBackColor = Color.FromArgb(245, 247, 179);
            _activeRowStyle.SelectionForeColor = SystemColors.WindowText;

            _closedRowStyle = new DataGridViewCellStyle();
            _closedRowStyle.BackColor           = SystemColors.Window;
            _closedRowStyle.ForeColor           = SystemColors.ControlDark;
            _closedRowStyle.SelectionBackColor  = Color.FromArgb(245, 247, 179);
            _closedRowStyle.SelectionForeColor  = SystemColors.ControlDark;
            
            _filledBy = FilledBy.ContractExplorer;
        }

        /// <summary>
        /// Same setup as the default constructor, but takes the query mode and the finalized filter
        /// from the caller.
        /// </summary>
        public ucContracts(FilledBy filledBy, bool finalized)
        {
            InitializeComponent();

            dgContracts.AutoGenerateColumns = false;
            components = null;

            InitializeDatabaseConnections();

           
            _activeRowStyle = new DataGridViewCellStyle();
            _activeRowStyle.BackColor = SystemColors.Window;
            _activeRowStyle.ForeColor = SystemColors.WindowText;
            _activeRowStyle.SelectionBackColor = Color.FromArgb(245, 247, 179);
            _activeRowStyle.SelectionForeColor = SystemColors.WindowText;

            _closedRowStyle = new DataGridViewCellStyle();
            _closedRowStyle.BackColor = SystemColors.Window;
            _closedRowStyle.ForeColor = SystemColors.ControlDark;
            _closedRowStyle.SelectionBackColor = Color.FromArgb(245, 247, 179);
            _closedRowStyle.SelectionForeColor = SystemColors.ControlDark;

            _filledBy = filledBy;
            _finalized = finalized;
        }
        #endregion
        /// <summary>
        /// Opens the company database with the credentials and COMP database name held in the
        /// static User settings.
        /// </summary>
        void InitializeDatabaseConnections()
        {
            _m_dbCompany = new MelveZo.Database(User.strServer,
                                                    User.strUserId,
                                                    User.strPassWord,
                                                    User.strDataBase_COMP);
        }
        /// <summary>
        /// Shared end of every public load overload. Any exception from FillGrid is shown in a
        /// dialog and gives false; on success the view is bound and true is returned.
        /// </summary>
        bool LoadContractsIntoDataGrid()
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
                return false;
            }

            // Binds the same view that FillGrid has already assigned as DataSource.
            dgContracts.DataSource = _dataView_CP01hp;

            return true;
        }    
        /// <summary>
        /// Stores the caller's id as a string in _strUser and loads with the current mode. A null
        /// argument throws before any query runs.
        /// </summary>
        public bool LoadContractsIntoDataGrid(object oUserID)
        {
            _strUser = oUserID.ToString();
            return LoadContractsIntoDataGrid();
        }
        /// <summary>
        /// Loads a customer's contracts. Site and service are set to -1 so they hold no earlier
        /// values.
        /// </summary>
        public bool LoadContractsIntoDataGrid(int customer)
        {
            _customerNumber = customer;
            _siteNumber     = -1;
            _serviceNumber  = -1;

            return LoadContractsIntoDataGrid();
        }
        /// <summary>
        /// Loads contracts for one customer site; service is set to -1.
        /// </summary>
        public bool LoadContractsIntoDataGrid(int customer,
                                              int site)
        {
            _customerNumber = customer;
            _siteNumber     = site;
            _serviceNumber  = -1;

            return LoadContractsIntoDataGrid();
        }
        /// <summary>
        /// Loads contracts for one service of a customer site; SQLService filters on all three
        /// numbers.
        /// </summary>
        public bool LoadContractsIntoDataGrid(int customer,
                                              int site,
                                              int service)
        {
            _customerNumber = customer;
            _siteNumber     = site;
            _serviceNumber  = service;

            return LoadContractsIntoDataGrid();
        }

        /// <summary>
        /// Opens the double-clicked contract, then re-reads the grid. Clicks on the header (row -1)
        /// or past the view's rows are ignored.
        /// </summary>
        void dgContracts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < _dataView_CP01hp.Count)
            {
                // HomePage rows carry the contract key as CONTH_ID; all other modes use CP01HP_ID.
                // The second value passed with the command is always false here.
                object[] methodParams = {
                                            Convert.ToInt32(this._dataView_CP01hp[e.RowIndex][_filledBy == FilledBy.HomePage ? "CONTH_ID" : "CP01HP_ID"]), false
                                        };

                WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.OPEN_CONTRACT, methodParams);

                // Re-runs the query right after the open command is sent, so changes it makes are
                // only seen if they are already saved by then.
                _RefreshGrid();
            }

        }

        /// <summary>
        /// Runs for each cell paint. It puts the active style on every cell and turns the Existing
        /// Customer value into an image: a check mark when siteImage holds 1, nothing when it holds
        /// DBNull.
        /// </summary>
        void dgContracts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                e.CellStyle.ApplyStyle(_activeRowStyle);

                if (e.ColumnIndex == colExistingCustomer.Index &&
                    e.Value != System.DBNull.Value)
                {
                    // The icon is read again on every formatting call for a non-null cell.
                    e.Value = ImageHelper.readImage("CheckMark.ico");
                }
                // Mono's image cell converts a DBNull value instead of showing its NullValue.
                else if (e.ColumnIndex == colExistingCustomer.Index)
                {
                    e.Value = null;
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Private twin of RefreshGrid; both just re-run FillGrid.
        /// </summary>
        void _RefreshGrid()
        {
            FillGrid();
        }

        /// <summary>
        /// Builds the HomePage query, which lists contract headers from CONTH whose finalize state
        /// is not 'Finalized'. Only this query returns the CONTH_* and display columns that the
        /// designer grid columns bind to.
        /// </summary>
        private string SQLHomePage()
        {
            // Recursive CTE that gathers the current user's CD07 sales-rep rows and every rep
            // managed below them. Example: the user's code is A, B has CD07_MANAGEBY A and C has
            // B, which gives A, B and C; the DISTINCT step drops rows reached twice.
            string sqlSalesRepCTE = string.Format(@"with salesReps1 as
                (
                    select CD07_CODE, CD07_DESC,CD07_MANAGEBY from cd07 where CD07_USERID = {0}
                    UNION ALL
                    SELECT a.CD07_CODE, a.CD07_DESC, a.CD07_MANAGEBY
                    FROM CD07 a INNER JOIN salesReps1 b on b.CD07_CODE = a.CD07_MANAGEBY
                ),salesReps as (SELECT DISTINCT * FROM salesReps1) ",
                CommonUtility.AddQuotationMarks(User.strUserId));

            // When the user lacks the ADMIN_SALES_PERS menu permission this is true, the CTE is
            // added, and the inner join on salesReps keeps only contracts whose rep is in that
            // hierarchy. Otherwise CD07 is left-joined and every contract shows.
            bool hasAdminSalesAccess = !CommonUtility.HasMenuPermissions(Globals.SECURITY_MENU_OPTIONS.ADMIN_SALES_PERS);


            // AccountNumber joins the customer and site numbers, with prospect values in brackets
            // when no real customer or site is set. Example: customer 120 site 3 gives 120-3,
            // prospect 45 with prospect site 2 gives (45)-(2). SiteAddress joins street number,
            // unit, prefix, road and direction when the road is not blank, such as 12-B Main, and
            // otherwise uses the address line. CONTH_FINALIZED comes from the CONTD detail flags:
            // a minimum of 0 gives Partial Finalized, all 1 gives Finalized, and no detail rows
            // gives an empty string after ISNULL. The WHERE clause repeats that expression so
            // Finalized contracts are left out.
            string strSQLCommand = String.Format(@"{0}
                SELECT
	                CONTH_ID,
	                CONTH_NUMB,
	               CASE
		                WHEN CONTH_CUST IS NOT NULL THEN CAST(CM03_CUST as NVARCHAR(10))
		                ELSE '(' + CAST(CONTPROSPECT_PROSPECT as NVARCHAR(10)) + ')'
	                END + '-' +
                    CASE
		                WHEN CONTH_SITE IS NOT NULL THEN CAST(CM04_SITE as NVARCHAR(10))
		                ELSE '(' + CAST(CONTSITE_SITE as NVARCHAR(10)) + ')'
	                END as AccountNumber,
	                CASE
		                WHEN CONTH_CUST IS NOT NULL THEN CM03_CUST
		                ELSE CONTPROSPECT_PROSPECT
	                END AS CustomerNumber,
	                CASE
		                WHEN CONTH_CUST IS NOT NULL THEN CM03_NAME
		                ELSE CONTPROSPECT_NAME
	                END AS CustomerName,
	                CASE
		                WHEN CONTH_SITE IS NOT NULL THEN CM04_SITE
		                ELSE CONTSITE_SITE
	                END AS SiteNumber,
	                CASE
		                WHEN CONTH_SITE IS NOT NULL THEN CM04_NAME
		                ELSE CONTSITE_NAME
	                END AS SiteName,
	                CASE
		                WHEN CONTH_SITE IS NOT NULL THEN 
                            CASE
						      WHEN RTRIM(ISNULL(CM04_ROAD, '')) <> '' THEN 
						      LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CM04_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CM04_ANUM, '') <> '' AND LTRIM(ISNULL(CM04_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CM04_UNIT, ''))) + ' ' + ISNULL(CM04_SPFX, ''))) + ' ' + CM04_ROAD) + ' ' + ISNULL(CM04_NESW, '')))
						      ELSE CM04_ADD2
	                       END 
		                ELSE 	
                            CASE
		                        WHEN RTRIM(ISNULL(CONTSITE_ROAD, '')) <> '' THEN 
		                        LTRIM(RTRIM(LTRIM(LTRIM(RTRIM(LTRIM(RTRIM(ISNULL(CAST(CONTSITE_ANUM AS NVARCHAR(10)), '')  + CASE WHEN ISNULL(CONTSITE_ANUM, '') <> '' AND LTRIM(ISNULL(CONTSITE_UNIT, '')) <> '' THEN '-' ELSE '' END + ISNULL(CONTSITE_UNIT, ''))) + ' ' + ISNULL(CONTSITE_SPFX, ''))) + ' ' + CONTSITE_ROAD) + ' ' + ISNULL(CONTSITE_NESW, '')))
		                        ELSE CONTSITE_ADD1
	                        END
	                END AS SiteAddress,
                    ISNULL(CONTH_CUST,0) as CONTH_CUST,
                    ISNULL(CONTH_PROSPECT,0) as CONTH_PROSPECT,
                    ISNULL(CONTH_SITE,0) as CONTH_SITE,
                    ISNULL(CONTH_PROSSITE,0) as CONTH_PROSSITE,
	                CONTH_SALESREP,
	                CD07_DESC AS SalesRep,
	                CONTH_EFFCDATE,
	                CONTH_STARTDATE,
	                CONTH_STATUS,
	                CD34P_DESC AS [Status],
	                CONTH_TYPE,
	                CASE CONTH_TYPE
		                WHEN 'N' THEN 'New Contract'
		                WHEN 'R' THEN 'Renewal'
		                WHEN 'T' THEN 'Temp / Seasonal / Short Term'
		                WHEN 'S' THEN 'Service Change'
	                END AS ContractType,
	                CONTH_ESTREV,
	                CONTH_PONUM,
	                CAST(CASE
		                WHEN CONTH_SITE IS NOT NULL THEN 1
		                ELSE 0
	                END AS BIT) AS ExistingSite,
	                CASE
		                WHEN CONTH_SITE IS NOT NULL THEN 1
		                ELSE null
	                END AS siteImage,
	                CONTH_CREATEUSER,
	                CONTH_CREATIONDATE,
	                CONTH_EXPIRYDATE,
	                CONTH_GUARANTEEDDATE,
	                CONTH_CUSTOMERSIGNDATE,
	                CONTH_APPROVEDATE,
				    attachments.CONTATTACH_LINK as CONTH_ATTACHMENT,
                    CONTH_RENEWFROM,
	                case when CONTH_RENEWFROM is null or CONTH_RENEWFROM='' then finalize.status 
					else case when  maxFianalizeFlag=0 then '' 
						 else case when  minFianalizeFlag=0 then 'Partial Finalized' 
							  else 'Finalized' 
                              end 
						 end 					
					end AS CONTH_FINALIZED
                FROM
	                CONTH
	                LEFT JOIN cd34p ON CD34P_CODE = CONTH_STATUS
	                {1}
	                LEFT JOIN CM03 ON CM03_CUST = CONTH_CUST
	                LEFT JOIN CM04 ON CM04_CUST = CONTH_CUST
		                AND CM04_SITE = CONTH_SITE
	                LEFT JOIN CONTSITE ON (CONTSITE_CUST = CONTH_CUST
		                OR CONTSITE_PROSPECT = CONTH_PROSPECT)
		                AND CONTSITE_SITE = CONTH_PROSSITE
	                LEFT JOIN CONTPROSPECT ON CONTPROSPECT_PROSPECT = CONTH_PROSPECT
                    LEFT JOIN (select DISTINCT CONTATTACH_LINK from CONTATTACH ) attachments on attachments.CONTATTACH_LINK = CONTH_ID
	                LEFT JOIN (
                                select CONTD_LINK, min(cast(CONTD_FINALIZED as int)) as minFianalizeFlag, max(cast(CONTD_FINALIZED as int)) as maxFianalizeFlag, case when max(isnull(CONTD_SERV,0))=0 then '' else CASE when min(cast(CONTD_FINALIZED as int))=0 then 'Partial Finalized' else 'Finalized' end end  as status 
                                from CONTD
                                GROUP BY
	                                CONTD_LINK
	                ) finalize ON finalize.CONTD_LINK = CONTH_ID
                    WHERE ISNULL((case when CONTH_RENEWFROM is null or CONTH_RENEWFROM='' then finalize.status 
					else case when  maxFianalizeFlag=0 then '' 
						 else case when  minFianalizeFlag=0 then 'Partial Finalized' 
							  else 'Finalized' 
                              end 
						 end 					
					end),'') <> 'Finalized' ",
                    hasAdminSalesAccess? sqlSalesRepCTE:"",
                    hasAdminSalesAccess?" INNER JOIN salesReps ON CD07_CODE = CONTH_SALESREP ":" LEFT JOIN cd07 ON CD07_CODE = CONTH_SALESREP ");
            return strSQLCommand;
        }

        /// <summary>
        /// Lists all contracts in CP01hp with the given finalized flag. bool.GetHashCode gives 1
        /// for true and 0 for false, so the flag is written into the SQL as 1 or 0.
        /// </summary>
        private string SQLContractExplorer()
        {
            // The MAX(CP01TP_ID) subquery picks the newest CP01TP row per contract, and that row's
            // code supplies the status and its CD34P description. The inner joins drop contracts
            // with no CP01TP or CM03P row. CM03P_CUST and CM03P_CUSTLINK are returned here for the
            // right-click menu. The user name is built as last, first, and is blanked when both
            // parts are empty.
            string strSQLCommand = @"
                    SELECT CP01hp.CP01hp_COMMTYPE, CD31P_DESC AS CP01hp_COMMTYPE2, CM03P_CUST, CP01HP_CUST, CM03P_CUSTLINK, CP01hp.CP01hp_DESC, 
                        CP01hp.CP01hp_ESTREV, CP01hp.CP01hp_ID, CP01hp.CP01hp_ISCUST, CP01hp.CP01hp_NUMBER, CP01hp.CP01hp_SREP, 
                        CP01TP_CODE AS CP01hp_STATUS, CP01HP_USER, CASE USER_LNAME + ', ' + USER_FNAME WHEN ', ' then '' else USER_LNAME + ', ' + USER_FNAME END AS CP01hp_USER2, 
                        CD07_DESC AS CP01hp_SREPNAME, CP01hp_SPRICE, CP01hp_GDTE, CP01HP_FINALIZED, CD34P_DESC AS CP01hp_STATUS2, ISNULL(CP01HP_CLOSED, CAST(0 as bit)) as CP01HP_CLOSED  
                    FROM (SELECT * FROM CP01hp WHERE CP01hp_FINALIZED = " + _finalized.GetHashCode().ToString() + @")CP01HP 
                    INNER JOIN CM03P ON CM03P_CUST = CP01HP.CP01HP_CUST
                    INNER JOIN (
                        SELECT MAX(CP01TP_ID) AS CP01TP_ID, CP01TP_CONTRACT FROM CP01TP GROUP BY CP01TP_CONTRACT
                        ) A ON CP01TP_CONTRACT = CP01HP_ID
                    INNER JOIN CP01TP ON CP01TP.CP01TP_ID = A.CP01TP_ID
                    INNER JOIN CD34P ON CD34P_CODE = CP01TP_CODE
                    LEFT OUTER JOIN CM03 ON CM03_CUST = CM03P_CUSTLINK
                    LEFT OUTER JOIN CD31P ON CP01hp.CP01hp_COMMTYPE = CD31P.CD31P_CODE 
                    LEFT OUTER JOIN CD07 ON CD07_CODE = CP01hp_SREP
                    LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [USER] ON USER_CODE = CP01HP_USER
                    ";
            return strSQLCommand;
        }
        /// <summary>
        /// Same shape as the ContractExplorer query, filtered to one customer number and the
        /// finalized flag, without the CM03P and CM03 joins.
        /// </summary>
        private string SQLCustomer()
        {
            string strSQLCommand = @"
                    SELECT CP01hp.CP01hp_COMMTYPE, CD31P_DESC AS CP01hp_COMMTYPE2, CP01hp.CP01hp_CUST, CP01hp.CP01hp_DESC, 
	                    CP01hp.CP01hp_ESTREV, CP01hp.CP01hp_ID, CP01hp.CP01hp_ISCUST, CP01hp.CP01hp_NUMBER, CP01hp.CP01hp_SREP, 
	                    CP01TP_CODE AS CP01hp_STATUS, CP01HP_USER, CASE USER_LNAME + ', ' + USER_FNAME WHEN ', ' then '' else USER_LNAME + ', ' + USER_FNAME END AS CP01hp_USER2, 
	                    CD07_DESC AS CP01hp_SREPNAME, CP01hp_SPRICE, CP01hp_GDTE, CP01HP_FINALIZED, CD34P_DESC AS CP01hp_STATUS2, ISNULL(CP01HP_CLOSED, CAST(0 as bit)) as CP01HP_CLOSED
                    FROM (SELECT * FROM CP01hp WHERE CP01hp.CP01hp_CUST = " + _customerNumber.ToString() + " AND CP01hp_FINALIZED = " + _finalized.GetHashCode().ToString() + @")CP01hp 
                    INNER JOIN (
	                    SELECT MAX(CP01TP_ID) AS CP01TP_ID, CP01TP_CONTRACT FROM CP01TP GROUP BY CP01TP_CONTRACT
	                    ) A ON CP01TP_CONTRACT = CP01HP_ID
                    INNER JOIN CP01TP ON CP01TP.CP01TP_ID = A.CP01TP_ID
                    INNER JOIN CD34P ON CD34P_CODE = CP01TP_CODE
                    LEFT OUTER JOIN CD31P ON CP01hp.CP01hp_COMMTYPE = CD31P.CD31P_CODE 
                    LEFT OUTER JOIN CD07 ON CD07_CODE = CP01hp_SREP
                    LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [USER] ON USER_CODE = CP01HP_USER ";
            return strSQLCommand;
        }

        /// <summary>
        /// Contracts for one customer site, with the newest CP01TP status. It has no finalized
        /// filter and no CP01HP_CLOSED column.
        /// </summary>
        private string SQLSite()
        {
            string strSQLCommand = @"
                    SELECT CP01hp.CP01hp_COMMTYPE, CD31P_DESC AS CP01hp_COMMTYPE2, CP01hp.CP01hp_CUST, 
	                    CP01hp.CP01hp_DESC, CP01hp.CP01hp_ESTREV, CP01hp.CP01hp_ID, CP01hp.CP01hp_ISCUST, 
	                    CP01hp.CP01hp_NUMBER, CP01hp.CP01hp_SREP, CP01TP_CODE AS CP01hp_STATUS, CP01HP_USER, 
	                    CASE USER_LNAME + ', ' + USER_FNAME WHEN ', ' then '' else USER_LNAME + ', ' + USER_FNAME END AS CP01hp_USER2, CD07_DESC AS CP01hp_SREPNAME, 
	                    CP01hp_SPRICE, CP01hp_GDTE, CP01HP_FINALIZED, CD34P_DESC AS CP01hp_STATUS2 
                    FROM CP01hp 
                    INNER JOIN (
	                    SELECT MAX(CP01TP_ID) AS CP01TP_ID, CP01TP_CONTRACT FROM CP01TP GROUP BY CP01TP_CONTRACT
	                    ) A ON CP01TP_CONTRACT = CP01HP_ID
                    INNER JOIN CP01TP ON CP01TP.CP01TP_ID = A.CP01TP_ID
                    INNER JOIN CD34P ON CD34P_CODE = CP01TP_CODE
                    LEFT OUTER JOIN CD31P ON CP01hp.CP01hp_COMMTYPE = CD31P.CD31P_CODE 
                    LEFT OUTER JOIN CD07 ON CD07_CODE = CP01hp_SREP
                    LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [USER] ON USER_CODE = CP01HP_USER 
                    WHERE CP01HP_CUST = " + _customerNumber.ToString() + " AND CP01HP_SITE = " + _siteNumber.ToString();
            return strSQLCommand;
        }

        /// <summary>
        /// Like SQLSite but also filtered on CP01HP_SERV, so a service of -1 matches only rows
        /// stored with that value.
        /// </summary>
        private string SQLService()
        {
            string strSQLCommand = @"
                    SELECT CP01hp.CP01hp_COMMTYPE, CD31P_DESC AS CP01hp_COMMTYPE2, CP01hp.CP01hp_CUST, CP01hp.CP01hp_DESC, 
	                    CP01hp.CP01hp_ESTREV, CP01hp.CP01hp_ID, CP01hp.CP01hp_ISCUST, CP01hp.CP01hp_NUMBER, CP01hp.CP01hp_SREP, 
	                    CP01TP_CODE AS CP01hp_STATUS, CP01HP_USER, CASE USER_LNAME + ', ' + USER_FNAME WHEN ', ' then '' else USER_LNAME + ', ' + USER_FNAME END AS CP01hp_USER2, 
	                    CD07_DESC AS CP01hp_SREPNAME, CP01hp_SPRICE, CP01hp_GDTE, CP01HP_FINALIZED, CD34P_DESC AS CP01hp_STATUS2 
                    FROM CP01hp 
                    INNER JOIN (
	                    SELECT MAX(CP01TP_ID) AS CP01TP_ID, CP01TP_CONTRACT FROM CP01TP GROUP BY CP01TP_CONTRACT
	                    ) A ON CP01TP_CONTRACT = CP01HP_ID
                    INNER JOIN CP01TP ON CP01TP.CP01TP_ID = A.CP01TP_ID
                    INNER JOIN CD34P ON CD34P_CODE = CP01TP_CODE
                    LEFT OUTER JOIN CD31P ON CP01hp.CP01hp_COMMTYPE = CD31P.CD31P_CODE 
                    LEFT OUTER JOIN CD07 ON CD07_CODE = CP01hp_SREP
                    LEFT OUTER JOIN MELTEREN_DATA.DBO.[USER] [USER] ON USER_CODE = CP01HP_USER 
                    WHERE CP01HP_CUST = " + _customerNumber.ToString() + " AND CP01HP_SITE = " + _siteNumber.ToString() + " AND CP01HP_SERV = " + _serviceNumber.ToString();
            return strSQLCommand;
        }

        /// <summary>
        /// Public re-query using the stored mode and filter values. Unlike
        /// LoadContractsIntoDataGrid it does not catch exceptions.
        /// </summary>
        public void RefreshGrid()
        {
            FillGrid();
        }

        /// <summary>
        /// Builds the mode's SQL, replaces the view and rebinds the grid, keeping the selection by
        /// row position.
        /// </summary>
        private void FillGrid()
        {
            string strSQLCommand = "";

            if (_filledBy == FilledBy.HomePage)
            {
                strSQLCommand += SQLHomePage();
            }
            else if (_filledBy == FilledBy.ContractExplorer)
            {
                strSQLCommand += SQLContractExplorer();
            }
            else if (_filledBy == FilledBy.Customer)
            {
                strSQLCommand += SQLCustomer();
            }
            else if (_filledBy == FilledBy.Site)
            {
                strSQLCommand += SQLSite();
            }
            else if (_filledBy == FilledBy.Service)
            {
                strSQLCommand += SQLService();
            }

            // Empties the old view's table before the new one replaces it, so the grid bound to it
            // does not keep showing the previous rows.
            if (_dataView_CP01hp != null)
            {
                _dataView_CP01hp.Table.Clear();
            }

            _dataView_CP01hp = _m_dbCompany.GetDataView(strSQLCommand, "CP01hp");
            
            // The selected index is read before the rebind changes the rows. It restores the same
            // position, not the same contract: if rows were added or removed above it, a different
            // contract ends up selected.
            int _selectedIndex = -1;

            if(dgContracts.SelectedRows.Count > 0)
            {
                _selectedIndex = dgContracts.SelectedRows[0].Index;
            }


            dgContracts.DataSource = _dataView_CP01hp;

            // Restores the selection only while that position still exists. Example: row 7 was
            // selected and the new result has 5 rows, so nothing is selected again.
            if (_selectedIndex > -1 && _selectedIndex < dgContracts.Rows.Count)
            {
                dgContracts.Rows[_selectedIndex].Selected = true;
            }
        }

        /// <summary>
        /// In ContractExplorer mode a right-click selects the row under the pointer and rebuilds
        /// the grid's context menu for that row, so the open handlers below can read
        /// SelectedRows[0].
        /// </summary>
        private void dgContracts_MouseDown(object sender, MouseEventArgs e)
        {
            if (_filledBy == FilledBy.ContractExplorer && e.Button == MouseButtons.Right)
            {
                var hti = dgContracts.HitTest(e.X, e.Y);
                int rowIndex = hti.RowIndex;
                
                // The pointer is on the header or empty grid space, so the selection and the
                // existing menu items stay as they are.
                if (rowIndex == -1)
                {
                    return;
                }

                dgContracts.Rows[rowIndex].Selected = true;
                cmsContracts.Items.Clear();

                if (CommonUtility.HasMenuPermissions(Globals.SECURITY_MENU_OPTIONS.OPEN_CONTRACT))
                {
                    cmsContracts.Items.Add("Open Contract", null, this.OpenContractContextMenuHandler);
                }

                // Open Prospect needs the permission and a CM03P_CUST value on the row.
                if (CommonUtility.HasMenuPermissions(Globals.SECURITY_MENU_OPTIONS.OPEN_PROSPECT) &&
                    _dataView_CP01hp[rowIndex]["CM03P_CUST"] != DBNull.Value)
                {
                    cmsContracts.Items.Add("Open Prospect", null, this.OpenProspectContextMenuHandler);
                }

                // Open Customer needs the permission and a non-null, non-zero linked customer
                // number; 0 is treated as no link.
                if (CommonUtility.HasMenuPermissions(Globals.SECURITY_MENU_OPTIONS.OPEN_CUSTOMER) &&
                    _dataView_CP01hp[rowIndex]["CM03P_CUSTLINK"] != DBNull.Value &&
                    Convert.ToInt32(_dataView_CP01hp[rowIndex]["CM03P_CUSTLINK"]) != 0)
                {
                    cmsContracts.Items.Add("Open Customer", null, this.OpenCustomerContextMenuHandler);
                }
            }
        }

        /// <summary>
        /// Sends OPEN_CONTRACT for the selected row's CP01HP_ID together with this control's
        /// finalized flag.
        /// </summary>
        private void OpenContractContextMenuHandler(object sender, EventArgs e)
        {
            int rowIndex = dgContracts.SelectedRows[0].Index;
            int CP01HP_ID = Convert.ToInt32(_dataView_CP01hp[rowIndex]["CP01HP_ID"]);

            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.OPEN_CONTRACT, CP01HP_ID, _finalized);
        }

        /// <summary>
        /// Sends OPEN_PROSPECT with the row's CM03P_CUST and -1 for the two further arguments.
        /// </summary>
        private void OpenProspectContextMenuHandler(object sender, EventArgs e)
        {
            int rowIndex = dgContracts.SelectedRows[0].Index;
            int CM03P_CUST = Convert.ToInt32(_dataView_CP01hp[rowIndex]["CM03P_CUST"]);

            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.OPEN_PROSPECT, CM03P_CUST, -1, -1);
        }

        /// <summary>
        /// Sends OPEN_CUSTOMER with the row's linked customer number and -1 for the two further
        /// arguments.
        /// </summary>
        private void OpenCustomerContextMenuHandler(object sender, EventArgs e)
        {
            int rowIndex = dgContracts.SelectedRows[0].Index;
            int CM03P_CUSTLINK = Convert.ToInt32(_dataView_CP01hp[rowIndex]["CM03P_CUSTLINK"]);

            WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.OPEN_CUSTOMER, CM03P_CUSTLINK, -1, -1);
        }

        /// <summary>
        /// After a Yes confirmation, deletes the selected quote and the rows that reference it,
        /// then re-reads the grid. The re-query runs even when nothing is selected or the user
        /// answers No.
        /// </summary>
        public void DeleteContract() 
        {
            string sqlCmd = "";
            if (dgContracts.SelectedCells.Count > 0 &&
                dgContracts.SelectedCells[0].RowIndex>=0 && dgContracts.SelectedCells[0].RowIndex<dgContracts.Rows.Count)
            {
                DialogResult oResult = TxMessageDialog.Show("Delete Quote?", "Confirm quote delete", MessageBoxButtons.YesNo);
                if (oResult == DialogResult.Yes)
                {
                    // The selection check above uses SelectedCells, but the id is read from
                    // SelectedRows; full-row selection keeps the two in step.
                    string selectedId = this._dataView_CP01hp[dgContracts.SelectedRows[0].Index]["CP01hp_ID"].ToString();
                    // One batch deletes rows in CM09p, CM19p, CP01tp and CN07p that carry the
                    // contract id before the CP01hp header, so the header is removed last.
                    sqlCmd =
                        "Delete from CM09p where CM09p_CONTRACT=" + selectedId + @"
                                 Delete from CM19p where CM19p_CONTRACT=" + selectedId + @"
                                 Delete from CP01tp where CP01tp_CONTRACT=" + selectedId + @"
                                 Delete from CN07p where CN07p_CONTRACT=" + selectedId + @"
                                 Delete from CP01hp where CP01hp_ID=" + selectedId;
                    try
                    {
                        // A failure is shown as a message and the grid is still refreshed below.
                        _m_dbCompany.ExecuteSqlNonQuery(sqlCmd);
                    }
                    catch (Exception e)
                    {
                        TxMessageDialog.Show(e.Message);
                    }
                }
            }
            RefreshGrid();
        }
        /// <summary>
        /// Clears the image column's null placeholder so rows with no site show an empty cell
        /// instead of the default missing-image picture.
        /// </summary>
        private void ucContracts_Load(object sender, EventArgs e)
        {
            colExistingCustomer.DefaultCellStyle.NullValue = null;   
        }


        /// <summary>
        /// The image column cannot sort its own images, so a click on its header sorts by the
        /// hidden ExistingSite bit instead. The direction flips each time: Descending if the grid
        /// is currently Ascending, otherwise Ascending, so the first click sorts ascending.
        /// </summary>
        private void dgContracts_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.dgContracts.Columns[e.ColumnIndex] == this.colExistingCustomer)
            {
                this.dgContracts.Sort(dgContracts.Columns["colExistingSite"], 
                                      this.dgContracts.SortOrder == SortOrder.Ascending ? ListSortDirection.Descending
                                                                                        : ListSortDirection.Ascending);
                
            }
        }
    }
}
