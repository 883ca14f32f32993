/*
 * Builds a contract expiry report: the constructor stores the user's filter choices and sets the
 * report's Crystal resources, and CustomizeReport turns those choices into report parameter values
 * and one SQL batch, then loads the result into a new DataSet. The SQL unions contracts at three
 * levels (customer rows in cm03, site rows in cm04, service rows in cm05) into a derived table. It
 * joins that table to cd07 for the sales rep text and can filter it by rep. The customer,
 * contract-number, start-date and signed-status filters are repeated per level, so a new filter
 * must be added to each SELECT.
 */
using System;
using System.Media;
using System.Collections;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.ReportSource;
using TxReport.ReportBase;
using MelveZo;
using TxObjects;
using System.Data;

namespace TxReport.ReportExpiredContracts{
    public class Report_ExpiredContracts : TxReport.ReportBase.TxReport{

        /// <summary>
        /// Only the exact value "Range" adds a contract-number bound; any other value leaves
        /// contract numbers unfiltered.
        /// </summary>
        private string _contractNumbers;
        /// <summary>
        /// "Range" filters by the numeric customer bounds and "Specific" by _arraySpecCust; any
        /// other value adds no customer filter beyond the closed-customer rule.
        /// </summary>
        private string _customers;

        private DateTime _contractFromDate;
        private DateTime _contractToDate;

        private long _rangeFromCustomers;
        private long _rangeToCustomers;

        private string _rangeFromContracts;
        private string _rangeToContracts;

        /// <summary>
        /// Read only when _customers is "Specific"; each item is turned into text with ToString and
        /// quoted in an IN list.
        /// </summary>
        private ArrayList _arraySpecCust;

        /// <summary>
        /// When true, rows with no expiry date are also kept if they have a start date or a
        /// contract number.
        /// </summary>
        private bool _bNoExpiry;

        private bool _bAllSalesReps;
        /// <summary>
        /// Read only when _bAllSalesReps is false; an entry equal to "None" selects rows with no
        /// sales rep.
        /// </summary>
        private ArrayList _arraySalesReps;

        /// <summary>
        /// When false, customers whose cm03_cdte is on or before the end date are dropped, and so
        /// are services that have any cm05_edte.
        /// </summary>
        private bool _bClosedCusts;

        /// <summary>
        /// 1 keeps signed contracts, 2 keeps unsigned ones, and any other value keeps all.
        /// </summary>
        private int _contractStatus;

        /// <summary>
        /// When true, the start-date bounds are ignored.
        /// </summary>
        private bool _useAllStartDate;
        private DateTime _startDateFrom;
        private DateTime _startDateTo;

        public Report_ExpiredContracts(string contractNumbers,string customers, DateTime contractFromDate, DateTime contractToDate, string rangeFromContracts, 
                                    string rangeToContracts, long rangeFromCustomers, long rangeToCustomers, 
                                    ArrayList specificCustomers, bool bNoExpiry, bool bAllSalesReps, ArrayList specificSalesReps, 
                                    bool bClosecCusts, int contractStatus, bool useAllStartDate, DateTime startDateFrom, DateTime startDateTo){
            TopMargin = 500; 
            CrystalReport = new CrystalReport_ExpiredContracts();
            ReportDataSet = new Dataset_ExpiredContracts();
            ReportFileName = "CrystalReport_ExpiredContracts.rpt";

            bDefaultReport = CustReport.bDefault_ReportExpiredContracts;

            _contractNumbers = contractNumbers;
            _customers = customers;
            _contractFromDate = contractFromDate;
            _contractToDate = contractToDate;
            _rangeFromCustomers = rangeFromCustomers;
            _rangeToCustomers = rangeToCustomers;
            _rangeFromContracts = rangeFromContracts;
            _rangeToContracts = rangeToContracts;
            _arraySpecCust = specificCustomers;

            _bNoExpiry = bNoExpiry;
            _bAllSalesReps = bAllSalesReps;
            _arraySalesReps = specificSalesReps;
            _bClosedCusts = bClosecCusts;
            _contractStatus = contractStatus;

            _useAllStartDate = useAllStartDate;
            _startDateFrom = startDateFrom;
            _startDateTo = startDateTo;
            
        }

        /// <summary>
        /// Builds the query first, then sets every report parameter, then runs the query. Always
        /// returns true.
        /// </summary>
        public override bool CustomizeReport(){
            DataSet _ds = new DataSet();
	        string _query = "";

	        _query = _buildQueryForReport();
   
	        string _strDateRange = "";
	        // The label uses the full month name, a two-digit day and a four-digit year, so the
	        // month name follows the current culture.
	        _strDateRange =  _contractFromDate.ToString("MMMM dd, yyyy") + " to " +  _contractToDate.ToString("MMMM dd, yyyy");

	        if (_bNoExpiry){
		        SetDiscreteParameterValue("No Expiry","Contracts With No Expiry Included"); //Parameter name in rpt
	        }else{
		        // The parameter still gets a value, an empty string, when contracts with no expiry
		        // are left out.
		        SetDiscreteParameterValue("No Expiry","");
	        }

	        SetDiscreteParameterValue("Date Selected",_strDateRange); //Parameter name in rpt
   	        SetDiscreteParameterValue("CurrUser",MelveZo.User.strUserId); //Parameter name in rpt
   	        SetDiscreteParameterValue("CompanyName",MelveZo.User.strLoggedInCompanyName); //Parameter name in rpt
   	        SetDiscreteParameterValue("CompletedUsers",_bClosedCusts); //Parameter name in rpt
            SetDiscreteParameterValue("contractStatus", _contractStatus);


            if (_useAllStartDate){
                SetDiscreteParameterValue("StartDate", "All Start Dates");
            }else{
                SetDiscreteParameterValue("StartDate", "Start Dates from " + 
                                                        _startDateFrom.ToString("MMMM dd, yyyy") + " to " +
                                                         _startDateTo.ToString("MMMM dd, yyyy"));
            }


            // Rows go into a table named "contract" in a fresh DataSet, which then replaces the
            // dataset set up in the constructor.
            dbCompany.GetTableIntoDataSet(ref _ds, "contract", _query);
            ReportDataSet = _ds; //Assigned the data set to the Report_ExpiredContracts's ReportDataSet object

            return true;
        }

        private string _buildQueryForReport(){
	        string _strCust = "";
	        string _strSalesReps = "";
	        string _strINEmptySales = "";

            if (!_bClosedCusts){
                // @dateTo is declared at the top of the batch, so this text is valid anywhere in
                // the query that follows.
                _strCust = "(cm03_cdte is null OR cm03_cdte > @dateTo) ";
            }

	        if (_customers.Equals("Range")){
		        if (_strCust.Length > 0)
			        _strCust += " AND ";
		        // With bounds 100 and 200 this appends "(cm03.cm03_cust >= 100 and cm03.cm03_cust
		        // <= 200)", joined to the closed-customer condition by AND when that condition is
		        // present.
		        _strCust = _strCust + "(cm03.cm03_cust >= " + _rangeFromCustomers + " and cm03.cm03_cust <= " + _rangeToCustomers + ")";
	        }else if (_customers.Equals("Specific")){
		        if (_strCust.Length > 0)
			        _strCust += " AND ";

		        _strCust += " CM03_CUST IN (";
		        // With items A and B this produces " CM03_CUST IN ('A' ,'B' ) ". Each value goes
		        // through CheckSingleQuotation first.
		        for (int i = 0; i < _arraySpecCust.Count; i++){
			        _strCust = _strCust + "'" + CommonUtility.CheckSingleQuotation(_arraySpecCust[i].ToString()) + "' ";
			        if ((i+1) < _arraySpecCust.Count)
				        _strCust += ",";
		        }   
		        _strCust += ") ";
	        }

	        // With ["None","12"] the result is " WHERE (SREP IN('12') OR SREP IS NULL ) ". With an
	        // empty list no WHERE is produced, so all reps are kept.
	        if (!_bAllSalesReps){
		        for (int i = 0; i < _arraySalesReps.Count; i++){
			        if (_arraySalesReps[i].ToString().Equals("None")){
				        _strINEmptySales = " SREP IS NULL ";
			        }else{
				        if (_strSalesReps.Length > 0) _strSalesReps += ",";
				        _strSalesReps += "'" + CommonUtility.CheckSingleQuotation(_arraySalesReps[i].ToString()) + "'";
			        }
		        }
		        if (_strSalesReps.Length != 0 && _strINEmptySales.Length != 0){
			        _strSalesReps = " WHERE (SREP IN(" + _strSalesReps + ") OR" + _strINEmptySales + ") ";
		        }else if (_strSalesReps.Length != 0){
			        _strSalesReps = " WHERE SREP IN(" + _strSalesReps + ") ";
		        }else if (_strINEmptySales.Length != 0){
			        _strSalesReps = " WHERE SREP IS NULL ";
		        }
	        }

	        string _strTo = "";
	        string _strFrom = "";
	        // Single quotes are doubled because these values are placed inside quoted SQL
	        // literals.
	        if (_contractNumbers.Equals("Range")){
		        _strTo = _rangeToContracts.Replace("'","''");
		        _strFrom = _rangeFromContracts.Replace("'","''");
	        }

	        // ToShortDateString writes the date in the current culture's short format with no time
	        // part, and SQL Server then converts that text to SMALLDATETIME. Both variables are
	        // shared by all three SELECTs.
	        string _query = "DECLARE @dateFrom SMALLDATETIME SET @dateFrom = '" + _contractFromDate.ToShortDateString() + "' ";
	        _query += "DECLARE @dateTo SMALLDATETIME SET @dateTo = '" + _contractToDate.ToShortDateString() + "' ";
	
	        // The ISNULL fallback label appears when the concatenated rep text is null, for
	        // example when SREP is null.
	        _query += @"select CUST, SITE, SERVICE, CONTRACT_NUMBER, XDATE,  ISNULL( cast(SREP as varchar(4)) + ' - ' + cd07.cd07_desc, ' - No Assigned Sales Representative -') as SALESREP, STARTDATE 
                from (  select cm03_cust, cast(cm03_cust as varchar) + ' - ' + cm03_name as CUST,  '' as SITE, '' as SERVICE, cm03_agre as CONTRACT_NUMBER, cm03_xdte as XDATE, cm03_srep as SREP, cm03_adte as STARTDATE 
                        from cm03 ";
            // The customer-level WHERE clause is always written, so every later condition can
            // start with " and ".
            if (_bNoExpiry){
                _query += "where (( cm03_xdte >= @dateFrom and cm03_xdte <= @dateTo) or ( cm03_xdte is null and (ISNULL(cm03_adte, '') <> '' or isnull(cm03_agre, '') <> '' )))";
            }else{
                _query += " where  cm03_xdte >= @dateFrom and cm03_xdte <= @dateTo";
            }
         
            if (!_strCust.Equals(""))
                _query = _query + " and " + _strCust;

            if (_contractNumbers.Equals("Range"))
                _query = _query + " and cm03_agre >= '" + _strFrom + "' and cm03_agre <= '" + _strTo + "'";

            // BETWEEN includes both start-date bounds.
            if(!_useAllStartDate)
                _query = _query + " and cm03_adte between '" + _startDateFrom.ToShortDateString() + "' and '" + _startDateTo.ToShortDateString() + "' ";

            switch (_contractStatus)
            {
                case 1: //signed
                    _query = _query + " and cm03_contractsigned = 1";
                    break;
                case 2: //unsigned
                    _query = _query + " and cm03_contractsigned = 0";
                    break;
                default: //all
                    break;
            }
       

	        // A site row uses its own sales rep and falls back to the customer's rep when the site
	        // has none.
	        _query += @" 
                
                union all

                select cm03_cust, cast(cm04_cust as varchar) + ' - ' + cm03_name as CUST,  cast(cm04_Site as varchar) + ' - ' + CM04_NAME as SITE, '' as SERVICE, 
                    cm04_agre as CONTRACT_NUMBER, cm04_xdte as XDATE, (CASE WHEN cm04_srep is null THEN cm03_srep ELSE cm04_srep END) as SREP, cm04_adte as STARTDATE
			    from cm04";
	
	        // With a customer filter, the inner join puts that filter in the ON clause, so sites
	        // of customers that fail it are dropped. Without a filter, the left join also keeps
	        // sites that have no matching cm03 row.
	        if (_strCust.Length > 0)
		        _query = _query + @"
			inner join cm03 on cm04_cust = cm03_cust and " + _strCust;
	        else
		        _query += @"
			left outer join cm03 on cm04_cust = cm03_cust ";

	    // Same expiry rule as the customer level, applied to cm04 dates.
	    if (_bNoExpiry)
		    _query += @"
			where (( cm04_xdte >= @dateFrom and cm04_xdte <= @dateTo) or ( cm04_xdte is null and (ISNULL(cm04_adte, '') <> '' or isnull(cm04_agre, '') <> '' )))";
	    else
		    _query += @"
			where cm04_xdte >= @dateFrom and cm04_xdte <= @dateTo";
	    
        if (_contractNumbers.Equals("Range"))
            _query = _query + " and cm04_agre >= '" + _strFrom + "' and cm04_agre <= '" + _strTo + "'";
	    
        if (!_useAllStartDate)
            _query = _query + " and cm04_adte between '" + _startDateFrom.ToShortDateString() + "' and '" + _startDateTo.ToShortDateString() + "' ";

        switch (_contractStatus)
        {
            case 1: //signed
                _query = _query + " and cm04_contractsigned = 1";
                break;
            case 2: //unsigned
                _query = _query + " and cm04_contractsigned = 0";
                break;
            default: //all
                break;
        }

		    

        // Service rows take the site name and sales rep from cm04 and the service description from
        // cd05, through the joins added below.
        _query += @"
			
            union all
			
            select cm03_cust, cast(cm05_cust as varchar) + ' - ' + cm03_name as CUST,  cast(cm05_Site as varchar) + ' - ' + CM04_NAME as SITE, 
                cast(CM05_SERV as varchar) + ' - ' + CD05_DESC as SERVICE, cm05_agre as CONTRACT_NUMBER, cm05_xdte as XDATE,
                (CASE WHEN cm04_srep is null THEN cm03_srep ELSE cm04_srep END) as SREP, cm05_adte as STARTDATE
			from cm05";

	    if (_strCust.Length > 0)
		    _query = _query + @"
			inner join cm03 on cm05_cust = cm03_cust and " + _strCust;
	    else
		    _query += @"
			left outer join cm03 on cm05_cust = cm03_cust";

	    _query += @"
			left outer join cm04 on cm05_site = cm04_site and cm05_cust=cm04_cust
            left outer join cd05 on cm05_type = cd05_code ";

	    if (_bNoExpiry)
		    _query += @"
			where (( cm05_xdte >= @dateFrom and cm05_xdte <= @dateTo) or ( cm05_xdte is null and (ISNULL(cm05_adte, '') <> '' or isnull(cm05_agre, '') <> '' )))";
	    else
		    _query += @"
			where cm05_xdte >= @dateFrom and cm05_xdte <= @dateTo";
	   
        if (_contractNumbers.Equals("Range"))
            _query = _query + " and cm05_agre >= '" + _strFrom + "' and cm05_agre <='" + _strTo + "'";

	    // When closed customers are excluded, any service with an end date is excluded at this
	    // level as well.
	    if (!_bClosedCusts)
		    _query = _query + " and cm05_edte is null";

	    if (!_useAllStartDate)
            _query = _query + " and cm05_adte between '" + _startDateFrom.ToShortDateString() + "' and '" + _startDateTo.ToShortDateString() + "' ";

        switch(_contractStatus){
            case 1: //signed
                _query = _query + " and cm05_contractsigned = 1";
                break;
            case 2: //unsigned
                _query = _query + " and cm05_contractsigned = 0";
                break;
            default: //all
                break;
        }

	    // Closes the derived table. The rep filter runs after the cd07 join, and rows are sorted
	    // with the latest expiry first, then by customer, site and service.
	    _query = _query + ") temp left outer join cd07 on temp.SREP = cd07.cd07_code " + 
							    _strSalesReps + "order by XDATE desc,cm03_cust, [site], [service]";

        return _query;
    }

}  
}
