/*
 * Builds and fills the data for a family of customer master list reports. Each constructor stores
 * selection criteria and picks the report class and file. CustomizeReport, called once before
 * printing, turns those fields into report header parameters and into SQL Server batches whose
 * results go into the report data set. The criteria are first folded into four SQL fragments:
 * customer WHERE, site AND, service AND and ORDER BY. The Summary, Detail/Billing/Routing and
 * Address branches then splice these fragments into their own queries. Specific-customer selection
 * travels through a #CUSTNUM temporary table that each batch creates, joins and drops.
 */
using System;
using System.Text;
using System.Data; 
using System.Data.Sql;
using System.Data.SqlClient;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using MelveZo;
using MelveZo.MessageDialogs;

using TxObjects;
using TxReport.ReportBase;

namespace TxReport.ReportCustomerMasterList
{
    /// <summary>
    /// Every constructor here fills the base members CrystalReport, ReportFileName, ReportDataSet,
    /// bDefaultReport and TopMargin. CustomizeReport then passes values to the report through
    /// SetDiscreteParameterValue.
    /// </summary>
    public class Report_CustomerMasterList : TxReport.ReportBase.TxReport 
    {
        private ReportTypes _reportType;			//Used to determine which report file is for this report request.

        /// <summary>
        /// Holds DBNull.Value or a code. When it holds a code, CustomizeReport adds a CM05_CYCL
        /// test to the service criteria and looks up its description for the header.
        /// </summary>
        private object _billingCycle;				//Used to select only customers with Sites billed with the selected billing cycle or DBNull for ALL.
        /// <summary>
        /// When not DBNull.Value, the code is matched against CM04_BUCD in the site criteria, with
        /// single quotes doubled.
        /// </summary>
        private object _businessCode;				//Used to select only customers with Sites with the selected Business code or DBNull for ALL.
        /// <summary>
        /// When not DBNull.Value, the code is matched against CM03_CUSTTYPE in the customer
        /// criteria, which is appended after the surcharge snapshot of those criteria is taken.
        /// </summary>
        private object _customerType;				//Used to select only customers of this type or DBNull for ALL.
        /// <summary>
        /// When not DBNull.Value, the code is matched against CM05_TYPE in the service criteria.
        /// </summary>
        private object _serviceType;				//Used to select only customers with Services of this type or DBNull for ALL.
        /// <summary>
        /// DBNull.Value for all reps. Otherwise it must hold a boxed int, because the header lookup
        /// unboxes it with (int). Its value is matched against either the customer's or the site's
        /// rep column.
        /// </summary>
        private object _salesRep;

        /// <summary>
        /// Fixed by whichever constructor ran. It decides the header range text, the customer WHERE
        /// clause, the contract filter and whether #CUSTNUM is built.
        /// </summary>
        private SelectionTypes _selectionType;		//Determines which selection criteria reporting is based upon.			
        /// <summary>
        /// Used with _numericTo in an inclusive SQL BETWEEN, so a range of 100 to 200 takes both
        /// 100 and 200.
        /// </summary>
        private int _numericFrom;					//The starting Customer Number used to select Customers for the report.
        /// <summary>
        /// Equal to _numericFrom when the single-customer detail constructor selects one customer.
        /// </summary>
        private int _numericTo;						//The ending Customer Number used to select Customers for the report.
        /// <summary>
        /// Compared against CM03_ALPH, the same column as the end of the range, inside a quoted
        /// literal with quotes doubled.
        /// </summary>
        private string _alphaFrom;					//The starting Customer Number used to select Customers for the report.
        /// <summary>
        /// In the SQL this gets 'ZZZZ' appended, so an end of 'D' also takes names beginning with
        /// D, such as DELTA.
        /// </summary>
        private string _alphaTo;					//The ending Customer Number used to select Customers for the report.
        /// <summary>
        /// Each number becomes one INSERT into #CUSTNUM and part of the header's comma list. An
        /// empty array selects no customers and shows NONE in the header.
        /// </summary>
        private int[] _specificCustomers;			//The array of Customer Numbers used to select Customers for the report.
        /// <summary>
        /// -1 is the value that skips the site filter. Any other number adds CM04_SITE = that
        /// number to the site criteria.
        /// </summary>
        private int _specificSite;					//The only site to be shown for the specific customer (if null, show all)
        /// <summary>
        /// -1 skips the service filter. Any other number adds CM05_SERV = that number to the
        /// service criteria.
        /// </summary>
        private int _specificService;				//The only service to be shown for the specific customer (if null, show all)

        private int _startedSince;			//This limits the report to those services that have started since it now - the number of days provided.
        private DateTime _stoppedWithin;		//This limits the report to those services that have stopped since date provided.

        /// <summary>
        /// When false, only the newest activity rate effective by now is loaded per customer, site,
        /// service and activity, and contract lines are limited to those in effect today. When
        /// true, every activity rate row and every contract line is loaded.
        /// </summary>
        private bool _bAllActvRates;
        /// <summary>
        /// Same choice as for activity rates, but applied to material rates in both halves of the
        /// detail union.
        /// </summary>
        private bool _bAllMatlRates;
        /// <summary>
        /// Only read when the matching all-rates flag is false. It then unions every future-dated
        /// rate row next to the newest current one.
        /// </summary>
        private bool _bIncludeFutureRates;

        /// <summary>
        /// Active, Inactive and Suspended add a close-date or suspension-date test on CM03 to the
        /// customer criteria; other values add nothing. Its name also prints in the header, e.g.
        /// 'Active Customers'.
        /// </summary>
        private TypesShown _customersShown;			//Determines if any criteria for will be applied to customer termination.
        /// <summary>
        /// Active, Inactive and Suspended add the matching CM04 end-date or suspension-date test to
        /// the site criteria; other values add nothing.
        /// </summary>
        private TypesShown _sitesShown;				//Determines if any criteria for will be applied to site termination.
        /// <summary>
        /// Only Active and Inactive add a CM05 end-date test. NewAsOf and StoppedAsOf change only
        /// the header text; the date filters themselves come from _startedSince and _stoppedWithin.
        /// </summary>
        private TypesShown _servicesShown;			//Determines if any criteria for will be applied to service termination.
        /// <summary>
        /// Sent to the detail-style reports as the SiteDetails parameter; the SQL does not depend
        /// on it.
        /// </summary>
        private bool _showSites;					//if true, show ALL default sites. If Specific customer selected, may not have defaults set and wold not see any site data.
        /// <summary>
        /// Sent to the detail-style reports as the ServDetails parameter; the SQL does not depend
        /// on it.
        /// </summary>
        private bool _showServices;					//if true, show ALL default services. If Specific customer selected, may not have defaults set and wold not see any service data.
        /// <summary>
        /// True only in the two maintenance-screen constructors. CustomizeReport sends its negation
        /// as the HeaderDetail parameter.
        /// </summary>
        private bool _fromMaintenance;              // if from maintenance, don't run the select clause - will already have site and service filtered down

        /// <summary>
        /// When true, the detail query left-joins the list of customers with active contracts, so
        /// CUST_CONTRACT holds the customer number or null. When false, that column is the constant
        /// 0.
        /// </summary>
        private bool _showContracts;
        /// <summary>
        /// When true, adds CM04_LEED = 1 to the site criteria.
        /// </summary>
        private bool _showLEEDOnly;

        /// <summary>
        /// Set from the company record only in the maintenance constructors; false otherwise. Sent
        /// as the parsedAddress parameter.
        /// </summary>
        private bool _showParsed;

        /// <summary>
        /// Set by the Address branch when any site criteria exist. It decides whether the SITELINK
        /// join and the site-aware SITES subquery are used.
        /// </summary>
        private bool bSites;
        /// <summary>
        /// Set by the Address branch when any service criteria exist. It adds the SERVLINK join and
        /// suppresses the UNION that adds customers without sites.
        /// </summary>
        private bool bServ;



        //************************************************************************************************************************************
        /// <summary>
        /// This constructor is used for selection by either Alphabetical or Numeric Customer Numbers.
        /// </summary>
        public Report_CustomerMasterList(ReportTypes type,								//Enumerator:	Summary, Mailing Address, or Service
            TypesShown customersShown, TypesShown sitesShown, TypesShown servicesShown,	//Enumerators;	Customers to be shown;	Sites to be shown;	Services to be shown
            int numericFrom, int numericTo,												//Needed for Numeric Selection;  Ignored on Alphabetical selection
            object billingCycle, object salesRep, object customerType, object serviceType, object businessCode, int startedSince, DateTime stoppedWithin,		//Select criteria for initial Customer Select:  Option#2
            bool allRates, bool showContracts, bool showLEEDOnly)
        {
            //Selected Report Parameters.
            _reportType = type;
            // Each criterion object is stored as given. DBNull.Value turns that filter off, and
            // any other value is turned into SQL by CustomizeReport.
            _billingCycle = billingCycle;
            _businessCode = businessCode;
            _customerType = customerType;
            _serviceType = serviceType;
            _salesRep = salesRep;

            // Numeric selection makes CustomizeReport read only _numericFrom and _numericTo for
            // the range; the alpha fields stay null and are never touched.
            _selectionType = SelectionTypes.Numeric;

            _numericFrom = numericFrom;
            _numericTo = numericTo;

            //Selected Report Fields
            _customersShown = customersShown;
            _sitesShown = sitesShown;
            _servicesShown = servicesShown;

            // -1 for both keeps every site and service of the selected customers.
            _specificSite = -1;
            _specificService = -1;

            // Both detail sections print, and the maintenance flag is off, so the header detail
            // prints too.
            _showSites = true;
            _showServices = true;
            _fromMaintenance = false;

            // A caller passing 0 days or DateTime.MinValue switches the matching service date
            // filter off.
            _startedSince = startedSince;
            _stoppedWithin = stoppedWithin;

            // One argument drives both activity and material rate selection. _bIncludeFutureRates
            // keeps its default false, so no future-dated rows are added.
            _bAllActvRates = allRates;
            _bAllMatlRates = allRates;


            _showContracts = showContracts;
            _showLEEDOnly = showLEEDOnly;

            // Maps the report type to a compiled report class and file name. A value outside these
            // six cases assigns neither.
            switch (_reportType)
            {
                case ReportTypes.Summary:
                    this.CrystalReport = new CrystalReport_CustomerMasterListSummary();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Address:
                    this.CrystalReport = new CrystalReport_CustomerMasterAdd();
                    ReportFileName = "CrystalReport_CustomerMasterAdd.rpt";
                    break;
                case ReportTypes.Billing:
                    this.CrystalReport = new CrystalReport_CustomerMasterBill();
                    ReportFileName = "CrystalReport_CustomerMasterBill.rpt";
                    break;
                case ReportTypes.Routing:
                    this.CrystalReport = new CrystalReport_CustomerMasterRouting();
                    ReportFileName = "CrystalReport_CustomerMasterRouting.rpt";
                    break;
                case ReportTypes.Charges:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Detail:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterList.rpt";
                    break;
            }

            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            // The typed data set receives the Summary fill into 'cm03' or the Address fill into
            // 'cm03add'. The detail branch replaces it with a plain DataSet instead.
            this.ReportDataSet = new Dataset_CustomerMasterList();

            // This constructor and the single-customer numeric one use 250; the alphabetical,
            // specific-customer and maintenance-screen constructors use 500.
            TopMargin = 250;
        }
        //************************************************************************************************************************************

        //************************************************************************************************************************************
        /// <summary>
        /// This constructor is used for selection by either Alphabetical or Numeric Customer Numbers but not for a specific Customer.
        /// </summary>
        public Report_CustomerMasterList(ReportTypes type,								//Enumerator:	Summary, Mailing Address, or Service
            TypesShown customersShown, TypesShown sitesShown, TypesShown servicesShown,	//Enumerators;	Customers to be shown;	Sites to be shown;	Services to be shown
            string alphaFrom, string alphaTo,											//Needed for Alphabetical Selection;  Ignored on Numeric selection
            object billingCycle, object salesRep, object customerType, object serviceType, object businessCode, int startedSince, DateTime stoppedWithin,		//Select criteria for initial Customer Select:  Option#2
            bool allRates, bool showContracts, bool showLEEDOnly)
        {
            //Selected Report Parameters.
            _reportType = type;
            _billingCycle = billingCycle;
            _businessCode = businessCode;
            _customerType = customerType;
            _serviceType = serviceType;
            _salesRep = salesRep;

            // Alphabetical selection makes CustomizeReport read _alphaFrom and _alphaTo, never the
            // numeric range, which stays 0.
            _selectionType = SelectionTypes.Alphabetical;

            // Neither end may be null, since CustomizeReport calls Replace on both to double
            // single quotes before placing them in SQL literals.
            _alphaFrom = alphaFrom;
            _alphaTo = alphaTo;

            //Selected Report Fields
            _customersShown = customersShown;
            _sitesShown = sitesShown;
            _servicesShown = servicesShown;

            _specificSite = -1;
            _specificService = -1;

            _showSites = true;
            _showServices = true;
            _fromMaintenance = false;

            _startedSince = startedSince;
            _stoppedWithin = stoppedWithin;

            _bAllActvRates = allRates;
            _bAllMatlRates = allRates;

            _showContracts = showContracts;
            _showLEEDOnly = showLEEDOnly;

            // Charges uses the detail report class but the summary file name, as in the other
            // constructors.
            switch (_reportType)
            {
                case ReportTypes.Summary:
                    this.CrystalReport = new CrystalReport_CustomerMasterListSummary();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Charges:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Detail:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterList.rpt";
                    break;
                case ReportTypes.Address:
                    this.CrystalReport = new CrystalReport_CustomerMasterAdd();
                    ReportFileName = "CrystalReport_CustomerMasterAdd.rpt";
                    break;
                case ReportTypes.Billing:
                    this.CrystalReport = new CrystalReport_CustomerMasterBill();
                    ReportFileName = "CrystalReport_CustomerMasterBill.rpt";
                    break;
                case ReportTypes.Routing:
                    this.CrystalReport = new CrystalReport_CustomerMasterRouting();
                    ReportFileName = "CrystalReport_CustomerMasterRouting.rpt";
                    break;
            }

            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            this.ReportDataSet = new Dataset_CustomerMasterList();

            TopMargin = 500;
        }
        //************************************************************************************************************************************


        //************************************************************************************************************************************
        /// <summary>
        /// This constructor is used for specific Customer Number selection.  Only Site and Service exclusion is available.
        /// LoadCodes from the transition database are also available with this selection as well.
        /// </summary>
        public Report_CustomerMasterList(ReportTypes type,									//Enumerator:	Summary, Mailing Address, or Service
            TypesShown customersShown, TypesShown sitesShown, TypesShown servicesShown,		//Enumerators;	Customers to be shown;	Sites to be shown;	Services to be shown
            int[] specificCustomers,														//Needed for Specific Customer Selection
            object billingCycle, object salesRep, object customerType, object serviceType, object businessCode, int startedSince, DateTime stoppedWithin,		//Select criteria for initial Customer Select:  Option#2
            bool allRates, bool showContracts, bool showLEEDOnly)
        {
            // The order of these assignments has no effect, because nothing is read until
            // CustomizeReport runs.
            _showContracts = showContracts;

            //Selected Report Parameters.
            _reportType = type;
            _billingCycle = billingCycle;
            _businessCode = businessCode;
            _customerType = customerType;
            _serviceType = serviceType;
            _salesRep = salesRep;

            // Specific selection sends the customer numbers through a #CUSTNUM temporary table in
            // each batch rather than through a WHERE range.
            _selectionType = SelectionTypes.Specific;

            // The array reference is stored, not copied, so later changes by the caller show up in
            // the report. Its numbers also form the comma list used in the header and the contract
            // IN filter.
            _specificCustomers = specificCustomers;

            //Selected Report Fields
            _customersShown = customersShown;
            _sitesShown = sitesShown;
            _servicesShown = servicesShown;

            _specificSite = -1;
            _specificService = -1;

            _showSites = true;
            _showServices = true;
            _fromMaintenance = false;

            _startedSince = startedSince;
            _stoppedWithin = stoppedWithin;

            _bAllActvRates = allRates;
            _bAllMatlRates = allRates;

            _showLEEDOnly = showLEEDOnly;

            switch (_reportType)
            {
                case ReportTypes.Summary:
                    this.CrystalReport = new CrystalReport_CustomerMasterListSummary();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Address:
                    this.CrystalReport = new CrystalReport_CustomerMasterAdd();
                    ReportFileName = "CrystalReport_CustomerMasterAdd.rpt";
                    break;
                case ReportTypes.Billing:
                    this.CrystalReport = new CrystalReport_CustomerMasterBill();
                    ReportFileName = "CrystalReport_CustomerMasterBill.rpt";
                    break;
                case ReportTypes.Routing:
                    this.CrystalReport = new CrystalReport_CustomerMasterRouting();
                    ReportFileName = "CrystalReport_CustomerMasterRouting.rpt";
                    break;
                case ReportTypes.Charges:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterListSummary.rpt";
                    break;
                case ReportTypes.Detail:
                    this.CrystalReport = new CrystalReport_CustomerMasterList();
                    ReportFileName = "CrystalReport_CustomerMasterList.rpt";
                    break;
            }

            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            this.ReportDataSet = new Dataset_CustomerMasterList();

            TopMargin = 500;
        }
        //************************************************************************************************************************************

        //************************************************************************************************************************************
        /// <summary>
        /// This constructor is used for maintenance customer screens for viewing service information.
        /// This selection is based on specific Customer selection and specific Site number and specific
        /// sevice number.
        /// </summary>
        public Report_CustomerMasterList(int customerNumber, 								//Needed for Specific Customer Selection 
                                        int siteNumber, 									//Needed for Specific Site Selection 
                                        int serviceNumber,									//Needed for Specific Service Selection 
                                        bool showSites,										//Flag to show only selected site
                                        bool showServices,									//Flag to show only selected service
                                        bool showAllActvRates, 								//Flag to show only one or all activity rates
                                        bool showAllMatlRates)								//Flag to show only one or all material rates
        {
            //Selected Report Parameters.
            _reportType = ReportTypes.Detail;
            // With every criterion set to DBNull.Value, no billing cycle, business code, customer
            // type, service type or sales rep filter is applied.
            _billingCycle = DBNull.Value;
            _businessCode = DBNull.Value;
            _customerType = DBNull.Value;
            _serviceType = DBNull.Value;
            _salesRep = DBNull.Value;

            _selectionType = SelectionTypes.Specific;

            // The single customer is wrapped in a one-element array so the Specific path and its
            // #CUSTNUM table handle it; e.g. customer 1500 gives { 1500 }.
            _specificCustomers = new int[] { customerNumber };

            //Selected Report Fields
            _customersShown   = TypesShown.All;
            _sitesShown       = TypesShown.All;
            _servicesShown    = TypesShown.All;

            // Pass -1 to keep all of the customer's sites or services; any other number narrows
            // the SQL to that site or service.
            _specificSite = siteNumber;
            _specificService = serviceNumber;

            _showSites = showSites;
            _showServices = showServices;

            // Activity and material flags are separate here, and future rates are never added.
            _bAllActvRates = showAllActvRates;
            _bAllMatlRates = showAllMatlRates;
            _bIncludeFutureRates = false;

            // Marks the call as coming from a maintenance screen, so CustomizeReport sends
            // HeaderDetail as false.
            _fromMaintenance = true;

            TxObjects.TxCompany c = new TxCompany(true);
            // The parsed-address choice comes from the company record and is sent to the report as
            // the parsedAddress parameter.
            this._showParsed = c.bShowParsedAddress;

            // Always the detail report. _startedSince, _stoppedWithin, _showContracts and
            // _showLEEDOnly keep their defaults of 0, DateTime.MinValue, false and false, so both
            // service date filters, the contract join and the LEED test stay off.
            this.CrystalReport = new CrystalReport_CustomerMasterList();

            ReportFileName = "CrystalReport_CustomerMasterList.rpt";

            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            System.Data.DataSet ReportDataSet = new System.Data.DataSet();

            TopMargin = 500;
        }
        //************************************************************************************************************************************

        public Report_CustomerMasterList(int customerNumber, 								//Needed for Specific Customer Selection 
                                                int siteNumber, 									//Needed for Specific Site Selection 
                                                int serviceNumber,									//Needed for Specific Service Selection 
                                                bool showSites,										//Flag to show only selected site
                                                bool showServices,									//Flag to show only selected service
                                                bool showAllRates)									//Flag to show only one rates date
        {
            //Selected Report Parameters.
            _reportType = ReportTypes.Detail;
            _billingCycle = DBNull.Value;
            _businessCode = DBNull.Value;
            _customerType = DBNull.Value;
            _serviceType = DBNull.Value;
            _salesRep = DBNull.Value;

            // Same setup as the previous constructor except for rate handling, which takes one
            // flag.
            _selectionType = SelectionTypes.Specific;

            _specificCustomers = new int[] { customerNumber };

            //Selected Report Fields
            _customersShown = TypesShown.All;
            _sitesShown = TypesShown.All;
            _servicesShown = TypesShown.All;

            _specificSite = siteNumber;
            _specificService = serviceNumber;

            _showSites = showSites;
            _showServices = showServices;

            // Showing all rates loads every activity and material rate. Showing one loads the
            // newest current rate per item plus every future-dated one, because
            // _bIncludeFutureRates is set to the negation; e.g. showAllRates false gives future
            // rates true.
            _bAllActvRates = showAllRates;
            _bAllMatlRates = showAllRates;
            _bIncludeFutureRates = !showAllRates;

            // As in the other maintenance constructor, this only makes CustomizeReport send
            // HeaderDetail as false.
            _fromMaintenance = true;

            TxObjects.TxCompany c = new TxCompany(true);
            _showParsed = c.bShowParsedAddress;

            this.CrystalReport = new CrystalReport_CustomerMasterList();
            ReportFileName = "CrystalReport_CustomerMasterList.rpt";
            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            DataSet ReportDataSet = new System.Data.DataSet();

            TopMargin = 500;
        }

        //************************************************************************************************************************************
        public Report_CustomerMasterList(int customerNumber, int siteNumber, int servNumber, bool showAllActvRates)
        {
            //Selected Report Parameters.
            _reportType = ReportTypes.Detail;

            _billingCycle = DBNull.Value;
            _businessCode = DBNull.Value;
            _customerType = DBNull.Value;
            _serviceType = DBNull.Value;
            _salesRep = DBNull.Value;

            // One customer is selected through a numeric range whose ends are equal, e.g. 1500 to
            // 1500. No #CUSTNUM table is needed, and the header prints a one-number range.
            _selectionType = SelectionTypes.Numeric;

            _numericFrom = customerNumber;
            _numericTo = customerNumber;

            //Selected Report Fields
            _customersShown = TypesShown.All;
            _sitesShown = TypesShown.All;
            _servicesShown = TypesShown.All;

            // Site and service narrowing works as in the maintenance constructors; -1 keeps all.
            _specificSite = siteNumber;
            _specificService = servNumber;

            _showSites = true;
            _showServices = true;
            _fromMaintenance = false;

            // Zero days and the year-1 date, which equals DateTime.MinValue, switch both service
            // date filters off.
            _startedSince = 0;
            _stoppedWithin = new DateTime(1, 1, 1, 0, 0, 0, 0);
            // Activity rates follow the argument, but material rates are always loaded in full.
            _bAllActvRates = showAllActvRates;
            _bAllMatlRates = true;

            // The contract join and the LEED site test are both off for this single-customer view.
            _showContracts = false;
            _showLEEDOnly = false;

            this.CrystalReport = new CrystalReport_CustomerMasterList();

            ReportFileName = "CrystalReport_CustomerMasterList.rpt";

            this.bDefaultReport = CustReport.bDefault_ReportCustomerMasterList;			//Set the default printer option as setup in the Customer utility.

            this.ReportDataSet = new Dataset_CustomerMasterList();

            TopMargin = 250;
        }

        //************************************************************************************************************************************

        /// <summary>
        /// This Virtual function is called by the TX Reporting Engine once, just before the Print function.
        /// It MUST be present to enable the Print function.	Normally, this function will customize the report output
        /// as necessary.	This is the function that transfers data items to the Report.NET report file, etc.  Usually, the 
        /// ADO.NET Fill methods are called and in addition Report.NET variable parameters are set in this function.
        /// </summary>
        public override Boolean CustomizeReport()
        {
            // Comma list of the specific customer numbers. It is built in the header step and
            // reused later in the contract query's IN list; for other selection types it stays
            // empty.
            string specificCust = "";

            //Adjust settings depending on hardware type.
            if ((_reportType != ReportTypes.Billing) && (_reportType != ReportTypes.Routing))
            {
                // Billing and Routing reports skip the Weigh It parameter. Every other type gets
                // true only when the user's software type is Weigh_iT.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Weigh_iT)
                {
                    this.SetDiscreteParameterValue("Weigh It", true);
                }
                else
                {
                    this.SetDiscreteParameterValue("Weigh It", false);
                }
            }

            //--------------------------------------------------
            //First, Properly fill the Header Fields on the Report.
            switch (_selectionType)
            {
                // For a range of 100 to 200 the header reads 'Customer Range:  100 To 200'.
                case SelectionTypes.Numeric:
                    this.SetDiscreteParameterValue("CustomerRange", "Customer Range:  " + _numericFrom + " To " + _numericTo);
                    this.SetDiscreteParameterValue("SelectionType", "Numeric Sequence");
                    break;
                case SelectionTypes.Alphabetical:
                    // The alpha ends print between single quotes without the 'ZZZZ' that the SQL
                    // adds to the upper end.
                    this.SetDiscreteParameterValue("CustomerRange", "Customer Range:  '" + _alphaFrom + @"' To '" + _alphaTo + @"'");
                    this.SetDiscreteParameterValue("SelectionType", "Alphabetic Sequence");
                    break;
                case SelectionTypes.Specific:
                    // For { 12, 40, 7 } the loop yields '12, 40, 7'. An empty array gives 'NONE',
                    // and the customer WHERE clause then matches CM03_CUST = -1.
                    if (_specificCustomers.Length > 0)
                    {
                        specificCust = Convert.ToString(_specificCustomers[0]);
                        for (int i = 1; i < _specificCustomers.Length; i++)
                            specificCust = specificCust + ", " + _specificCustomers[i];
                    }
                    else
                        specificCust = "NONE";

                    this.SetDiscreteParameterValue("CustomerRange", "Specific Customers:  " + specificCust);
                    this.SetDiscreteParameterValue("SelectionType", "Specific Customers");
                    break;

            }

            // Enum names print as they stand, so TypesShown.Inactive gives 'Inactive Customers'
            // and NewAsOf gives 'NewAsOf Sites'.
            this.SetDiscreteParameterValue("CustomersShown", _customersShown.ToString() + " Customers");
            this.SetDiscreteParameterValue("SitesShown", _sitesShown.ToString() + " Sites");

            // Only the service line has special text for the two date-based choices; e.g. NewAsOf
            // with 30 days reads 'Services Started Within the last 30 Days'.
            switch (_servicesShown)
            {
                case TypesShown.NewAsOf:
                    this.SetDiscreteParameterValue("ServicesShown", "Services Started Within the last " + _startedSince.ToString() + " Days");
                    break;
                case TypesShown.StoppedAsOf:
                    this.SetDiscreteParameterValue("ServicesShown", "Services Stopped as of: " + _stoppedWithin.ToShortDateString());
                    break;
                default:
                    this.SetDiscreteParameterValue("ServicesShown", _servicesShown.ToString() + " Services");
                    break;
            }

            //These are the selection option dropdowns so if All selected, you will see "All ???"
            if (_billingCycle == DBNull.Value)
                this.SetDiscreteParameterValue("BillingCycle", "All Billing Cycles");
            else
                this.SetDiscreteParameterValue("BillingCycle", "Billing Cycle:  " + new TxObjects.TxBillingCycle(_billingCycle.ToString()).Description);

            // Each criterion that is not DBNull.Value is shown by building the matching lookup
            // object from its stored code and reading its Description. The check compares
            // references, which works because DBNull.Value is a single shared instance.
            if (_businessCode == DBNull.Value)
                this.SetDiscreteParameterValue("BusinessCode", "All Business Codes");
            else
                this.SetDiscreteParameterValue("BusinessCode", "Business Code:  " + new TxObjects.TxBusinessType (_businessCode.ToString()).Description);

            if (_customerType == DBNull.Value)
                this.SetDiscreteParameterValue("CustomerType", "All Customer Types");
            else
                this.SetDiscreteParameterValue("CustomerType", "Customer Type:  " + new TxObjects.TxCustomerType(_customerType.ToString()).Description);

            // (int) unboxes, so the sales rep must be stored as a boxed int; a boxed long or
            // string would throw InvalidCastException here.
            if (_salesRep == DBNull.Value)
                this.SetDiscreteParameterValue("SalesRep", "All Sales Reps");
            else
                this.SetDiscreteParameterValue("SalesRep", "Sales Rep:  " + new TxObjects.TxSalesRep ((int)_salesRep).Description);

            if (_serviceType == DBNull.Value)
                this.SetDiscreteParameterValue("ServiceType", "All Service Types");
            else
                this.SetDiscreteParameterValue("ServiceType", "Service Type:  " + new TxObjects.TxServiceType(_serviceType.ToString()).Description);



            // The User parameter joins the login id, today's date as MM/dd/yyyy and the current
            // short time, separated by spaces.
            StringBuilder headerString = new StringBuilder();
            headerString.Append(MelveZo.User.strUserId + " " + DateTime.Today.ToString("MM/dd/yyyy") + " " + DateTime.Now.ToShortTimeString());
            this.SetDiscreteParameterValue("User", headerString.ToString());

            this.SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name);

            //----------------------------------------------------------------------
            //Second, Fill the data portions (detail bands) of the Report.

            //There is only one dataset for this report so this adapter will Fill one dataset using 
            //the select string created.
            String SqlStr, CmSelect, CmOrder, SiSelect, ServSelect;

            // The four fragments only grow by appending. CmSelect begins with WHERE, and SiSelect
            // and ServSelect each begin with AND after one or two spaces, which the Address
            // branch's Substring calls rely on. CmOrder can stay empty.
            CmSelect = "";
            CmOrder = "";
            SiSelect = "";
            ServSelect = "";

            switch (_selectionType)
            {
                case SelectionTypes.Numeric:
                    // BETWEEN is inclusive at both ends.
                    CmSelect = CmSelect + " WHERE CM03_CUST BETWEEN " + _numericFrom + " AND " + _numericTo;
                    // The Address report orders by customer only. The others add site and service,
                    // and the detail-style ones also sort by RECTYPE, FIELD1 and FIELD4 of the
                    // rate and route lines.
                    if (_reportType == ReportTypes.Address)
                    {
                        CmOrder += " ORDER BY CM03_CUST  ";
                    }
                    else
                    {
                        CmOrder += " ORDER BY CM03_CUST, CM04_SITE, CM05_SERV " ;
                        if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Billing || _reportType == ReportTypes.Routing)
                            CmOrder += ", RECTYPE, FIELD1,  FIELD4 ";

                        // Sets the report's first sort field to the customer number, only in this
                        // numeric, non-Address case. The report must define at least one sort
                        // field, or the index throws.
                        this.CrystalReport.DataDefinition.SortFields[0].Field = this.CrystalReport.Database.Tables[0].Fields["CM03_CUST"];			//This is where you specify what you want the sort order to be.
                    }
                    break;
                case SelectionTypes.Alphabetical:
                    if (_reportType == ReportTypes.Address)
                    {
                        // From 'B' to 'D' becomes BETWEEN 'B' AND 'DZZZZ', which takes DELTA but
                        // no E names. A quote in either end is doubled, so X'Y becomes 'X''Y'.
                        CmSelect = CmSelect + " WHERE CM03_ALPH BETWEEN '" + _alphaFrom.Replace("'","''") + "' AND '" + _alphaTo.Replace("'", "''") + "ZZZZ'";
                        CmOrder += " ORDER BY CM03_ALPH ";
                    }
                    else
                    {
                        // The WHERE clause matches the Address case. Only the extra sort columns
                        // differ, and no site or service sort is used for alphabetical order.
                        CmSelect = CmSelect + " WHERE CM03_ALPH BETWEEN '" + _alphaFrom.Replace("'", "''") + "' AND '" + _alphaTo.Replace("'", "''") + "ZZZZ'";
                        CmOrder += " ORDER BY CM03_ALPH ";
                        if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Billing || _reportType == ReportTypes.Routing)
                            CmOrder += ", RECTYPE, FIELD1,  FIELD4 "; 
                    }
                    break;
                case SelectionTypes.Specific:
                    if (_specificCustomers.Length > 0)
                    {
                        // CM03_CUST = CM03_CUST is true for every non-null customer number and
                        // gives the later ' AND ...' tests a WHERE to attach to. The narrowing
                        // itself comes from the join to #CUSTNUM.
                        CmSelect = CmSelect + " WHERE CM03_CUST = CM03_CUST ";
                        if (_reportType == ReportTypes.Address)
                        {
                            CmOrder += " ORDER BY CM03_CUST ";
                        }
                        else
                        {
                            CmOrder += " ORDER BY CM03_CUST, CM04_SITE, CM05_SERV";
                            if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Billing || _reportType == ReportTypes.Routing)
                                CmOrder += ", RECTYPE, FIELD1,  FIELD4 ";
                        }
                    }
                    else
                    {
                        // No ORDER BY is added here, so CmOrder stays empty for an empty customer
                        // array.
                        CmSelect = CmSelect + " WHERE CM03_CUST = -1 ";			// Select nothing if no customer selected.
                    }

                    break;
            }


            // Both site and service narrowing use -1 as the no-filter value and write the number
            // straight into the SQL.
            if (_specificSite != -1)
            {
                SiSelect = SiSelect + " AND  CM04_SITE = " + _specificSite + " ";
            }



            if (_specificService != -1)
            {
                ServSelect = ServSelect + "  AND CM05_SERV = " + _specificService + " ";
            }




            // A null close date is replaced by a date in 2050, so a customer with no close date
            // counts as active, not inactive. Suspended requires a suspension date on or before
            // now. All, NewAsOf and StoppedAsOf add nothing.
            switch (_customersShown)			//Selecting which Customers are shown
            {
                case TypesShown.Active:			//( drpBox_Show_Customers.selecteditem = "Active Accounts" )
                    CmSelect += " AND ISNULL(CM03_CDTE, '01/01/2050') > GETDATE() ";	//We are ok
                    break;
                case TypesShown.Inactive:			//if ( drpBox_Show_Customers.selecteditem = "Inactive Accounts" )
                    CmSelect += " AND ISNULL(CM03_CDTE, '01/01/2050') <= GETDATE() ";			//We are ok
                    break;
                case TypesShown.Suspended:			//if ( drpBox_Show_Customers.selecteditem = "Suspended Accounts" ) 
                    CmSelect += " AND ISNULL(CM03_SUSDATE, '01/01/2050') <= GETDATE() ";			//We are ok.
                    break;
            }


            // Snapshot taken before the customer-type and sales-rep tests are appended. The
            // surcharge queries apply it to a subquery that reads only CM03, where the sales-rep
            // test's CM04_SREP column is not available.
            string cmSelectStr = CmSelect;


            // Same date tests as for customers, applied to CM04 end and suspension dates; these go
            // into the site join, not the WHERE clause.
            switch (_sitesShown)					//Selecting which Sites are shown
            {
                case TypesShown.Active:					//select case "Active Accounts", "Active Sites" 
                    SiSelect += " AND ISNULL(CM04_EDTE, '01/01/2050') > GETDATE()";		//All is ok
                    break;
                case TypesShown.Inactive:				//case "Inactive Accounts, "Inactive Sites"
                    SiSelect += " AND ISNULL(CM04_EDTE, '01/01/2050') <= GETDATE()";			//All is ok
                    break;
                case TypesShown.Suspended:								//all
                    SiSelect += " AND ISNULL(CM04_SUSDATE, '01/01/2050') <= GETDATE() ";				//All is ok
                    break;
            }

            // Only Active and Inactive add a service end-date test; Suspended and the date-based
            // choices add nothing here.
            switch(_servicesShown)						//Selecting which Service Shown.
            {
                case TypesShown.Active:			//case "Active Accounts", "Active Sites", "Active Services" 
                    ServSelect += " AND ISNULL(CM05_EDTE, '01/01/2050') > GETDATE() ";		//All is ok.
                    break;
                case TypesShown.Inactive:			// else if ( drpBox_Show_Services.selecteditem = "Inactive Services" ) 
                    ServSelect += " AND ISNULL(CM05_EDTE, '01/01/2050') <= GETDATE() ";		//All is ok
                    break;
            }


            if (_showLEEDOnly)
               SiSelect += " AND CM04_LEED = 1 ";

            // Business code narrows sites; the quote doubling keeps a quote in the code from
            // ending the SQL literal.
            if (_businessCode != DBNull.Value)
            {
                SiSelect = SiSelect + " AND CM04_BUCD = '" + _businessCode.ToString().Replace("'", "''") + "'";
            }


            if (_customerType != DBNull.Value)
            {
                CmSelect = CmSelect + " AND CM03_CUSTTYPE = '" + _customerType.ToString().Replace("'", "''") + "'";
            }

            // Billing cycle narrows services, not customers, so under LEFT OUTER joins a customer
            // without a matching service still appears.
            if (_billingCycle != DBNull.Value)		//Is OK.
            {
                ServSelect = ServSelect + " AND CM05_CYCL = '" + _billingCycle.ToString().Replace("'", "''") + "'";
            }
			
			
			
			// This test refers to CM04_SREP, so it only works in queries where cm04 is joined.
			// Convert.ToInt32 writes the number directly into the SQL text.
			if (_salesRep != DBNull.Value)
            {
                CmSelect = CmSelect + " AND ( CM03_SREP = " + Convert.ToInt32(_salesRep) + " OR CM04_SREP = " + Convert.ToInt32(_salesRep) + ")";
            }

            if (_serviceType != DBNull.Value)		//Is OK.
            {
                ServSelect = ServSelect + " AND CM05_TYPE = '" + _serviceType.ToString().Replace("'", "''") + "'";
            }



            // dt defaults to now and is written as @dtTmp in every branch, even when no start-date
            // filter refers to it.
            DateTime dt = DateTime.Now;
            if (_startedSince != 0)		//Option in dropbox 2 is for within last X days so this has to perform calculation if 
            {										//it is other than zero which is all or if you say started within 0 days before today.
				// E.g. _startedSince = 30: dt becomes now minus 30 days, is written yyyyMMdd into
				// @dtTmp, and only services with CM05_SDTE on or after that day remain.
				dt = dt.AddDays(-1 * Convert.ToInt32(_startedSince));		//Set date to today minus newDay days for within "     days".
                ServSelect +=  "  AND (CM05_SDTE >= @dtTmp )";				//Since we will not know what field we have to query on, add the date filter when the select is built later on if it needs to be.					
            }												//Note, that this was previously set to CM05_CDTE which did not make sense for this query so it is changed to CM05_SDTE.
            // When the value is MinValue, the field is replaced with now so that the later
            // @dtStoppedWithin assignment gets a date inside the smalldatetime range, which starts
            // in 1900. The field keeps that value for later calls.
            if (_stoppedWithin != DateTime.MinValue)		//Was option "stopped within".
            {
                ServSelect += " AND CM05_EDTE >= @dtStoppedWithin ";			//Use the date elements in the command parameter objects below for the criteria.
            }
            else
            { _stoppedWithin = DateTime.Now; }
            
            
            
            
            // SqlStr starts empty. For Specific selection it opens with CREATE TABLE #CUSTNUM and
            // one INSERT per customer, e.g. { 5, 9 } gives two INSERT lines. The Summary and
            // Address branches build on this prefix; the detail branch replaces SqlStr and creates
            // the table again.
            SqlStr = "";
            if (_selectionType == SelectionTypes.Specific)
            {
                SqlStr += "CREATE TABLE #CUSTNUM (CUST INT)\r\n                    ";
                for (int i = 0; i < _specificCustomers.Length; i++)
                {
                    SqlStr += "INSERT INTO #CUSTNUM (CUST) VALUES (" + _specificCustomers[i] + ")\r\n                        ";
                }
            }

            // Summary runs one batch: it declares three date variables, selects customer, site and
            // service columns in a single joined query, and fills the 'cm03' table of the typed
            // data set.
            if (_reportType == ReportTypes.Summary)
            {

                //  CREATE THE SQL SELECT STRING
                SqlStr += "declare @dtTmp smalldatetime, @dtStoppedWithin smalldatetime, @dtToday smalldatetime " +
                          "set @dtTmp = '" + dt.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n                    ";
                // Dates are written as yyyyMMdd with the invariant culture, a form SQL Server
                // reads the same way under any language setting.
                SqlStr += "set @dtStoppedWithin = '" + _stoppedWithin.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n                    ";
                SqlStr += "set @dtToday = '" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n                    ";

                SqlStr += @"
                    SELECT CM03_CUST, CM03_NAME, CM03_CUSTTYPE, CM03_ADD1, CM03_PHON, CM03_SREP, CM03_CDTE, CM03_CITY, CM03_STAT, ";
                // Haul_iT and Manage_iT read BILLTOTYPES_DESC and any other type reads
                // BILLTOTYPES_DESCW; both use the same alias, so the report sees one column.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT || MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT)
                    SqlStr += "BILLTOTYPES_DESC AS CM03_BILLTO, ";
                else
                    SqlStr += "BILLTOTYPES_DESCW AS CM03_BILLTO, ";

                   SqlStr += @" CM03_ALPH, CM04_CUST, CM04_SITE, CM04_NAME, CM04_ADD2, CM04_CITY, CM04_STAT,
                        CM04_PHON, CM04_BUCD, CM04_EDTE, CM05_CUST, CM05_SITE, CM05_SERV, CM05_TYPE, CM05_SIZE, 
                        CM05_QTY, CM05_SDTE, CM05_EDTE, CM05_CYCL, CM05_UOM, CD04_DESC, CD05_DESC, CM05_COMP, 
                        CD03_DESC, CM04_SREP, CM03_REINSDATE, CM04_LEED, ZONEH_NAME
		            FROM cm03 ";	

                // Joining #CUSTNUM is what limits the rows to the specific customers; the WHERE
                // clause only holds the always-true placeholder.
                if (_selectionType == SelectionTypes.Specific)
                {
                    SqlStr += "INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM03_CUST ";
                }

                // E.g. with only a business-code filter under Haul_iT, a customer whose sites all
                // have other codes yields no row. Under other software types the same customer
                // yields one row with null site columns.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                {
                    if (SiSelect.Trim().Length > 0)
                        SqlStr = SqlStr + "INNER JOIN cm04 ON CM03_CUST = CM04_CUST " + SiSelect + " ";
                    else
                        SqlStr += "LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST ";

                    if (ServSelect.Trim().Length > 0)
                        SqlStr = SqlStr + " INNER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE " + ServSelect + " ";
                    else
                        SqlStr += " LEFT OUTER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE ";
                }
                else
                    SqlStr += @"LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST " + SiSelect + @"
                    LEFT OUTER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE" + ServSelect + @" ";

                    // Without braces only the preceding statement belongs to the else, so this
                    // join and the lookup joins after it run for every software type.
                    SqlStr += " LEFT OUTER JOIN ZONEH ON ZONEH_CODE = CM04_ZONE ";

                    // CmSelect with its WHERE comes after all joins, and CmOrder closes the query.
                    SqlStr = SqlStr + @"LEFT OUTER JOIN cd04 ON CM05_UOM = CD04_CODE 
				    LEFT OUTER JOIN cd05 ON CM05_TYPE = CD05_CODE 
				    LEFT OUTER JOIN cd03 ON CM05_ECOD = CD03_CODE 
				    LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON CM03_BILLTO = BILLTOTYPES_CODE " +
                    CmSelect + CmOrder + @"
                    ";


                // The temporary table is dropped inside the same batch that created it.
                if (_selectionType == SelectionTypes.Specific)
                {
                    SqlStr += " DROP TABLE #CUSTNUM\r\n                        ";
                }

                try
                {
                    // Fill runs the whole batch, including the temporary-table statements, and
                    // loads the SELECT's rows into the 'cm03' table.
                    SqlDataAdapter CustomerMasterListSummaryDataAdapter = new SqlDataAdapter(SqlStr, dbCompany.GetConnection());
                    CustomerMasterListSummaryDataAdapter.Fill(this.ReportDataSet, "cm03");
                }
                catch (OutOfMemoryException)
                {
                    TxMessageDialog.Show("The data selected to report is in excess of the total page limit.  Please reduce the reporting range.", "Refine Parameters");
                    MelveZo.Database.showErrorMessage = true;
                    return false;
                }
                catch (Exception ex)
                {
                    TxMessageDialog.Show("There was an error retrieving the customer report data: " + ex.Message, "Refine Parameters");
                    MelveZo.Database.showErrorMessage = true;
                    return false;
                }


                // More than 20000 rows also stops the summary with the page-limit message; exactly
                // 20000 passes.
                if (ReportDataSet.Tables["cm03"].Rows.Count > 20000)
                {
                    TxMessageDialog.Show("The data selected to report is in excess of the total page limit.  Please reduce the reporting range.", "Refine Parameters");
                    return false;
                }
            }

            //******************************************************************************************
			//The next section is for the 3 remaining Detailed reports which utilize a common
			//select string.
			//******************************************************************************************
            else if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Billing || _reportType == ReportTypes.Routing)
            {
                // These parameters only choose which sections the report prints; the SQL built
                // below does not depend on them.
                this.SetDiscreteParameterValue("SiteDetails", _showSites);
                this.SetDiscreteParameterValue("ServDetails", _showServices);
                this.SetDiscreteParameterValue("HeaderDetail", !_fromMaintenance);     


                // Whether prices print follows the current user's Pricing setting.
                bool userPricing = new TxObjects.TxUser().Pricing;
                this.SetDiscreteParameterValue("DisplayPricing", userPricing);
                this.SetDiscreteParameterValue("parsedAddress", _showParsed);

				// GetHashCode on an int-based enum returns its underlying value, so @reptype is 5
				// for Detail, 1 for Billing and 2 for Routing. The mailing-name CASE columns below
				// switch only when it is 1.
				String query = "DECLARE @reptype int SET @reptype = " + _reportType.GetHashCode().ToString() + " ";

                // SqlStr is replaced here, so the #CUSTNUM prefix built earlier is discarded and
                // recreated just below.
                SqlStr = query +
							"declare @dtTmp smalldatetime, @dtStoppedWithin smalldatetime, @dtToday smalldatetime set @dtTmp = '" + dt.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n                    " +
							"set @dtStoppedWithin = '" + _stoppedWithin.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' \r\n                    " +
							"set @dtToday = '" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";

                if (_selectionType == SelectionTypes.Specific)
                {
                    SqlStr += "CREATE TABLE #CUSTNUM (CUST INT)\r\n                        ";
                    for (int i = 0; i < _specificCustomers.Length; i++)
                    {
                        SqlStr += "INSERT INTO #CUSTNUM (CUST) VALUES (" + _specificCustomers[i] + ")" + "\r\n                            ";
                    }
                }

                // #TBL holds one row per selected customer, site and service key. ISNULL turns a
                // null site or service into 0 so the primary key, which cannot hold nulls, accepts
                // customers without sites; e.g. such a customer gives (cust, 0, 0). The joins must
                // yield each key once, or the INSERT fails.
                SqlStr += " CREATE TABLE #TBL (TBL_CUST int, TBL_SITE int, TBL_SERV int, PRIMARY KEY(TBL_CUST, TBL_SITE, TBL_SERV))\r\n" +
                            "\t\t\t\t\tINSERT INTO #TBL\r\n" +
                            "\t\t\t\t\tSELECT CM03_CUST, ISNULL(CM04_SITE,0), ISNULL(CM05_SERV, 0)\r\n" + "\t\t\t\t\tFROM CM03 ";

                // The test checks the batch text; #CUSTNUM appears there only when Specific
                // selection added it just above.
                if (SqlStr.Contains("#CUSTNUM"))
                {
                    SqlStr += " INNER JOIN #CUSTNUM ON CUST = CM03_CUST " + "";
                }

                // With iHaulIt 1, site and service filters go into INNER JOIN conditions, so a
                // customer without a matching site or service drops out of #TBL. Otherwise both
                // joins stay LEFT OUTER with the site and service filters in their join
                // conditions, so every customer is kept.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                {
                    if (SiSelect.Trim().Length > 0)
                        SqlStr = SqlStr + "INNER JOIN cm04 ON CM03_CUST = CM04_CUST " + SiSelect + " ";
                    else
                        SqlStr += "LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST ";

                    if (ServSelect.Trim().Length > 0)
                        SqlStr = SqlStr + " INNER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE " + ServSelect + " ";
                    else
                        SqlStr += " LEFT OUTER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE ";
                }
                else
                {
                    SqlStr += @"LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST " + SiSelect + @"
                    LEFT OUTER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE " + ServSelect + " ";

                }
                // CmSelect limits which keys enter #TBL. The report query below reads from #TBL,
                // so all customer, site and service criteria act only through these keys.
                SqlStr = SqlStr + CmSelect + " ";


                // The outer SELECT * spans the union JK and, when contracts are shown, the JK2
                // join. Without that join a constant CUST_CONTRACT of 0 is added, so the column
                // always exists.
                SqlStr += @"
                    SELECT * ";

                if (!_showContracts)
                    SqlStr += ", 0 AS CUST_CONTRACT ";

                // First half of the union: each #TBL key is joined to its customer, site and
                // service data and then, through the ASS subquery, to its detail lines of activity
                // rates, material rates and routes.
                SqlStr += @"
                    FROM ( 
                        SELECT * 
                        from (
                            select 
                                CM03_CUST, CM03_NAME,  CM03_ADD1, CM03_ADD2,   CM03_ADD3,  CM03_ADD4,  CM03_CITY, 
                                CM03_STAT, CM03_PZIP,  CM03_PHON, CM03_FAX,  CM03_AGRE, CM03_ADTE,  CM03_XDTE, 
                                CM03_ALPH, CM03_ICHG,  CM03_CDTE,  CM03_TXJU, CM03_SUSREA, CM03_SUSDATE,  CM03_PONUM, 
                                CM03_CONTRACTSIGNED, CM03_CRED, CM03_WARN,  CM03_FLD1, CM03_FLD2, CM03_FLD3, 
                                CM03_FLD4, CM03_FLD5, CM03_FLD6, CM03_FLD7, CM03_FLD8, CM03_FLD9, CM03_FLD10, CD52_DESC AS CM03_COLLAGNT,
                                cd09_cust.CD09_DESC AS CUST_TDJU, 
                                cd07_cust.CD07_DESC AS CUST_SREP, CD11_DESC AS CUST_TYPE,cd03_cust.CD03_DESC AS CUST_SUSREA, ";

                // Same software-type choice of bill-to description as in the summary query, under
                // the alias CUST_BILLTO.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT || MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT)
                    SqlStr += "BILLTOTYPES_DESC AS CUST_BILLTO, ";
                else
                    SqlStr += "BILLTOTYPES_DESCW AS CUST_BILLTO, ";

                // The contact is 'LAST, FIRST' with each part trimmed; when both are empty the
                // bare ', ' is turned into an empty string. Site name and address take the CM04_M
                // mailing columns only when CM03_BILLTO is 3, @reptype is 1 and that mailing value
                // is not empty.
                SqlStr += @" CASE LTRIM( RTRIM( ISNULL( cc01_cust.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_cust.CC01_FNAME, 
                                '' ) ) ) WHEN ', ' then '' else LTRIM( RTRIM( ISNULL( cc01_cust.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_cust.CC01_FNAME, 
                                '' ) ) ) END AS CUST_CONT,
                                CM04_SITE, CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MNAM,'') <> '' THEN CM04_MNAM ELSE CM04_NAME END AS CM04_NAME, CM04_ANUM, CM04_UNIT, CM04_SPFX, CM04_ROAD, CM04_NESW, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD1,'') <> '' THEN CM04_MAD1 ELSE CM04_ADD2 END AS CM04_ADD2,
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD2,'') <> '' THEN CM04_MAD2 ELSE CM04_ADD3 END AS CM04_ADD3, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD3,'') <> '' THEN CM04_MAD3 ELSE CM04_ADD4 END AS CM04_ADD4, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD4,'') <> '' THEN CM04_MAD4 ELSE CM04_ADD5 END AS CM04_ADD5, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MCIT,'') <> '' THEN CM04_MCIT ELSE CM04_CITY END AS CM04_CITY, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MSTA,'') <> '' THEN CM04_MSTA ELSE CM04_STAT END AS CM04_STAT, 
                                CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MPZI,'') <> '' THEN CM04_MPZI ELSE CM04_PZIP END AS CM04_PZIP, CM04_PHON, CM04_FAX, 
                                CM04_NOT1, CM04_PRT1, CM04_NOT2, CM04_PRT2, CM04_MAP, CM04_MCOL, CM04_MROW, CM04_TXJU, CM04_ZONE, ZONEH_NAME,
                                CM04_EDTE, CM04_AGRE, CM04_SUSDATE, CM04_PONUM, CM04_ADTE, CM04_XDTE, CM04_CONTRACTSIGNED, 
                                CM04_CRED, CM04_WARN, CM04_FLD1, CM04_FLD2, CM04_FLD3, 
                                CM04_FLD4, CM04_FLD5, CM04_FLD6, CM04_FLD7, CM04_FLD8, CM04_FLD9, CM04_FLD10,
                                cd09_site.CD09_DESC AS SITE_TXJU, cd03_site.CD03_DESC AS SITE_SUSREA, 
                                CD01_DESC AS SITE_BUCD, CASE LTRIM( RTRIM( ISNULL( cc01_site.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_site.CC01_FNAME, '' ) ) ) WHEN ', ' then '' else LTRIM( RTRIM( ISNULL( cc01_site.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_site.CC01_FNAME, '' ) ) ) END
                                 AS SITE_CONT, CM05_SERV, CM05_TYPE, 
                                CM05_SIZE, CM05_UOM, CM05_COMP, CM05_QTY, CM05_SDTE, CM05_NOT1, CM05_PRT1, CM05_NOT2,
                                CM05_PRT2, CM05_EDTE, CM05_MAXL, CM05_CYCL, CM05_BDTE, CM05_COWN, CM05_PONUM, CM05_AGRE, 
                                CM05_ADTE, CM05_XDTE, CM05_CONTRACTSIGNED, CM05_POREQ, CM05_WEEK, CM05_AVGT, CM05_DEMDAYS, CM05_ESTT, 
                                CM05_DEMRATE, CM05_W_O , CM05_REINSDATE,  CM05_FLD1, CM05_FLD2, CM05_FLD3, 
                                CM05_FLD4, CM05_FLD5, CM05_FLD6, CM05_FLD7, CM05_FLD8, CM05_FLD9, CM05_FLD10, CD05_DESC AS SERV_TYPE, WEEKCODE_DESC AS SERV_WEEK, CD17_DESC AS 
                                SERV_BICYCLE, cd03_serv.CD03_DESC AS SERV_ECOD, CI02_UNIT, rectype, field1, field2, field3, 
                                field4, field5, FIELD6, FIELD7, CM03_SREP, CM03_CUSTTYPE, CM04_BUCD, CM03_OLDCUST, CD08_CUST.CD08_DESC AS 
                                CM03_CURR, CM03_EMAIL, CM03_COD, (CASE CM03_COD WHEN 1 THEN 'True' ELSE 'False' END) AS 
                                CM03_COD2, BK01_NAME AS CM03_BROKE, ISNULL(CM03_STOREDID, 0) AS CM03_STOREDID, CAST(ISNULL(
                                CM03_STOREDID, 0) AS VARCHAR(25)) AS CM03_STOREDID2, CM03_REINSDATE, CM04_EMAIL, CM05_BILLTODT, 
                                CD08_SITE.CD08_DESC AS CM04_CURR, CM04_SREP, cd07_site.CD07_DESC AS SITE_SREP, 
                                CP01_PRTPRICE, CP01_CASHONLY, CP01_INTERCO, CP01_CONFIRM, ARPREFS_DESC as ACNT_TYPE, CP01_LOADCOUNT, 
                                CP01_TICKTYPE, CP01_BILLINDV, CP01_PAYTERMS, CP01_CONTRA, CP01_DMAX, CP01_DMAXUOM,
                                isnull(CD50.CD50_DESC,'') as SRVCTG, isnull(FC.disp,'') AS DEFFAC, isnull(MAT.disp,'') as DEFMAT, CD56_DESC,
                                CM03_NATIONAL, CM03_ODUL, ";

                // Haul_iT and Manage_iT take the site's invoice action when CM03_BILLTO is 3;
                // other types always take the customer's.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT || MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT)
                    SqlStr += "CASE WHEN CM03_BILLTO = 3 THEN siteCD35.CD35_DESC else custCD35.CD35_DESC end AS CM03_INVACTION, ";
                else
                    SqlStr += " custCD35.CD35_DESC AS CM03_INVACTION, ";

                // #TBL drives this half. Subquery A supplies the customer columns, and site and
                // service rows are matched on TBL_SITE and TBL_SERV.
                SqlStr += @" CM05_GDTE, CM04_REINSDATE, CM03_GLOB, CM03_INITIALTERM, CM03_RENEWTERM,
                                CM04_STOREDID, CM04_WOCOPIES, CM04_INITIALTERM, CM04_RENEWTERM, CM04_LEED, CM05_EFFD, CM05_WDFREQ, WDActv.CM12_DESC as CM05_WDACTV_DESC, 
                                CM05_WDLIFTS, CM05_WDRNUMB, CM05_INITIALTERM, CM05_RENEWTERM,cm03_applyccprocfee,cm04_applyccprocfee
                            FROM #TBL
                            LEFT OUTER JOIN (
                                select 
                                    CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, 
                                    CM03_PZIP, CM03_PHON, CM03_FAX, CM03_AGRE, CM03_ADTE,CM03_XDTE, CM03_ALPH, CM03_ICHG, 
                                    CM03_CDTE,  CM03_TXJU, CM03_SUSREA, CM03_SUSDATE, CM03_PONUM, CM03_CONTRACTSIGNED, 
                                    CM03_CRED, CM03_WARN, CM03_CUSTTYPE, cm03_SREP, CM03_CONT, CM03_BILLTO, ISNULL(
                                    CM03_STOREDID, 0) AS CM03_STOREDID, CAST(ISNULL(CM03_STOREDID, 0) AS VARCHAR(25)) 
                                    AS CM03_STOREDID2, CM03_REINSDATE, CM03_CURR, CM03_OLDCUST,  CM03_EMAIL, CM03_BROKE, CM03_COD, (CASE 
                                    CM03_COD WHEN 1 THEN 'True' ELSE 'False' END) AS CM03_COD2, CM03_FLD1, CM03_FLD2, CM03_FLD3, 
                                    CM03_FLD4, CM03_FLD5, CM03_FLD6, CM03_FLD7, CM03_FLD8, CM03_FLD9, CM03_FLD10, CM03_COLLAGNT,
                                    CM03_NATIONAL, CM03_ODUL, CM03_INVACTION, CM03_GLOB, CM03_INITIALTERM, CM03_RENEWTERM, CM03_BILG,
                                    cm03_applyccprocfee
                                FROM cm03 ";
                // cp01 is joined only on its customer-level row, where cp01_site is null. CI02
                // contributes a unit only from rows with a null CI02_UDATE.
                SqlStr += " ) A ON CM03_CUST = TBL_CUST\r\n" +
                    "                    LEFT OUTER JOIN cm04 ON A.CM03_CUST = CM04_CUST AND TBL_SITE = CM04_SITE\r\n" +
                    "                    LEFT OUTER JOIN cm05 ON CM04_CUST = CM05_CUST AND CM04_SITE = CM05_SITE AND TBL_SERV = CM05_SERV\r\n" +
                    "                    LEFT OUTER JOIN cd35 custCD35 ON A.CM03_INVACTION = custCD35.CD35_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd35 siteCD35 ON CM04_INVACTION = siteCD35.CD35_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd52 AS cd52_code ON A.CM03_COLLAGNT = CD52_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd08 AS cd08_cust ON CM03_curr = cd08_cust.CD08_CODE \r\n" +
                    "                    LEFT OUTER JOIN bk01 ON A.cm03_broke = bk01_id \r\n" +
                    "                    LEFT OUTER JOIN cd09 AS cd09_cust ON A.CM03_TXJU = cd09_cust.CD09_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd11 ON A.CM03_CUSTTYPE = CD11_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd03 AS cd03_cust ON A.CM03_SUSREA = cd03_cust.CD03_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd07 AS cd07_cust ON A.CM03_SREP = cd07_cust.CD07_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd07 AS cd07_site ON CM04_SREP = cd07_site.CD07_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd08 AS cd08_site  ON cm04.CM04_curr = cd08_site.CD08_CODE \r\n" +
                    "                    LEFT OUTER JOIN cc01 AS cc01_cust ON A.CM03_CONT = cc01_cust.CC01_NUM\r\n" +
                    "                    LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON A.CM03_BILLTO = BILLTOTYPES_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd09 AS cd09_site ON CM04_TXJU = cd09_site.CD09_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd03 AS cd03_site ON CM04_SUSREA = cd03_site.CD03_CODE\r\n" +
                    "                    LEFT OUTER JOIN cc01 AS cc01_site ON CM04_CONT = cc01_site.CC01_NUM \r\n" +
                    "                    LEFT OUTER JOIN cd01 ON CM04_BUCD = CD01_CODE                   \r\n" +
                    "                    LEFT OUTER JOIN ZONEH ON ZONEH_CODE = CM04_ZONE\r\n" +
                    "                    LEFT OUTER JOIN CD56 ON CD56_CODE = A.CM03_BILG\r\n" +
                    "                    LEFT OUTER JOIN cd05 ON CM05_TYPE = CD05_CODE \r\n" +
                    "                    LEFT OUTER JOIN CD17 ON CM05_CYCL = CD17_CODE \r\n" +
                    "                    LEFT OUTER JOIN CD50 ON CD50_CODE = CM05_CTG\r\n" +
                    "\t\t\t\t\tLEFT OUTER JOIN CM12 WDActv on CM05_WDACTV = WDActv.CM12_CODE\t\t\r\n" +
                    "                    LEFT OUTER JOIN (select lm01_dste, lm01_name as disp from lm01) FC ON FC.lm01_dste = CM05_FAC                    \r\n" +
                    "                    LEFT OUTER JOIN (\r\n" +
                    "                    select distinct LM05_MATL, LM04_DESC as disp from lm05 inner join lm04 on LM04_CODE=LM05_MATL and LM05_ACTIVE=1 \r\n" +
                    "                    ) MAT ON MAT.LM05_MATL = CM05_MATL\r\n" +
                    "                    LEFT OUTER JOIN MELTEREN_DATA.dbo.WEEKCODE ON CM05_WEEK = WEEKCODE_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd03 AS cd03_serv ON CM05_ECOD = cd03_serv.CD03_CODE \r\n" +
                    "                    LEFT OUTER JOIN ci02 ON CM03_CUST = CI02_CUST AND CM04_SITE = CI02_SITE AND CM05_SERV = CI02_SERV AND CI02_UDATE IS NULL\r\n" +
                    "                    left outer join cp01 on cp01_cust = cm03_cust and cp01_site is null\r\n" +
                    "                    LEFT OUTER JOIN MELTEREN_DATA.dbo.ARPREFS on CP01_ACCTTYPE = ARPREFS_CODE                     \r\n" +
                    "                ";

                // ZZ finds the newest effective date not after now for each customer, site,
                // service and activity, and joining CM19 back on that date recovers the rate row.
                // E.g. rates effective 10 and 3 days ago give only the one from 3 days ago.
                if (!_bAllActvRates)
                {
                    SqlStr += "\tleft outer join ( \r\n" +
                        @"                        SELECT * 
                        FROM ( 
                            SELECT CM19_CUST AS CUST, CM19_SITE AS SITE, CM19_SERV AS SERV, 'A' AS RECTYPE, 
                                (CM19_ACTV + ' - '+ CM12_DESC) AS FIELD1, DEFAULTUNIT_DESC AS FIELD2, 
                                CAST(CM19_RATE AS CHAR(15))  AS FIELD3, convert(varchar, CM19_EFFD,107) AS FIELD4, 
                                convert(varchar, CM19_BILL,107) AS FIELD5, '' as FIELD6, '' as FIELD7 
                            FROM ( 
                                SELECT ZZ.*, CC.CM19_RATE, CC.CM19_EFFD, CC.CM19_BILL, CC.CM19_UNIT 
                                FROM ( 
                                    SELECT CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, MAX(CM19_EFFD) AS MAXEFF 
                                    FROM CM19 INNER JOIN #TBL ON TBL_CUST = CM19_CUST AND TBL_SITE = ISNULL(CM19_SITE, 0) AND TBL_SERV = ISNULL(CM19_SERV,0)
                                    WHERE CM19_EFFD <= GetDate() 
                                    GROUP BY CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV ";

                    // The union adds each future-dated row as its own MAXEFF, so the current rate
                    // and every upcoming one are listed. E.g. rates at -10, -3 and +5 days give
                    // the -3 and +5 rows.
                    if (_bIncludeFutureRates)
                    {
                        SqlStr += @"
									union
									
									SELECT CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, CM19_EFFD AS MAXEFF 
									FROM CM19 
                                    INNER JOIN #TBL ON TBL_CUST = CM19_CUST AND TBL_SITE = ISNULL(CM19_SITE, 0) AND TBL_SERV = ISNULL(CM19_SERV,0)
									WHERE CM19_EFFD > GetDate() ";
                    }

                    SqlStr += @"
                                ) ZZ 
                                LEFT OUTER JOIN CM19 CC ON CC.CM19_CUST = ZZ.CM19_CUST AND CC.CM19_SITE = ZZ.CM19_SITE 
                                    AND CC.CM19_SERV = ZZ.CM19_SERV AND CC.CM19_ACTV = ZZ.CM19_ACTV
                                    AND CC.CM19_EFFD = ZZ.MAXEFF 
                            ) XX 
                            LEFT OUTER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON XX.CM19_UNIT = DEFAULTUNIT_CODE 
                            LEFT OUTER JOIN cm12 ON XX.CM19_ACTV = CM12_CODE  
                    ";
                }
				else
				{
					// Every CM19 row whose key matches #TBL becomes an 'A' line. A null site or
					// service in CM19 matches the 0 keys of #TBL through ISNULL.
					SqlStr += "left outer join ( \r\n" + @"                        SELECT * 
                        FROM ( 
                            SELECT CM19_CUST AS CUST, CM19_SITE AS SITE, CM19_SERV AS SERV, 'A' AS RECTYPE,  
                                (CM19_ACTV + ' - '+ CM12_DESC) AS FIELD1, DEFAULTUNIT_DESC AS FIELD2, 
                                CAST(CM19_RATE AS CHAR(15))  AS FIELD3, convert(varchar, CM19_EFFD,107) AS FIELD4, 
                                convert(varchar, CM19_BILL,107) AS FIELD5, '' as FIELD6, '' as FIELD7 
                            FROM cm19 XX 
                            INNER JOIN #TBL ON TBL_CUST = CM19_CUST AND TBL_SITE = ISNULL(CM19_SITE, 0) AND TBL_SERV = ISNULL(CM19_SERV,0)
                            LEFT OUTER JOIN MELTEREN_DATA.dbo.DEFAULTUNIT ON XX.CM19_UNIT = DEFAULTUNIT_CODE 
                            LEFT OUTER JOIN cm12 ON XX.CM19_ACTV = CM12_CODE  
                    ";
				}

                // Material rate lines are added for Detail and Billing only. Routing gets
                // service-level material lines only from the second half of the union.
                if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Billing)
                {
              
                    //----------  This must be a standard material rates report
                    if (!_bAllMatlRates)
                    {
                        // Each branch of the DETAIL union must yield the same eleven columns in
                        // order: CUST, SITE, SERV, RECTYPE and FIELD1 to FIELD7. Material lines
                        // put type and cap in FIELD5, the formula in FIELD6 only for price type V,
                        // and CM09_DSTE in FIELD7.
                        SqlStr +=
                            @"	UNION ALL
                            SELECT CM09_CUST AS CUST, CM09_SITE AS SITE, CM09_SERV AS SERV, 'M' AS RECTYPE, 
                                (CM09_MATL + ' - ' + LM04_DESC) AS FIELD1, CD04_CODE AS FIELD2, CAST(CM09_RATE AS 
                                CHAR(15))  AS FIELD3, convert(varchar, CM09_EFFD,107) AS FIELD4, CAST(CM09_TYPE AS 
                                CHAR(1))+'-'+ CAST(CM09_CAP AS CHAR(12)) as FIELD5,
                                case when CM09_PRICETYPE='V' then CM09_FMLA else '' end as FIELD6, CM09_DSTE as FIELD7 
                            FROM ( 
                                SELECT ZZ.*, CC.CM09_RATE, CC.CM09_EFFD, CC.CM09_UOM, CC.CM09_TYPE, CC.CM09_CAP, CC.CM09_FMLA, CC.CM09_PRICETYPE 
                                FROM ( 
                                    SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL, MAX(CM09_EFFD) AS MAXEFF 
                                    FROM CM09 
                                    INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
                                    WHERE CM09_EFFD <= GetDate() 
                                    GROUP BY CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL";
                        // Future material rates follow the same union form as the activity rates.
                        if (_bIncludeFutureRates)
                        {
                            SqlStr += @"
								union 

								SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL, CM09_EFFD AS MAXEFF 
								FROM CM09 
                                INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
								WHERE CM09_EFFD > GetDate()";
                        }

                        // The join back treats a null service and a null CM09_DSTE as equal on
                        // both sides through ISNULL, so rates without those values still find
                        // their row.
                        SqlStr += @"
                                ) ZZ 
                                LEFT OUTER JOIN CM09 CC ON CC.CM09_CUST = ZZ.CM09_CUST AND CC.CM09_SITE = ZZ.CM09_SITE 
                                    AND ISNULL(CC.CM09_SERV,0) = ISNULL(ZZ.CM09_SERV,0) AND isnull(CC.CM09_DSTE,'') = isnull(ZZ.CM09_DSTE,'')
                                    AND CC.CM09_MATL = ZZ.CM09_MATL AND CC.CM09_EFFD=ZZ.MAXEFF 
                            ) RR 
                            LEFT OUTER JOIN lm04 ON RR.CM09_MATL = LM04_CODE 
                            LEFT OUTER JOIN cd04 ON RR.CM09_UOM  = CD04_CODE 
                            ";
                    }
					else
					{
						//Standard material rates report continued...
                        SqlStr += "UNION ALL \r\n" +
                        @"                            SELECT CM09_CUST AS CUST, CM09_SITE AS SITE, CM09_SERV AS SERV, 'M' AS RECTYPE, 
                                (CM09_MATL + ' - ' + LM04_DESC) AS FIELD1, CD04_CODE AS FIELD2, CAST(CM09_RATE AS 
                                CHAR(15)) AS FIELD3, convert(varchar, CM09_EFFD,107) AS FIELD4, CAST(CM09_TYPE AS 
                                CHAR(1))+'-'+ CAST(CM09_CAP AS CHAR(12)) AS FIELD5,
                                case when CM09_PRICETYPE='V' then CM09_FMLA else '' end as FIELD6, CM09_DSTE as FIELD7  
                            FROM CM09
                            INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
                            LEFT OUTER JOIN lm04 ON CM09_MATL = LM04_CODE 
                            LEFT OUTER JOIN cd04 ON CM09_UOM  = CD04_CODE 
                        ";
					}
                }

                // Route lines ('R') join #TBL on exact site and service numbers, so a route row
                // with a null site or service never matches. Both branches close the same three
                // parentheses, DETAIL, ASS and xxx, so they must stay balanced with the openings
                // above.
                if (_reportType == ReportTypes.Detail || _reportType == ReportTypes.Routing)
                {
                    SqlStr +=
                        @"UNION ALL 
                        SELECT RM02_CUST AS CUST, RM02_SITE AS SITE, RM02_SERV AS SERV, 'R' AS RECTYPE, 
                            CAST(LEFT(RM02_NUMB,1) AS CHAR(4)) AS FIELD1, CAST(RM02_NUMB AS CHAR(4)) AS FIELD2, 
                            CAST(RM02_SEQU AS CHAR(15)) AS FIELD3, ' '  AS FIELD4, ' '  AS FIELD5 ,'' as FIELD6,'' as FIELD7
                        FROM RM02
                        INNER JOIN #TBL ON TBL_CUST = RM02_CUST AND TBL_SITE = RM02_SITE AND TBL_SERV = RM02_SERV
                    ) DETAIL 
                    ) ASS ON CM03_CUST = CUST AND CM04_SITE = SITE AND CM05_SERV = SERV
                    ) xxx
                    ";
                }
                else
                    SqlStr +=
                        @") DETAIL 
                    ) ASS ON CM03_CUST = CUST AND CM04_SITE = SITE AND CM05_SERV = SERV
                    ) xxx
                    ";


                // Second half of JK: material rates whose CM09_SERV is null. They cannot appear in
                // the first half, where ASS is matched on CM05_SERV = SERV and a null never
                // compares equal, so they are added here with every service column null. Any
                // column added to the first half needs a matching column, at the same position,
                // here.
                SqlStr += @"UNION ALL 
                    SELECT CM03_CUST, CM03_NAME,  CM03_ADD1, CM03_ADD2,   CM03_ADD3,  CM03_ADD4,  CM03_CITY, 
                        CM03_STAT, CM03_PZIP,  CM03_PHON, CM03_FAX,  CM03_AGRE, CM03_ADTE,  CM03_XDTE, 
                        CM03_ALPH, CM03_ICHG,  CM03_CDTE,  CM03_TXJU, CM03_SUSREA, CM03_SUSDATE,  CM03_PONUM, 
                        CM03_CONTRACTSIGNED, CM03_CRED, CM03_WARN,   CM03_FLD1, CM03_FLD2, CM03_FLD3, 
                        CM03_FLD4, CM03_FLD5, CM03_FLD6, CM03_FLD7, CM03_FLD8, CM03_FLD9, CM03_FLD10, CD52_DESC AS CM03_COLLAGNT, cd09_cust.CD09_DESC AS CUST_TDJU, 
                        cd07_cust.CD07_DESC AS CUST_SREP, CD11_DESC AS CUST_TYPE,cd03_cust.CD03_DESC AS CUST_SUSREA, ";

                // The column list must match the first half position for position, so the same
                // bill-to choice is repeated.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT || MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT)
                    SqlStr += "BILLTOTYPES_DESC AS CUST_BILLTO, ";
                else
                    SqlStr += "BILLTOTYPES_DESCW AS CUST_BILLTO, ";

                // The invoice action is chosen inline with the same software-type test as in the
                // first half, so both halves produce the same CM03_INVACTION column.
                SqlStr += @" CASE LTRIM( RTRIM( ISNULL( cc01_cust.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_cust.CC01_FNAME, '' ) ) ) WHEN ', ' then '' else LTRIM( RTRIM( ISNULL( cc01_cust.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( cc01_cust.CC01_FNAME, '' ) ) ) END
                         AS CUST_CONT, CM04_SITE, CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MNAM,'') <> '' THEN CM04_MNAM ELSE CM04_NAME END AS CM04_NAME, 
                        CM04_ANUM, CM04_UNIT, CM04_SPFX, CM04_ROAD, CM04_NESW, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD1,'') <> '' THEN CM04_MAD1 ELSE CM04_ADD2 END AS CM04_ADD2, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD2,'') <> '' THEN CM04_MAD2 ELSE CM04_ADD3 END AS CM04_ADD3, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD3,'') <> '' THEN CM04_MAD3 ELSE CM04_ADD4 END AS CM04_ADD4, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MAD4,'') <> '' THEN CM04_MAD4 ELSE CM04_ADD5 END AS CM04_ADD5, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MCIT,'') <> '' THEN CM04_MCIT ELSE CM04_CITY END AS CM04_CITY, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MSTA,'') <> '' THEN CM04_MSTA ELSE CM04_STAT END AS CM04_STAT, 
                        CASE WHEN CM03_BILLTO = 3 AND @reptype = 1 AND ISNULL(CM04_MPZI,'') <> '' THEN CM04_MPZI ELSE CM04_PZIP END AS CM04_PZIP, CM04_PHON, CM04_FAX, CM04_NOT1, CM04_PRT1, CM04_NOT2, CM04_PRT2, 
                        CM04_MAP, CM04_MCOL, CM04_MROW, CM04_TXJU, CM04_ZONE, ZONEH_NAME, CM04_EDTE, CM04_AGRE, CM04_SUSDATE, CM04_PONUM,
                        CM04_ADTE, CM04_XDTE, CM04_CONTRACTSIGNED, CM04_CRED, CM04_WARN,  CM04_FLD1, CM04_FLD2, CM04_FLD3, 
                                CM04_FLD4, CM04_FLD5, CM04_FLD6, CM04_FLD7, CM04_FLD8, CM04_FLD9, CM04_FLD10,cd09_site.CD09_DESC AS SITE_TXJU, 
                        cd03_site.CD03_DESC AS SITE_SUSREA, CD01_DESC AS SITE_BUCD, LTRIM( RTRIM( ISNULL( cc01_site.CC01_LNAME, '' ) ) ) + ', ' + LTRIM( RTRIM ( ISNULL( 
                        cc01_site.CC01_FNAME, '' ) ) ) AS 
                        SITE_CONT, null as CM05_SERV,null as  CM05_TYPE, null as  CM05_SIZE, null as  CM05_UOM, null as 
                        CM05_COMP,null as  CM05_QTY,null as  CM05_SDTE,null as  CM05_NOT1, null as CM05_PRT1,null as 
                        CM05_NOT2, null as CM05_PRT2,null as  CM05_EDTE, null as CM05_MAXL, null as CM05_CYCL, null as 
                        CM05_BDTE, null as CM05_COWN, null as CM05_PONUM,null as  CM05_AGRE,null as  CM05_ADTE, null as 
                        CM05_XDTE, null as CM05_CONTRACTSIGNED, null as CM05_POREQ,  null as CM05_WEEK,  null as CM05_AVGT,  
                        null as CM05_DEMDAYS, null AS CM05_ESTT, null as CM05_DEMRATE, null as  CM05_W_O , null as CM05_REINSDATE,
                        null as CM05_FLD1, null as CM05_FLD2, null as CM05_FLD3, 
                        null as CM05_FLD4, null as CM05_FLD5, null as CM05_FLD6, null as CM05_FLD7, null as CM05_FLD8, null as CM05_FLD9, null as CM05_FLD10,
                        null as  SERV_TYPE, null as  
                        SERV_WEEK, null as  SERV_BICYCLE, null as  SERV_ECOD, null as CI02_UNIT, rectype, field1, field2, 
                        field3, field4, field5,Field6, Field7, CM03_SREP, CM03_CUSTTYPE, CM04_BUCD, CM03_OLDCUST, CD08_CUST.CD08_DESC AS 
                        CM03_CURR, CM03_EMAIL, CM03_COD, (CASE CM03_COD WHEN 1 THEN 'True' ELSE 'False' END) AS CM03_COD2, 
                        BK01_NAME AS CM03_BROKE, ISNULL(CM03_STOREDID, 0) AS CM03_STOREDID, CAST(ISNULL(CM03_STOREDID, 0) 
                        AS VARCHAR(25)) AS CM03_STOREDID2, CM03_REINSDATE, CM04_EMAIL, null as CM05_BILLTODT, CD08_SITE.CD08_DESC AS 
                        CM04_CURR, CM04_SREP, cd07_site.CD07_DESC AS SITE_SREP, CP01_PRTPRICE, CP01_CASHONLY, CP01_INTERCO, 
                        CP01_CONFIRM, ARPREFS_DESC as ACNT_TYPE, CP01_LOADCOUNT, CP01_TICKTYPE, CP01_BILLINDV, CP01_PAYTERMS, 
                        CP01_CONTRA, CP01_DMAX, CP01_DMAXUOM, '' as SRVCTG, '' AS DEFFAC, '' as DEFMAT, CD56_DESC, 
                        CM03_NATIONAL, CM03_ODUL, " + ((MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT || MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Manage_iT) ? "CASE WHEN CM03_BILLTO = 3 THEN siteCD35.CD35_DESC else custCD35.CD35_DESC end" : "custCD35.CD35_DESC") + @" AS CM03_INVACTION, null as CM05_GDTE , CM04_REINSDATE, CM03_GLOB, CM03_INITIALTERM, CM03_RENEWTERM,
                        CM04_STOREDID, CM04_WOCOPIES, CM04_INITIALTERM, CM04_RENEWTERM, CM04_LEED, null as CM05_EFFD,
						null as CM05_WDFREQ, null as CM05_WDACTV_DESC, null as CM05_WDLIFTS, null as CM05_WDRNUMB, null as CM05_INITIALTERM, 
                        null as CM05_RENEWTERM, cm03_applyccprocfee,cm04_applyccprocfee
                    FROM (";

                // This half follows _bAllMatlRates for every detail-style type, Routing included,
                // and leaves FIELD5 empty instead of type and cap.
                if (!_bAllMatlRates)
                {
                    SqlStr += @"
                        SELECT CM09_CUST AS CUST, CM09_SITE AS SITE, CM09_SERV AS SERV, 'M' AS RECTYPE, 
                            (CM09_MATL + ' - ' + LM04_DESC) AS FIELD1, CD04_CODE AS FIELD2, CAST(CM09_RATE AS CHAR(15))  
                            AS FIELD3, convert(varchar, CM09_EFFD,107) AS FIELD4, '' AS FIELD5,
                            case when CM09_PRICETYPE='V' then CM09_FMLA else '' end as FIELD6, CM09_DSTE as FIELD7
                        FROM ( 
                            SELECT ZZ.*, CC.CM09_RATE, CC.CM09_EFFD, CC.CM09_UOM,CC.CM09_FMLA ,CC.CM09_PRICETYPE 
                            FROM ( 
                                SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL, MAX(CM09_EFFD) AS MAXEFF
                                FROM CM09 
                                INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
                                WHERE CM09_EFFD <= GetDate() 
                                GROUP BY CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL";

                    // Future-dated rows are added as in the service-level material query.
                    if (_bIncludeFutureRates)
                    {
                        SqlStr += @"
								union 

								SELECT CM09_CUST, CM09_SITE, CM09_SERV, CM09_DSTE, CM09_MATL, CM09_EFFD AS MAXEFF 
                                FROM CM09 
                                INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
                                WHERE CM09_EFFD > GetDate()";
                    }

                    // WHERE CM09_SERV IS NULL keeps only rates not tied to a service.
                    SqlStr += @"
                            ) ZZ 
                            LEFT OUTER JOIN CM09 CC ON CC.CM09_CUST = ZZ.CM09_CUST AND CC.CM09_SITE = ZZ.CM09_SITE 
                                AND ISNULL(CC.CM09_SERV,0) = ISNULL(ZZ.CM09_SERV,0) AND isnull(CC.CM09_DSTE,'') = isnull(ZZ.CM09_DSTE,'')
                                AND CC.CM09_MATL = ZZ.CM09_MATL AND CC.CM09_EFFD=ZZ.MAXEFF 
                        ) XX 
                        LEFT OUTER JOIN lm04 ON XX.CM09_MATL = LM04_CODE 
                        LEFT OUTER JOIN cd04 ON XX.CM09_UOM  = CD04_CODE 
                        WHERE CM09_SERV IS NULL";
                }
                else
                {
                    SqlStr += @" SELECT CM09_CUST AS CUST, CM09_SITE AS SITE, CM09_SERV AS SERV, 'M' AS RECTYPE, 
                            (CM09_MATL + ' - ' + LM04_DESC) AS FIELD1, CD04_CODE AS FIELD2, CAST(CM09_RATE AS CHAR(15))  
                            AS FIELD3, convert(varchar, CM09_EFFD,107) AS FIELD4, '' AS FIELD5,
                            case when CM09_PRICETYPE='V' then CM09_FMLA else '' end as FIELD6, CM09_DSTE as FIELD7
						FROM CM09 
                        INNER JOIN #TBL ON TBL_CUST = CM09_CUST AND TBL_SITE = ISNULL(CM09_SITE, 0) AND TBL_SERV = ISNULL(CM09_SERV,0)
						LEFT OUTER JOIN lm04 ON CM09_MATL = LM04_CODE 
                        LEFT OUTER JOIN cd04 ON CM09_UOM  = CD04_CODE 
                        WHERE CM09_SERV IS NULL";
                }
                // These rows get their customer and site columns by joining the rate's own CUST
                // and SITE, so a customer-level rate with a null SITE has no site columns.
                SqlStr += @"
                    ) ASS
                    LEFT OUTER JOIN CM03 ON CM03_CUST = CUST  
                ";

                // The lookup joins mirror those of the first half, and the closing parenthesis
                // names the whole union JK, which the contract join and ORDER BY refer to.
                SqlStr += "LEFT OUTER JOIN cd08 AS cd08_cust ON CM03_curr = cd08_cust.CD08_CODE \r\n" +
                    "                    LEFT OUTER JOIN bk01 ON cm03_broke = bk01_id \r\n" +
                    "                    LEFT OUTER JOIN cd09 AS cd09_cust ON CM03_TXJU = cd09_cust.CD09_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd11 ON CM03_CUSTTYPE = CD11_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd03 AS cd03_cust ON CM03_SUSREA = cd03_cust.CD03_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd07 AS cd07_cust ON CM03_SREP = cd07_cust.CD07_CODE \r\n" +
                    "                    LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST AND CM04_SITE = SITE \r\n" +
                    "                    LEFT OUTER JOIN cd07 AS cd07_site ON CM04_SREP = cd07_site.CD07_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd08 AS cd08_site  ON cm04.CM04_curr = cd08_site.CD08_CODE \r\n" +
                    "                    LEFT OUTER JOIN cc01 AS cc01_cust ON CM03_CONT = cc01_cust.CC01_NUM \r\n" +
                    "                    LEFT OUTER JOIN MELTEREN_DATA.dbo.BILLTOTYPES ON CM03_BILLTO = BILLTOTYPES_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd09 AS cd09_site ON CM04_TXJU = cd09_site.CD09_CODE \r\n" +
                    "                    LEFT OUTER JOIN cd03 AS cd03_site ON CM04_SUSREA = cd03_site.CD03_CODE\r\n" +
                    "                    LEFT OUTER JOIN cc01 AS cc01_site ON CM04_CONT = cc01_site.CC01_NUM \r\n" +
                    "                    left outer join cp01 on cp01_cust = cm03_cust and cp01_site is null \r\n" +
                    "                    LEFT OUTER JOIN cd01 ON CM04_BUCD = CD01_CODE\t\r\n" +
                    "                    LEFT OUTER JOIN ZONEH ON ZONEH_CODE = CM04_ZONE\r\n" +
                    "                    LEFT OUTER JOIN CD56 ON CD56_CODE = CM03_BILG\r\n" +
                    "                    LEFT OUTER JOIN cd35 custCD35 ON CM03_INVACTION = custCD35.CD35_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd35 siteCD35 ON CM04_INVACTION = siteCD35.CD35_CODE\r\n" +
                    "                    LEFT OUTER JOIN cd52 ON CM03_COLLAGNT = CD52_CODE\r\n" +
                    "                    LEFT OUTER JOIN MELTEREN_DATA.dbo.ARPREFS on CP01_ACCTTYPE = ARPREFS_CODE\r\n" +
                    "                )JK \r\n" +
                    "                    ";


                //---------------------------------------------------------------
                // DATA ASSIGNMENT - REPORT DATA SETS NO. 1, 2 and 3

                //first aggregate the surcharge data
                string surSql1 = "", joinTest = "";

                // Haul_iT surcharges build one candidate row per customer (site null) and per
                // site, crossed with every active SP01 schedule. The rate comes from a customer-
                // or site-level SP04 row with a rate, else from the default: the SP04 row with no
                // customer or site and the newest effective date not after now. Only INCLUDE = 1
                // rows are returned.
                if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                {
                    if (_selectionType == SelectionTypes.Specific)
                    {
                        // The CM04 half reuses this join text with CM03.CM03_ replaced by CM04_,
                        // giving '... ON #CUSTNUM.CUST = CM04_CUST'.
                        joinTest = " INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM03.CM03_CUST ";
                    }
                    surSql1 = @"SELECT * FROM (SELECT CM03_CUST, CM04_SITE, S1.SP01_ID AS SCHID, S1.SP01_NAME AS SP01LF_NAME, 
			            --CHARGE BY DEFAULT AND NOT IN THE EXCEPTION TABLE OR NOT CHARGE BY DEFAULT AND IN THE INCLUSION TABLE.
			            CASE WHEN (SP01_DEFA = 1 AND SP03_CUST IS NULL) OR (SP01_DEFA = 0 AND SP03_CUST IS NOT NULL ) THEN cast(1 as bit) ELSE cast(0 as bit) END AS INCLUDE,
			            CASE WHEN CR.SP04_RATE IS NULL THEN DR.SP04_RATE ELSE CR.SP04_RATE END AS SP04_RATE, 
		                CASE WHEN CR.SP04_RATETYPE IS NULL THEN DR.SP04_RATETYPE ELSE CR.SP04_RATETYPE END AS SP04_RATETYPE
		                    FROM (select cm03_cust, NULL as cm04_site FROM CM03 " + joinTest + cmSelectStr + @"
		                    union all 
		                    select cm04_cust as cm03_cust, cm04_site FROM CM04 " + joinTest.Replace("CM03.CM03_","CM04_")+@")cm03         
	                    CROSS JOIN (SELECT * FROM SP01 WHERE SP01_ACTIVE = 1) S1  
	                    LEFT OUTER JOIN SP03 ON SP03_LINK = S1.SP01_ID AND SP03_CUST = CM03_CUST AND ISNULL(SP03_SITE, 0) = ISNULL(CM04_SITE, 0)
	                    LEFT OUTER JOIN (SELECT * FROM SP04 WHERE SP04_RATE IS NOT NULL)CR ON CR.SP04_LINK = S1.SP01_ID AND CR.SP04_CUST = CM03_CUST AND ISNULL(CR.SP04_SITE, 0) = ISNULL(CM04_SITE, 0)
	                    LEFT OUTER JOIN (SELECT SP04_ID, SP04_LINK, SP04_RATE, SP04_EFFD, SP04_RATETYPE FROM SP04 
                        INNER JOIN (SELECT SP04_LINK AS LNK, MAX(SP04_EFFD) AS EFFD FROM SP04 WHERE SP04_EFFD <= getdate() AND SP04_CUST IS NULL AND SP04_SITE IS NULL 
                        GROUP BY SP04_LINK)EFFD ON SP04_LINK = LNK AND SP04_EFFD = EFFD)DR ON DR.SP04_LINK = S1.SP01_ID 
	                    )sc WHERE INCLUDE = 1 ";

                    
                }
                else
                {
                    if (_selectionType == SelectionTypes.Specific)
                    {
                        joinTest = " INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM03.CM03_CUST ";
                    }
                    // This form takes, for each SP01LF code, the row with the newest effective
                    // date not after now, crossed with each selected customer, and checks SP02LF
                    // for that customer. Site is fixed at 0, and rate type is 'P' when SP01LF_TYPE
                    // is 0 and 'F' otherwise, giving the same SP04_RATE and SP04_RATETYPE columns
                    // as the Haul_iT form.
                    surSql1 = @"SELECT DISTINCT *, 0 as CM04_SITE, SP01LF_RATE AS SP04_RATE, CASE WHEN SP01LF_TYPE = 0 THEN 'P' ELSE 'F' END AS SP04_RATETYPE FROM
(
 SELECT CM03_CUST, S1.SP01LF_ID AS SCHID, S1.SP01LF_NAME, S1.SP01LF_RATE, S1.SP01LF_TYPE,
 --CHARGE BY DEFAULT AND NOT IN THE EXCEPTION TABLE OR NOT CHARGE BY DEFAULT AND NOT IN THE INCLUSION TABLE.
 CASE WHEN (S1.SP01LF_DEFA = 1 AND SP02.SP02LF_CUST IS NULL) OR (S1.SP01LF_DEFA = 0 AND SP02.SP02LF_CUST IS NOT NULL ) THEN cast(1 as bit) ELSE cast(0 as bit) END AS INCLUDE,
 SP02.SP02LF_CUST FROM (select cm03_cust FROM CM03 " + joinTest + cmSelectStr + @")cm03          
 CROSS JOIN (SELECT S2.* FROM (SELECT SP01LF_CODE, MAX(SP01LF_EFFD) AS EFFD FROM SP01LF WHERE SP01LF_EFFD <= GETDATE() GROUP BY SP01LF_CODE)S1          
 LEFT OUTER JOIN SP01LF S2 ON S1.SP01LF_CODE = S2.SP01LF_CODE AND S1.EFFD = S2.SP01LF_EFFD)S1  
 LEFT OUTER JOIN (SELECT SP02LF_CUST, SP02LF_LINK FROM SP02LF INNER JOIN SP01LF ON SP01LF_CODE = SP02LF_LINK )SP02 ON SP02LF_CUST = CM03_CUST AND SP02LF_LINK = S1.SP01LF_CODE )sc";

                }

                // This plain DataSet collects ContractList, cm031 and, for Detail, surcharges and
                // sy10. It becomes ReportDataSet only after the main query passes the row checks.
                DataSet ds = new DataSet();

                // Contract lookup
                string contrSql1 = "", contrSql2 = "", contrJoin = "";

                // Contract headers joined to their origin, site, line, material, customer, misc
                // and sales rep descriptions; the line join is chosen just below.
                contrSql1 = @"
                            select lf10h.*, cd24_desc, lf04_name, lf10d.*, lf10t.*,lm04_desc, cm03_name, mt00_desc, cd07_desc from lf10h
									left outer join cd24 on cd24_code = lf10h_orig
									left outer join lf04 on lf04_code = lf10h_wstc";
                
                // get the net active rates if that is appropriate
                // could possibly cause conflict if item is added but not effective for 
                // more than one future date
                if (_bAllActvRates)
                {
                    // With all rates, every contract line is left-joined and headers without lines
                    // still appear. Otherwise the INNER JOIN keeps only lines effective by today
                    // whose end date is null or not yet past, and drops headers that have no such
                    // line.
                    contrSql1 += @"
                                    left outer join lf10d on lf10d_link = lf10h_id";
                }
                else
                {
                    contrSql1 += @"
                                    inner join lf10d on lf10d_link = lf10h_id and LF10D_EFFD <= @dtToday and isnull(LF10D_EDTE, @dtToday) >= @dtToday";
                }
                contrSql1 +=
                                    @"	
									left outer join lf10t on lf10d_id = lf10t_link
									left outer join lm04 on lm04_code = lf10d_matl
									left outer join cm03 on cm03_cust = lf10h_cust
									left outer join mt00 on lf10h_lmisc = mt00_code 
                                    left outer join cd07 on lf10h_srep = cd07_code  ";

                // The contract filter follows the selection: a numeric range on LF10H_CUST, the
                // header's comma list for specific customers, or the alpha range on the joined
                // CM03_ALPH. Each also requires a contract end date that is null or not yet past.
                if (_selectionType == SelectionTypes.Numeric)
                    contrSql2 = contrSql2 + "where LF10H_CUST BETWEEN " + _numericFrom.ToString() + " AND " + _numericTo.ToString() + " and (LF10H_EDTE IS NULL or LF10H_EDTE >= GETDATE())";
                else if (_selectionType == SelectionTypes.Specific)
                    contrSql2 = contrSql2 + "where LF10H_CUST IN (" + specificCust + ") and (LF10H_EDTE IS NULL or LF10H_EDTE >= GETDATE())";
                else if (_selectionType == SelectionTypes.Alphabetical)
                    contrSql2 = contrSql2 + "where CM03_ALPH BETWEEN '" + _alphaFrom.Replace("'", "''") + "' AND '" + _alphaTo.Replace("'", "''") + "ZZZZ' and (LF10H_EDTE IS NULL or LF10H_EDTE >= GETDATE())";

                // This batch declares @dtToday itself because contrSql1 may refer to it.
                // ContractList is loaded whether or not contracts are shown.
                dbCompany.GetTableIntoDataSet(ref ds, "ContractList", "declare @dtToday smalldatetime  " +
                    "set @dtToday = '" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' " +
                    contrSql1 + contrSql2);

                if(_showContracts)
                {
                    // When contracts are shown, the same contract query is wrapped to give the
                    // distinct customers with contracts and left-joined to JK. It runs inside the
                    // main batch, where @dtToday is already declared.
                    contrJoin = @"LEFT OUTER JOIN     
                                         (
                                           select DISTINCT LF10H_CUST  AS CUST_CONTRACT from
					                     (";

                    contrJoin += contrSql1 + contrSql2 + @"
                                         ) CONTR
					                     )JK2 
                                         ON JK.CM03_CUST = JK2.CUST_CONTRACT
                                        ";
                }


                // Custom field description select string
                string mySql = "SELECT DISTINCT 1 as c_id, d.sy10_desc\r\n" +
                    "    FROM sy10 p1\r\n" +
                    "   CROSS APPLY ( SELECT sy10_desc + ', '\r\n" +
                    "                     FROM sy10 p2\r\n" +
                    "                     WHERE SY10_FLD<10\r\n" +
                    "                     ORDER BY sy10_fld \r\n" +
                    "                     FOR XML PATH('') )  D ( sy10_desc )\r\n" +
                    " union all                    \r\n" +
                    "                     SELECT DISTINCT 2 as c_id, d.sy10_desc\r\n" +
                    "    FROM sy10 p1\r\n" +
                    "   CROSS APPLY ( SELECT sy10_desc + ', '\r\n" +
                    "                     FROM sy10 p2\r\n" +
                    "                     WHERE SY10_FLD>9 and SY10_FLD<20\r\n" +
                    "                     ORDER BY sy10_fld \r\n" +
                    "                     FOR XML PATH('') )  D ( sy10_desc )\r\n" +
                    "union all\r\n" +
                    "SELECT DISTINCT 3 as c_id, d.sy10_desc\r\n" +
                    "    FROM sy10 p1\r\n" +
                    "   CROSS APPLY ( SELECT sy10_desc + ', '\r\n" +
                    "                     FROM sy10 p2\r\n" +
                    "                     WHERE SY10_FLD>19 and SY10_FLD<30\r\n" +
						  "                     ORDER BY sy10_fld \r\n" +
						  "                     FOR XML PATH('') )  D ( sy10_desc )";

                try
                {
                    // The contract join and ORDER BY go after JK, then the batch drops its
                    // temporary tables; the surcharge batch below creates #CUSTNUM anew.
                    SqlStr = SqlStr + contrJoin + CmOrder;
                    if (_selectionType == SelectionTypes.Specific)
                        SqlStr += " DROP TABLE #CUSTNUM  ";

                    SqlStr += "  DROP TABLE #TBL ";

                    // The shared database error dialog is turned off around this fetch and turned
                    // back on afterwards, so only the messages in this method are shown. If a
                    // non-memory exception escapes, it reaches the outer catch, which turns the
                    // flag back on.
                    MelveZo.Database.showErrorMessage = false;
                    try
                    {
                        // The whole batch, from the declarations through the drops, runs as one
                        // command and its final SELECT fills the 'cm031' table.
                        dbCompany.GetTableIntoDataSet(ref ds, "cm031", SqlStr);
                    }
                    catch (OutOfMemoryException)
                    {
                        MelveZo.MessageDialogs.TxMessageDialog.Show("The data selected to report is in excess of the total page limit.  Please reduce the reporting range.", "Refine Parameters");
                        MelveZo.Database.showErrorMessage = true;
                        return false;
                    }
                    MelveZo.Database.showErrorMessage = true;

                    // An empty result stops the report with a message instead of printing blank
                    // pages.
                    if (ds.Tables["cm031"].Rows.Count == 0)
                    {
                        TxMessageDialog.Show("There were no records found to match the criteria specified.", "Refine Parameters");
                        return false;
                    }

                    // The limit here is 50000 rows, larger than the summary's 20000; exactly 50000
                    // passes.
                    if (ds.Tables["cm031"].Rows.Count > 50000)
                    {
                        TxMessageDialog.Show("The data selected to report is in excess of the total page limit.  Please reduce the reporting range.", "Refine Parameters");
                        return false;
                    }

                    // Only the Detail report gets surcharges and custom field names; Billing and
                    // Routing skip both queries.
                    if (_reportType == ReportTypes.Detail)
                    {
                        string surStr = "", dropPart = "";
                        // #CUSTNUM was dropped at the end of the main batch, so this batch creates
                        // and fills it again and drops it afterwards.
                        if (_selectionType == SelectionTypes.Specific)
                        {
                            surStr = "CREATE TABLE #CUSTNUM (CUST INT) ";
                            dropPart = " DROP TABLE #CUSTNUM ";
                            for (int i = 0; i < _specificCustomers.Length; i++)
                            {
                                surStr += "INSERT INTO #CUSTNUM (CUST) VALUES (" + _specificCustomers[i] + ") ";
                            }
                        }
                        dbCompany.GetTableIntoDataSet(ref ds, "surcharges", (surStr + surSql1 + dropPart));
                        // mySql returns three rows, c_id 1 to 3, holding the descriptions of
                        // custom fields below 10, from 10 to 19 and from 20 to 29. Each is joined
                        // in field order by FOR XML PATH(''), which ends it with ', ' and
                        // XML-escapes characters such as &. DISTINCT collapses the copies repeated
                        // for every row of p1.
                        dbCompany.GetTableIntoDataSet(ref ds, "sy10", (mySql));
                    }


                    int cidCount = ds.Tables["ContractList"].Rows.Count;
                    int cm03Count = ds.Tables["cm031"].Rows.Count;
                    // From here the report reads the tables ContractList, cm031 and, for Detail,
                    // surcharges and sy10.
                    this.ReportDataSet = ds;
                    
                }
                catch (Exception e)
                {
                    // After any other error the message is shown and the report is stopped.
                    TxMessageDialog.Show(e.ToString());
                    MelveZo.Database.showErrorMessage = true;
                    return false;
                }
            }

            //------------------------------
            //Last is the Mailing Address Report
            else if (_reportType == ReportTypes.Address)
            {
                // bSites and bServ record whether any site or service criteria were built. They
                // are fields, so once set they stay true for later calls on the same object.
                if (SiSelect.Length > 0)
                {
                    bSites = true;
                }
                if (ServSelect.Length > 0)
                {
                    bServ = true;
                }


                // For Specific selection the #CUSTNUM prefix made before the report-type branches
                // is already in SqlStr, so this test is false and the table is not created twice.
                if (_selectionType == SelectionTypes.Specific && SqlStr.Trim().Length == 0)
                {
                    SqlStr += "CREATE TABLE #CUSTNUM (CUST INT)\r\n                        ";
                    for (int i = 0; i < _specificCustomers.Length; i++)
                    {
                        SqlStr += "INSERT INTO #CUSTNUM (CUST) VALUES (" + _specificCustomers[i] + ") \r\n                            ";
                    }
                }

                // Only customer columns and CM04_SREP are selected, one row per customer and
                // joined site. The date variables are declared here as in the other branches.
                SqlStr += "declare @dtTmp smalldatetime, @dtStoppedWithin smalldatetime, @dtToday smalldatetime " +
                    " \r\n                    set @dtTmp = '" + dt.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' " +
                    "\r\n                    set @dtStoppedWithin = '" + _stoppedWithin.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) +
                    "'\r\n                    set @dtToday = '" + DateTime.Today.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'\r\n\r\n                    SELECT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, " +
                    "\r\n                        CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX, CM03_CDTE, CM03_ALPH, CM03_SUSREA, CM03_SUSDATE, " +
                    "\r\n                        CM04_SREP " +
                    "\r\n                    FROM cm03 " +
                    "\r\n                    ";
                if (_selectionType == SelectionTypes.Specific)
                {
                    SqlStr += " INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM03_CUST " +
                        "\r\n                        ";
                }

                // use the site and service criteria in the select
                if (bSites)
                {
                    // SITELINK is the distinct list of customers having a site that meets the site
                    // criteria. Under Haul_iT the INNER JOIN keeps only those customers; otherwise
                    // the LEFT OUTER JOIN keeps every customer.
                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                        SqlStr += " INNER JOIN (SELECT DISTINCT CM04_CUST AS CUST FROM CM04 ";
                    else
                        SqlStr += " LEFT OUTER JOIN (SELECT DISTINCT CM04_CUST AS CUST FROM CM04 ";
                    if (_selectionType == SelectionTypes.Specific)
                    {
                        SqlStr += @" INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM04_CUST
                            ";
                    }
                    // SiSelect always starts with ' AND ', five characters, so Substring(5) leaves
                    // a bare condition for WHERE; e.g. ' AND  CM04_SITE = 3 ' becomes ' CM04_SITE
                    // = 3 '.
                    SqlStr = SqlStr +
                            " WHERE " + SiSelect.Substring(5) + ") SITELINK ON SITELINK.CUST = CM03_CUST" +
                            "\r\n                        ";
                }

                // Joining cm04 gives CM04_SREP and the CM04_SITE that SERVLINK matches on, and
                // adds a row for each site of the customer.
                SqlStr += " LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST ";
                if (bServ)
                {
                    if (MelveZo.User.iHaulIt == (int)MelveZo.User.SoftwareType.Haul_iT)
                        SqlStr += " INNER JOIN ( SELECT DISTINCT CM05_CUST AS CUST, CM05_SITE FROM CM05 ";
                    else
                        SqlStr += " LEFT OUTER JOIN ( SELECT DISTINCT CM05_CUST AS CUST, CM05_SITE FROM CM05 ";
                    if (_selectionType == SelectionTypes.Specific)
                    {
                        SqlStr += @" INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM05_CUST
                            ";
                    }

                    // ServSelect starts with one or two spaces before AND, so TrimStart and
                    // Substring(4) remove 'AND '; e.g. '  AND CM05_SERV = 2 ' becomes 'CM05_SERV =
                    // 2 '. SERVLINK must also match the joined site.
                    SqlStr = SqlStr +
                            " WHERE " + ServSelect.TrimStart().Substring(4) + @"
                            ) SERVLINK ON SERVLINK.CUST = CM03_CUST AND CM05_SITE = CM04_SITE ";
                }

                // The customer criteria go after all joins, so they filter the combined rows.
                SqlStr = SqlStr + " " + CmSelect + " ";

                // Without service criteria, a UNION adds customers with no sites and, when site
                // criteria exist, customers whose matching site has no services. UNION rather than
                // UNION ALL removes rows the first select already returned.
                if (!bServ)
                {
                    SqlStr += @"UNION
                    SELECT CM03_CUST, CM03_NAME, CM03_ADD1, CM03_ADD2, CM03_ADD3, CM03_ADD4, CM03_CITY, CM03_STAT, 
                        CM03_STAT, CM03_PZIP, CM03_PHON, CM03_FAX, CM03_CDTE, CM03_ALPH, CM03_SUSREA, CM03_SUSDATE, 
                        CM04_SREP 
                    FROM CM03  
                    ";
                    if (_selectionType == SelectionTypes.Specific)
                    {
                        SqlStr = SqlStr + "INNER JOIN #CUSTNUM ON #CUSTNUM.CUST = CM03_CUST \r\n" +
                            "                        ";
                    }

                    SqlStr += "LEFT OUTER JOIN cm04 ON CM03_CUST = CM04_CUST\r\n" +
                        "                    ";

                    if (bSites)
                    {
                        // SITES lists customers without CM04 rows, plus customer-site pairs that
                        // meet the site criteria and have no CM05 rows. The join is on the
                        // customer only.
                        SqlStr = SqlStr + "\r\n                        INNER JOIN (\r\n                            SELECT CM03_CUST AS CUST1, NULL AS CM04_SITE, COUNT(CM04_CUST) AS CNT \r\n                            FROM CM03 \r\n                            LEFT OUTER JOIN CM04 ON CM04_CUST = CM03_CUST \r\n                            GROUP BY CM03_CUST \r\n                            HAVING COUNT(CM04_CUST) = 0\r\n                            UNION ALL" +
                        @"
                            SELECT CM03_CUST AS CUST1, CM04_SITE, COUNT(CM05_CUST) AS CNT
                            FROM CM03
                            LEFT OUTER JOIN CM04 ON CM04_CUST = CM03_CUST
                            LEFT OUTER JOIN CM05 ON CM05_CUST = CM03_CUST AND CM05_SITE = CM04_SITE
                            WHERE " + SiSelect.Substring(5) + @" 
                            GROUP BY CM03_CUST, CM04_SITE 
                            HAVING COUNT(CM05_CUST) = 0
                        ) SITES ON CM03_CUST = CUST1
                        ";
                    }
                    else
                    {
                        // Without site criteria, only customers that have no site rows at all are
                        // added.
                        SqlStr += @"
                        INNER JOIN (
                            SELECT CM03_CUST AS CUST1, COUNT(CM04_CUST) AS CNT 
                            FROM CM03 
                            LEFT OUTER JOIN CM04 ON CM04_CUST = CM03_CUST 
                            GROUP BY CM03_CUST 
                            HAVING COUNT(CM04_CUST) = 0
                        ) SITES ON CM03_CUST = CUST1
                        ";
                    }
                    // CmSelect is repeated so the same customer filters apply to the added rows.
                    SqlStr = SqlStr + CmSelect + " ";
                }

                // The ORDER BY follows the last SELECT and sorts the combined UNION result.
                SqlStr = SqlStr + CmOrder + " ";

                if (_selectionType == SelectionTypes.Specific)
                {
                    SqlStr += " DROP TABLE #CUSTNUM ";
                }

                // Unlike the other two branches, this fill has no try block, so a database error
                // leaves this method as an exception.
                SqlDataAdapter CustomerMasterListSummaryDataAdapter = new SqlDataAdapter(SqlStr,
                    dbCompany.GetConnection());

                // Rows go into the 'cm03add' table of the typed data set created by the
                // constructor.
                CustomerMasterListSummaryDataAdapter.Fill(this.ReportDataSet, "cm03add");
            }
            // Charges matches none of the three branches, so for it only the header parameters are
            // set before true is returned.
            return true;
        }

        public enum ReportTypes
        {
            Address = 0,
            Billing = 1,
            Routing = 2,
            Charges = 3,
            Summary = 4,
            Detail = 5,
        }

        /// <summary>
        /// The int-range and single-customer detail constructors use Numeric, the string-range one
        /// Alphabetical, and the array and maintenance constructors Specific.
        /// </summary>
        public enum SelectionTypes
        {
            Numeric = 0,
            Alphabetical = 1,
            Specific = 2,
        }

        /// <summary>
        /// Member names print in headers through ToString, so renaming one changes the report text.
        /// Customer and site criteria handle Active, Inactive and Suspended, service criteria
        /// handle Active and Inactive, and the remaining values add no SQL.
        /// </summary>
        public enum TypesShown
        {
            Active = 0,
            Inactive = 1,
            All = 2,
            NewAsOf = 3,
            StoppedAsOf = 4,
            Suspended = 5,
        }
    }
}
