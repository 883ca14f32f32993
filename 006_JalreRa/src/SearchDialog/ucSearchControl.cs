#region

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

using TxInterface;
using TxObjects;
using MelveZo;

#endregion

namespace JalreRa.SearchDialog
{
	/// <summary>
	///    This class defines a UserControl that can be used to search the database.
	/// </summary>
	public partial class ucSearchControl : UserControl
	{
        #region Events
        /// <summary>
        /// This event is raised when a search returns results, so a host can react without polling
        /// the grid.
        /// </summary>
        public event SearchResultsEventHandler OnSearchResultsFound;
		#endregion
	
        #region Private Members

        /// <summary>
        /// This starts false and no constructor shown here changes it.
        /// </summary>
        private bool _bGlobalPaymentGateway = false;

		/// <summary>
		/// An empty value means no other company was chosen. It is filled only when a constructor
		/// receives a non-blank company code.
		/// </summary>
		private string _strDBComp = "";

        private string _strSearch;

	    private SearchResult _searchResults;
        private SearchResult.ReturnTypes _returnType;
        private bool _disableDoubleClicking = false;

        private bool flagServiceAddresses;
        private bool flagDisplayClosed;

	    private int numResults = 0;

	    private bool _bHasNotesAccess;

	    private XmlNodeList xmlNodeList;
		private DataTable _dtProspectResult;
        private SearchForType _sftSearchForType;
		private bool bFilterbyFacility;
        private bool bFilterbyTerminalFacility = false;

        #endregion

        #region Public Members
        public bool _giveFocusToGrid;

        #region DesignerSpecificMembers
        private TableStylesCollection tableStylesCollection1;
        private TextBoxColumn colCust;
        private ImageColumn colType;
        private TextBoxColumn colSite;
        private TextBoxColumn colServ;
        private TextBoxColumn colName;
        private TextBoxColumn colCity;
        private TextBoxColumn colAdd;
        private Database dbMELTEREN_COMP;
        private Database dbMELTEREN_DATA;
        private DataSet_Search dsSearch;
        private DataView dataView_searchResults;
        private SqlDataAdapter sqlDA_Search;
        private SqlCommand sqlSelect_Search;
        private SqlConnection sqlCon_MELTEREN_COMP;
        private ImageList imgTypes;
        private ToolTip toolTip1;
        private Button btnSearch;
        private Button btnClear;
        private Button btnClose;
        private CheckBox cbCustOrPros;
        private CheckBox cbSite;
        private CheckBox cbServ;
        private PictureBox pictureBox1;
        private PictureBox pictureBox3;
        private Label label1;
        private Label label2;
        private Label label4;
        private Label label6;
        private TxContextMenu contextMenu1;
        private Label lblResults;
        private CheckBox chkShowClosed;
        private TextBoxColumn colBillto;
        private ImageColumn colLeed;
        private LinkLabel linkSearchHelp;
        private CheckBox chkServiceAddresses;
        private IContainer components;
        private SqlDataAdapter sqlDAProspects;
        private SqlCommand sqlCmdProspects;
        private FlowLayoutPanel flowLayoutPanel1;
        private TextBoxColumn colServiceCategory;
        private TextBoxColumn colCustType;
        private TextBoxColumn colSuspendReason;
        private TextBoxColumn colBusinessCode;
        private ImageList imageList1;
        private ImageColumn colSchedPriority;
        #endregion

        public TxDataGrid dgSearchResults;

        public TxInterface.ComboBox searchText;

        public TxInterface.ComboBox cmbDisplayType;

        #endregion

        #region Public Properties

        /// <summary>
        ///    If false, the close button and the titles are invisible.
        /// </summary>
        public bool ShowTitlesAndCloseButton {
            // The getter reads only the close button. If the title label's visibility is changed
            // elsewhere, the value returned can differ from what the label shows.
            get { return btnClose.Visible; }
            set
            {
                label1.Visible = value;
                pictureBox1.Visible = value;
                btnClose.Visible = value;
            }
        }

        /// <summary>
        ///    Text of window title
        /// </summary>
        public string WindowTitle 
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }

        /// <summary>
        ///    Allows the access to the Search Returns results for Complex Searches/Objects.
        /// </summary>
        public SearchResult ResultsOfSearch
        {
            get { return _searchResults; }
        }

        /// <summary>
        /// Which type we should return from our search updates.
        /// </summary>
        public SearchResult.ReturnTypes ReturnType
        {
            set {
                // When the first character of User.sCompanyType is "0", the assigned value is
                // ignored and the return type is always Customer. Any other company type stores
                // the value as given. User.sCompanyType must hold at least one character, or
                // Substring throws.
                if (User.sCompanyType.Substring(0, 1) == "0")
                    this._returnType = SearchResult.ReturnTypes.Customer;
                else
                    this._returnType = value;
            }
            get { return this._returnType; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether double clicking a row could randomly navigate to a selector or other dialog
        /// </summary>
        public bool DisableDoubleClicking
        {
            set { this._disableDoubleClicking = value; }
            get { return this._disableDoubleClicking; }
        }

        /// <summary>
        ///    Which kind of customer should the search show
        /// </summary>
        public bool DisplayCustomer {
            get { return flagCust; }
            set { 
                // The same company-type rule applies here. A "0" type always shows customers,
                // whatever the caller asks for. The field and the checkbox are set together so the
                // flag and the visible option stay in step.
                if (User.sCompanyType.Substring(0, 1) == "0")
                {
                    flagCust = true;
                    cbCustOrPros.Checked = true;
                }
                else
                {
                    flagCust = value;
                    cbCustOrPros.Checked = value; 
                }
            }
        }

        public bool DisplaySite {
            get { return flagSite; }
            set
            {
                // When the company type starts with "0", sites are always turned off, even if the
                // caller passes true.
                if (User.sCompanyType.Substring(0, 1) == "0")
                {
                    flagSite = false;
                    cbSite.Checked = false;
                }
                else
                {
                    flagSite = value;
                    cbSite.Checked = value;
                }
            }
        }

        public bool DisplayService
        {
            get { return flagServ; }
            set
            {
                // When the company type starts with "0", services are always turned off, even if
                // the caller passes true. With the customer and site rules, that type can search
                // only customers.
                if (User.sCompanyType.Substring(0, 1) == "0")
                {
                    flagServ = false;
                    cbServ.Checked = false;
                }
                else
                {
                    flagServ = value;
                    cbServ.Checked = value;
                }
            }
        }

        public bool DisplayPopup
        {
            set { flagPopup = value; }
            get { return flagPopup; }
        }

		/// <summary>
		/// Whether we are looking to display closed sites (or just customers with open sites)
		/// </summary>
		public bool DisplayClosedCustomers
		{
			// The flag and the checkbox are set together so code and screen agree on whether
			// closed accounts are shown.
			set { 
				flagDisplayClosed = value;
				chkShowClosed.Checked = value;
			}
			get { return flagDisplayClosed; }
		}

        public bool UseGenericSearch {
            get { return flagUseGenericSearch; }
            set { flagUseGenericSearch = value; }
        }

		/// <summary>
		/// Provides to clients a table of prospects
		/// </summary>
		public DataTable DTProspectResult
		{
			get 
			{ 
				if(_dtProspectResult == null)
				{
					// On first access this builds an empty copy of the search table's schema, with
					// columns but no rows. Later calls return the same instance, so rows a caller
					// adds stay in place between calls.
					_dtProspectResult = dsSearch.Table.Clone();
				}
				return _dtProspectResult; 
			}
		}

		public SearchForType SFTSearchForType
		{
			get { return _sftSearchForType; }
			set { _sftSearchForType = value; }
		}

        #endregion

        #region Private Data Members
        /// <summary>
        /// -1 means no row has been selected yet.
        /// </summary>
        private int currentRow = -1;

        /// <summary>
        /// By default customers, sites and services are all included, and the popup is on.
        /// </summary>
        private bool flagCust = true;
  		private bool flagSite = true;
  		private bool flagServ = true;
  		private bool flagPopup = true;

		/// <summary>
		/// These start empty and stay empty until a result row supplies values.
		/// </summary>
		private string strSelectedCust = "";
		private string strSelectedSite = "";
		private string strSelectedServ = "";
		private string strSelectedType = "";

        private bool flagUseGenericSearch = true;
        /// <summary>
        /// If the search can be restrained to a facility, this is the facility to use
        /// </summary>
        private string strFacility = "";

		/// <summary>
		/// If the search can be restrained to a set of facilities belonging to a terminal, this is the terminal to use
		/// </summary>
		private string _strTerminalID = "";

        /// <summary>
        /// -1 means no vehicle was given. Only the facility constructor sets a real vehicle ID.
        /// </summary>
        private int iVehicleID = -1;

        #endregion
		#region Constructors
        /// <summary>
        ///	    Constructor for the Search control
        /// </summary>
        public ucSearchControl()
        {
            InitializeComponent();
            components = null;
            this._strSearch = "";
            this.SFTSearchForType = SearchForType.CustomerOnly;

        }

        public ucSearchControl(SearchForType searchForType)
        {
            InitializeComponent();
            components = null;
            this._strSearch = "";
            this.SFTSearchForType = searchForType;

        }

        public ucSearchControl(string strSearch, bool gridFocus)
        {
            InitializeComponent();
            components = null;
            if (gridFocus)
            {
                // With gridFocus, the result grid comes first in the tab order and the close
                // button second, so the keyboard starts on the results instead of the search box.
                dgSearchResults.TabIndex = 0;
                btnClose.TabIndex = 1;
            }
            // The trimmed text is kept for searching, while the box shows the text exactly as
            // passed. A caller's " 123 " is searched as "123" but still appears with its spaces. A
            // null strSearch throws here.
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = SearchForType.CustomerOnly;
        }
        
        public ucSearchControl(string strSearch, bool gridFocus, SearchForType searchForType)
        {
            InitializeComponent();
            components = null;
            if (gridFocus)
            {
                dgSearchResults.TabIndex = 0;
                btnClose.TabIndex = 1;
            }
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = searchForType;
        }

        public ucSearchControl(bool gridFocus)
        {
            InitializeComponent();
            components = null;
            if (gridFocus)
            {
                dgSearchResults.TabIndex = 0;
                btnClose.TabIndex = 1;
            }
            this._strSearch = "";
            this.SFTSearchForType = SearchForType.CustomerOnly;
        }

        /// <summary>
        /// For when we need a grid focused search dialog, but other than what the person is typing isn't needed.
        /// </summary>
        public ucSearchControl(bool gridFocus, SearchForType searchForType)
        {
            InitializeComponent();
            components = null;
            if (gridFocus)
            {
                dgSearchResults.TabIndex = 0;
                btnClose.TabIndex = 1;
            }
            this._strSearch = "";
            this.SFTSearchForType = searchForType;
        }

        /// <summary>
        ///    Constructor for the search window,
        /// </summary>
        public ucSearchControl(string strSearch)
        {
            InitializeComponent();
            components = null;
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = SearchForType.CustomerOnly;
        }

        public ucSearchControl(string strSearch, SearchForType searchForType)
        {
            InitializeComponent();
            components = null;
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = searchForType;
        }

        /// <summary>
        /// Overloaded constructor, like the last one, but with a possibility of another company
        /// </summary>
        public ucSearchControl(string strCompCode, string strSearch)
        {
            InitializeComponent();
            components = null;
            // A blank or whitespace-only company code keeps the default: _strDBComp stays empty
            // and the window title is unchanged. Only a non-blank code loads the company, and its
            // name becomes the title.
            if (strCompCode.Trim().Length != 0)
            {
                TxCompany comp = new TxCompany(strCompCode);
                _strDBComp = comp.CompanyDataBase;

                WindowTitle = (comp.Name);
            }
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = SearchForType.CustomerOnly;
        }

        /// <summary>
        /// Overloaded constructor, like the last one, but with a possibility of another company
        /// </summary>
		public ucSearchControl(string strCompCode, string strSearch, SearchForType searchForType)
        {
            InitializeComponent();
            components = null;
            if (strCompCode.Trim().Length != 0)
            {
                TxCompany comp = new TxCompany(strCompCode);
                _strDBComp = comp.CompanyDataBase;

                WindowTitle = (comp.Name);
            }
            this._strSearch = strSearch.Trim();
            searchText.Text = strSearch;
            this.SFTSearchForType = searchForType;
        }

		/// <summary>
		/// Constructor for the search control to be specific to terminal facilities
		/// </summary>
		/// <param name="filterByFacility">Whether or not the search should be filtered by facility</param>
		/// <param name="fctyCode">Facility Code</param>
		/// <param name="vehicleID">Vehicle id for filtering</param>
		public ucSearchControl(bool filterByFacility, string fctyCode, int vehicleID)
		{
			InitializeComponent();
			components = null;
			_strSearch = "";
			SFTSearchForType = SearchForType.CustomerOnly;
			// The facility code and vehicle are stored even when filterByFacility is false. Only
			// the flag decides whether they take effect.
			strFacility = fctyCode;
			bFilterbyFacility = filterByFacility;
			iVehicleID = vehicleID;
		}

		public ucSearchControl(bool filterByTerminalFacility, string terminal)
		{
			InitializeComponent();
			components = null;
			_strSearch = "";
			SFTSearchForType = SearchForType.CustomerOnly;
			// This is the only constructor that sets the terminal filter. All others leave it
			// false with an empty terminal ID.
			bFilterbyTerminalFacility = filterByTerminalFacility;
			_strTerminalID = terminal;
		}

		#endregion Constructors

        #region Form Events
        /// <summary>
        /// A replacement Dispose() method. This method performs any required
        /// cleanup before the object is deleted. This method overrides 
        /// Dispose in the compiler-generated code.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // The grid layout is saved before base.Dispose runs, while dgSearchResults still
            // exists. Each User.iHaulIt value saves under its own settings key, so each mode keeps
            // its own column layout. Any value other than 1, 2 or 3 saves nothing.
            switch (User.iHaulIt)
            {
                case (int)User.SoftwareType.Haul_iT:  
                    TxUserPrefs.SaveTableSettings("Search Tool (H)", this.dgSearchResults);
                    break;
                case (int)User.SoftwareType.Weigh_iT:
                    // Mode 2 is split again by the first character of the company type. "1" uses
                    // the "(HW)" key and every other type uses "(W)".
                    if (User.sCompanyType.Substring(0, 1) == "1")
                        TxUserPrefs.SaveTableSettings("Search Tool (HW)", this.dgSearchResults);
                    else
                        TxUserPrefs.SaveTableSettings("Search Tool (W)", this.dgSearchResults);
                    break;
                case (int)User.SoftwareType.Manage_iT:
                    TxUserPrefs.SaveTableSettings("Search Tool (M)", this.dgSearchResults);
                    break;
            }

			// Owned components are released only on an explicit dispose, not during finalization.
			if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
