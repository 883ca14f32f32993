/*
 * Builds and runs one SQL query that compares shipped and received quantities on closed outbound
 * documents, converts both to a chosen unit, and hands the rows to a Crystal Report. Each of the
 * four constructors sets up the same report objects and records one filter mode in _iFilterType:
 * all rows, one specific customer or material, a customer range, or reporting groups.
 * CustomizeReport then fills the report parameters and appends SQL fragments in a fixed order that
 * the nested join syntax depends on. It replaces ReportDataSet with the query result.
 */
using System;
using System.Data;
using System.Globalization;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportVariance {
	/// <summary>
	/// Report of variances between shipped and received material quantities
	/// </summary>
	public class Report_Variance : TxReport.ReportBase.TxReport {
		/// <summary>
		/// Threshold on the absolute variance; a row passes when |VARIANCE| &gt;= this value, so 0
		/// keeps every row, including rows with zero variance.
		/// </summary>
		private decimal _dMinVarAmnt;
		DateTime _dtDateFrom = DateTime.MinValue;
		DateTime _dtDateTo = DateTime.MinValue;
		string _strGroups;
		string _strSelection;
		/// <summary>
		/// Its ToString() is the unit every quantity is converted to, and it is also shown in the
		/// "UOM" report parameter.
		/// </summary>
		object _objUOM = new object[]{""};
		/// <summary>
		/// Chooses between customer and material filtering, which group table is joined, the
		/// selection text and the sort column.
		/// </summary>
		bool _byCustomer= true;
		/// <summary>
		/// Set by the constructors: 1 = no filter, 2 = one specific code, 3 = customer range, 4 =
		/// reporting groups; CustomizeReport branches on it.
		/// </summary>
		int _iFilterType = 1;
		/// <summary>
		/// Holds a customer code or a material code, depending on _byCustomer.
		/// </summary>
		string _strSpecific = "";
		string _strRangeFrom = "";
		string _strRangeTo = "";
		int[] _iSelectedGroups = new int[]{};

		public Report_Variance(DateTime dateFrom, DateTime dateTo, object uom, decimal dMinAmnt, bool byCustomer) {
			bDefaultReport = CustReport.bDefault_ReportVariance;
			// Instantiate Dataset before Crystal Report
			ReportDataSet = new Dataset_Variance();

			CrystalReport = new CrystalReport_Variance();
			ReportFileName = "CrystalReport_Variance.rpt";
			ReportOrientation = TxReportOrientation.Portrait;
			_dtDateFrom = dateFrom;
			_dtDateTo = dateTo;
			_objUOM = uom;
			_dMinVarAmnt = dMinAmnt;
			_byCustomer = byCustomer;
			_iFilterType = 1;
		}

		/// <summary>
		/// Specific-code filter; strSpecific is compared with the customer column when byCustomer
		/// is true, otherwise with the material column.
		/// </summary>
		public Report_Variance(DateTime dateFrom, DateTime dateTo, object uom, decimal dMinAmnt, bool byCustomer, string strSpecific) {
			bDefaultReport = CustReport.bDefault_ReportVariance;
			// Instantiate Dataset before Crystal Report
			ReportDataSet = new Dataset_Variance();

			CrystalReport = new CrystalReport_Variance();
			ReportFileName = "CrystalReport_Variance.rpt";
			ReportOrientation = TxReportOrientation.Portrait;
			_dtDateFrom = dateFrom;
			_dtDateTo = dateTo;
			_objUOM = uom;
			_dMinVarAmnt = dMinAmnt;
			_byCustomer = byCustomer;
			_strSpecific = strSpecific;
			_iFilterType = 2;
		}

		/// <summary>
		/// Range filter; _byCustomer is forced to true because CustomizeReport applies filter type
		/// 3 only in the customer branch.
		/// </summary>
		public Report_Variance(DateTime dateFrom, DateTime dateTo, object uom, decimal dMinAmnt, string strFrom, string strTo) {
			bDefaultReport = CustReport.bDefault_ReportVariance;
			// Instantiate Dataset before Crystal Report
			ReportDataSet = new Dataset_Variance();

			CrystalReport = new CrystalReport_Variance();
			ReportFileName = "CrystalReport_Variance.rpt";
			ReportOrientation = TxReportOrientation.Portrait;
			_dtDateFrom = dateFrom;
			_dtDateTo = dateTo;
			_objUOM = uom;
			_dMinVarAmnt = dMinAmnt;
			_byCustomer = true;
			_strRangeFrom = strFrom;
			_strRangeTo = strTo;
			_iFilterType = 3;
		}

		/// <summary>
		/// Group filter; the group ids are joined into a list for a SQL IN clause.
		/// </summary>
		public Report_Variance(DateTime dateFrom, DateTime dateTo, object uom, decimal dMinAmnt, bool bByCustomer, int[] groups) {
			bDefaultReport = CustReport.bDefault_ReportVariance;
			// Instantiate Dataset before Crystal Report
			ReportDataSet = new Dataset_Variance();

			CrystalReport = new CrystalReport_Variance();
			ReportFileName = "CrystalReport_Variance.rpt";
			ReportOrientation = TxReportOrientation.Portrait;
			_dtDateFrom = dateFrom;
			_dtDateTo = dateTo;
			_objUOM = uom;
			_dMinVarAmnt = dMinAmnt;
			_byCustomer = bByCustomer;
			_iSelectedGroups = groups;
			_iFilterType = 4;

			// For groups {3, 7, 12} this builds "3, 7, 12"; the values are ints, so they go into
			// the SQL without quoting.
			if(_iSelectedGroups.Length > 0){
				_strGroups = _iSelectedGroups[0].ToString();
				for(int i = 1; i < _iSelectedGroups.Length; i++) {
					_strGroups = _strGroups + ", " + _iSelectedGroups[i].ToString();
				}
			}
			
		}

		// Escapes a value for use inside a quoted SQL literal
		private static string SqlText(string value) {
			// Doubles single quotes so the value stays inside its literal: O'Neil becomes O''Neil;
			// null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		// Keeps a numeric value as is, otherwise turns it into a quoted SQL literal
		private static string SqlNumber(string value) {
			long lNumber;
			// " 42 " parses and is returned unchanged, so it compares as a number; "A12", or a
			// number too large for a long, fails the parse and is returned as 'A12'.
			if(value != null && long.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out lNumber))
				return value;
			return "'" + SqlText(value) + "'";
		}

		//---------------------------
		// Write data into the dataset
		//---------------------------
		public override bool CustomizeReport() {
			DataSet dsReport = new DataSet();
			string strSQL;
			
			SetDiscreteParameterValue("Date Range", "Date Range:  " + _dtDateFrom.ToString("MMMM dd, yyyy") + " To " + _dtDateTo.ToString("MMMM dd, yyyy"));
			SetDiscreteParameterValue("UOM", _objUOM.ToString());
			SetDiscreteParameterValue("Minimum Variance", _dMinVarAmnt);
			SetDiscreteParameterValue("By Customer", _byCustomer);
			// True only in group mode, the only mode whose rows carry real GROUPNAME_ID and
			// GROUPNAME_DESC values.
			SetDiscreteParameterValue("Group", _iFilterType == 4 ? true : false);

			// get company
			TxCompany comp = new TxCompany(true);
			SetDiscreteParameterValue("company", comp.Name);

			// get user
			SetDiscreteParameterValue("user", User.strUserId + " " + 
				DateTime.Today.ToString("MM/dd/yyyy") + " " +
				DateTime.Now.ToShortTimeString());

			// Default selection text; the filter branches below may overwrite it, and the
			// "Selection" parameter is set only after all of them have run.
			if(_byCustomer)
				_strSelection = "All Customers";
			else
				_strSelection = "All Materials";

			// Escaped once and reused in every UOM comparison. In the declarations below, @DateTo
			// adds 23h59m to dateTo, so a midnight value covers that day up to 23:59:00; the
			// invariant yyyyMMdd format does not depend on culture.
			string strUOM = SqlText(_objUOM.ToString());

			//-----------------------
			// Create SQL statement
			//-----------------------
			strSQL = @"declare @DateFrom as smalldatetime 
                              declare @DateTo as smalldatetime 
                              set @DateFrom = '" + _dtDateFrom.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + "' " +
					 "set @DateTo = '" + _dtDateTo.AddHours(23).AddMinutes(59).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + "' ";

			// A matching UOM uses factor 1, otherwise the LM06 factor to the report UOM. For
			// example, shipped 10 with factor 2 = 20 and received 18 in the report UOM = 18 gives
			// VARIANCE -2. If either side lacks a factor and its UOM differs, VARIANCE is 0.
			strSQL += @"
                    select * from 
                    ( select H.LF05H_CUST, H.LF05H_NUMB, H.LF05H_DTEI, D.LF05D_MATL, D.LF05D_BUOM, D.LF05D_BQTY,
                        isnull(D.LF05D_CUOM, '') as LF05D_CUOM, 
                        isnull(D.LF05D_CQTY, 0.0) as LF05D_CQTY, 
                        CM03.CM03_NAME, LM04.LM04_DESC, 
                        case when D.LF05D_BUOM = '" + strUOM + @"' then 1.0 else SCF.LM06_FACT end as SHIPPED_CF, 
                        case when D.LF05D_CUOM = '" + strUOM + @"' then 1.0 else RCF.LM06_FACT end as RECEIVED_CF, 

                        case when D.LF05D_BUOM = '" + strUOM + "' and D.LF05D_CUOM = '" + strUOM + @"' 
						then isnull(D.LF05D_CQTY, 0.0) - LF05D_BQTY 
						else case when (SCF.LM06_FACT is not null or D.LF05D_BUOM = '" + strUOM + "') and (RCF.LM06_FACT is not null or D.LF05D_CUOM = '" + strUOM + @"')
							 then (isnull(D.LF05D_CQTY, 0.0) * isnull(RCF.LM06_FACT, 1)) - (LF05D_BQTY * isnull(SCF.LM06_FACT,1)) 
							 else 0.0 
							 end
						end as VARIANCE, ";
			// The non-group branch adds placeholder columns so the result always has the same
			// column set.
			if(_iFilterType == 4){
				strSQL += @"
                            GRPNAMES.GROUPNAME_ID, GRPNAMES.GROUPNAME_DESC ";
			} else {
				strSQL += @"
                            0 as GROUPNAME_ID, '' as GROUPNAME_DESC ";
			}
			// LF05H and CM03 open a nested join whose ON clause is appended later, so any
			// customer-group join has to be inserted before that clause.
			strSQL +=  @"
                        from LF05D D 
                        left outer join LF05H H 
                            left outer join CM03 on H.LF05H_CUST = CM03.CM03_CUST ";

			// The inner join sits inside the header join, so a header whose customer is in no
			// selected group comes back as nulls, and the WHERE tests on H drop that row; a
			// customer in several selected groups yields one row per group.
			if(_iFilterType == 4 && _byCustomer){
				strSQL += @"
                            inner join RG04 G 
                                inner join(select * from MELTEREN_DATA.DBO.GROUPNAMES where GROUPNAME_ID in (" + _strGroups + @") )GRPNAMES 
                                on G.RG04_GRPID = GRPNAMES.GROUPNAME_ID 
                            on G.RG04_CUST = H.LF05H_CUST ";
				_strSelection = "Selected Customer Reporting Groups";
			}

			// Closes the header join. SCF and RCF are LM06 rows that convert the shipped and the
			// received UOM into the report UOM.
			strSQL +=  @"
                        on H.LF05H_ID = D.LF05D_LINK
                        left outer join CP01 on CP01.CP01_CUST = H.LF05H_CUST and CP01.CP01_SITE is null 
                        left outer join LM04 on D.LF05D_MATL = LM04.LM04_CODE
                        left outer join (select * from LM06 where LM06_UOM2 = '" + strUOM + @"')SCF 
                            on D.LF05D_BUOM = SCF.LM06_UOM1
                        left outer join (select * from LM06 where LM06_UOM2 = '" + strUOM + @"')RCF 
                            on D.LF05D_CUOM = RCF.LM06_UOM1 ";

			// Material groups join on each detail's material after the conversions; a material in
			// several selected groups repeats its row once per group.
			if(_iFilterType == 4 && !_byCustomer){
				strSQL += @"
                            inner join RG01 G 
                                inner join(select * from MELTEREN_DATA.DBO.GROUPNAMES where GROUPNAME_ID in (" + _strGroups + @") )GRPNAMES 
                                on G.RG01_GRPID = GRPNAMES.GROUPNAME_ID 
                            on G.RG01_MATL = D.LF05D_MATL ";
				_strSelection = "Selected Material Reporting Groups";
			}
			
			// Keeps only closed, non-void, non-cash outbound documents in the date range that have
			// a site-less CP01 confirm flag of 1 and a received quantity.
			strSQL +=  @"
                        where H.LF05H_INBOUND = 0
                            and H.LF05H_CASH = 0
                            and H.LF05H_VOID = 0
                            and H.LF05H_CLOSED = 1
                            and isnull(CP01.CP01_CONFIRM,0) = 1 
                            and H.LF05H_DTEI between @DateFrom and @DateTo 
                            and D.LF05D_CQTY is not null ";
			// Filter type 4 is applied by the joins, and type 1 adds nothing, so this branch only
			// handles types 2 and 3.
			if(_byCustomer){
				switch(_iFilterType){
					case 2:
						strSQL += "and H.LF05H_CUST = " + SqlNumber(_strSpecific);
						_strSelection = "Specific Customer: " + _strSpecific;
						break;
					case 3:
						strSQL += "and H.LF05H_CUST between " + SqlNumber(_strRangeFrom) + " and " + SqlNumber(_strRangeTo); 
						_strSelection = "Customer Range from " + _strRangeFrom + " to " + _strRangeTo;
						break;
					default:
						break;
				}
			}
			else{
				// The material side handles only a specific code, quoted as text; type 3 never
				// reaches here.
				if(_iFilterType == 2){
					strSQL += "and D.LF05D_MATL = '" + SqlText(_strSpecific) + "'";
					_strSelection = "Specific Material: " + _strSpecific;
				}
			}

			// Filters the derived table on magnitude: with a minimum of 5, a variance of -7 passes
			// (7 >= 5) and -2 is dropped.
			strSQL += @") T
                     where (VARIANCE >= 0 and VARIANCE >= " + _dMinVarAmnt.ToString(CultureInfo.InvariantCulture) +
					@") or (VARIANCE < 0 and VARIANCE * (-1) >= " + _dMinVarAmnt.ToString(CultureInfo.InvariantCulture) + ")";

			if(_byCustomer)
				strSQL += @"
                        order by LF05H_CUST";
			else
				strSQL += @"
                        order by LF05D_MATL";

			// Set the selection paramter in the report
			SetDiscreteParameterValue("Selection", _strSelection);
			
			// Get the report dataset from the database
			dsReport = dbCompany.GetDataSet(strSQL, "LF05D");

			// Set the dataset to the base report
			ReportDataSet = dsReport;

			// Returns true once the query result has been set on the report.
			return true;

		}

	}
}
