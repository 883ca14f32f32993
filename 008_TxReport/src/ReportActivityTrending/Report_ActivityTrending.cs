/*
 * Builds the data for an activity trending Crystal report from ticket headers and detail lines. A
 * constructor records the period and the filter. The period is either a week ending date or a
 * month and year. The filter is all, one item, a customer range or reporting groups.
 * CustomizeReport later turns these fields into report parameters and one SQL query against the
 * company database, whose name is built from the current TxCompany code. The query result replaces
 * the ReportDataSet that the constructor set. The constructors do no database work, so every query
 * option must be fixed before CustomizeReport runs.
 */
using System;
using System.Data;
using System.Globalization;
using TxReport.ReportBase;
using TxObjects;
using MelveZo;

namespace TxReport.ReportActivityTrending
{
    public class Report_ActivityTrending:TxReport.ReportBase.TxReport
	{
        bool _byCustomer;
        int _reportValue;
        /// <summary>
        /// Either DBNull.Value, meaning every facility, or a value whose ToString() is placed
        /// directly inside an SQL IN (...) list.
        /// </summary>
        Object _facility;
        /// <summary>
        /// Compared by its upper-cased text against INBOUND and OUTBOUND. Any other text adds no
        /// direction filter. It must not be null, because ToString() is called on it.
        /// </summary>
        Object _bound;
        int _year;
        int _month;
        DateTime _weekEnding;
        /// <summary>
        /// Selects the period in CustomizeReport: 1 is the week ending at _weekEnding, 2 is the
        /// single month _month/_year, and 3 is the twelve months ending with _month/_year.
        /// </summary>
        int _dateType;
        String _specific;
        string _rangeFrom;
        string _rangeTo;
        int[] _selectedGroups;
        string _selection;
        /// <summary>
        /// Comma-separated group ids built by the group constructors and inserted into the
        /// GROUPNAME_ID IN (...) clause.
        /// </summary>
        string specificGroup = "";
        /// <summary>
        /// Set by each constructor: 1 means no filter, 2 means one customer or material, 3 means a
        /// customer range, and 4 (FilterType.Group) means reporting groups. CustomizeReport
        /// switches on these raw values.
        /// </summary>
        int ifilter = 1;
        string _facilityDesc = "";
		bool _bMaterial;
		
        /// <summary>
        /// The aliases share values with the main names, so a screen may use either name and get
        /// the same integer.
        /// </summary>
        public enum FilterType : int { All = 0, Specific = 1, Range = 2, CustomerType = 3, Group = 4,
            // the names the Report Center screens use
            NONE = All, None = All, SPECIFIC = Specific, Items = Specific, RANGE = Range, GROUP = Group, Groups = Group };
        /// <summary>
        /// Week-based report with no item filter. _month and _year stay 0, so this overload suits
        /// _dateType 1.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, DateTime weekEnding, int dateType, bool bMat)
		{
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
			this.ReportDataSet = new Dataset_ActivityTrending();
			this.CrystalReport = new CrystalReport_ActivityTrending();
			this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
			this.ReportOrientation = TxReportOrientation.Landscape;
			_byCustomer = byCustomer;
			_reportValue = reportValue;
			_facility = facility;
            _facilityDesc = facilityDesc;
			_bound = bound;
			_weekEnding = weekEnding;
			_dateType = dateType;
			ifilter = 1;
			_bMaterial = bMat;
		}

        /// <summary>
        /// Month-based report with no item filter. _weekEnding stays default, so this overload
        /// suits _dateType 2 or 3.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, int month, int year, int dateType, bool bMat)
        {
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
            this.ReportDataSet = new Dataset_ActivityTrending();
            this.CrystalReport = new CrystalReport_ActivityTrending();
            this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
            _byCustomer = byCustomer;
            _reportValue = reportValue;
            _facility = facility;
            _facilityDesc = facilityDesc;
            _bound = bound;
            _year = year;
            _month = month;
            _dateType = dateType;
            ifilter = 1;
			_bMaterial = bMat;
        }

        /// <summary>
        /// Week-based report for one customer or material. The meaning of specific follows
        /// byCustomer in CustomizeReport.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, DateTime weekEnding, int dateType, string specific, bool bMat)
		{
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
			this.ReportDataSet = new Dataset_ActivityTrending();
			this.CrystalReport = new CrystalReport_ActivityTrending();
			this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
			_byCustomer = byCustomer;
			_reportValue = reportValue;
			_facility = facility;
            _facilityDesc = facilityDesc;
			_bound = bound;
			_weekEnding = weekEnding;
			_dateType = dateType;
			_specific = specific;
			ifilter = 2;
			_bMaterial = bMat;
		}

        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, int month, int year, int dateType, string specific, bool bMat)
        {
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
            this.ReportDataSet = new Dataset_ActivityTrending();
            this.CrystalReport = new CrystalReport_ActivityTrending();
            this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
            _byCustomer = byCustomer;
            _reportValue = reportValue;
            _facility = facility;
            _facilityDesc = facilityDesc;
            _bound = bound;
            _year = year;
            _month = month;
            _dateType = dateType;
            _specific = specific;
            ifilter = 2;
			_bMaterial = bMat;
        }

        /// <summary>
        /// Week-based report for a customer range. Both bounds must parse as numbers when the query
        /// is built.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, DateTime weekEnding, int dateType, string rangeFrom, string rangeTo, bool bMat)
		{
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
			this.ReportDataSet = new Dataset_ActivityTrending();
			this.CrystalReport = new CrystalReport_ActivityTrending();
			this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
			_byCustomer = byCustomer;
			_reportValue = reportValue;
			_facility = facility;
            _facilityDesc = facilityDesc;
			_bound = bound;
			_weekEnding = weekEnding;
			_dateType = dateType;
			_rangeFrom = rangeFrom;
			_rangeTo = rangeTo;
			ifilter = 3;
			_bMaterial = bMat;
		}

        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, int month, int year, int dateType, string rangeFrom, string rangeTo , bool bMat)
        {
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
            this.ReportDataSet = new Dataset_ActivityTrending();
            this.CrystalReport = new CrystalReport_ActivityTrending();
            this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
            _byCustomer = byCustomer;
            _reportValue = reportValue;
            _facility = facility;
            _facilityDesc = facilityDesc;
            _bound = bound;
            _year = year;
            _month = month;
            _dateType = dateType;
            _rangeFrom = rangeFrom;
            _rangeTo = rangeTo;
            ifilter = 3;
			_bMaterial = bMat;
        }

        /// <summary>
        /// Week-based report limited to reporting groups. groups must not be null, because its
        /// Length is read below.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, DateTime weekEnding, int dateType, int[] groups, bool bMat)
		{
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
            this.ReportDataSet = new Dataset_ActivityTrending();
			this.CrystalReport = new CrystalReport_ActivityTrending();
			this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
			_byCustomer = byCustomer;
			_reportValue = reportValue;
			_facility = facility;
            _facilityDesc = facilityDesc;
            _bound = bound;
			_weekEnding = weekEnding;
			_dateType = dateType;
			_selectedGroups = groups;
			ifilter = 4;
			_bMaterial = bMat;

			// Joins the ids with ", ", so {3, 7, 12} becomes "3, 7, 12". An empty array leaves
			// specificGroup as "".
			if (_selectedGroups.Length > 0)
			{
				specificGroup = _selectedGroups[0].ToString();
				for(int i=1;i<_selectedGroups.Length;i++)
				{
					specificGroup = specificGroup + ", " + _selectedGroups[i];
				}
			}
		}

        /// <summary>
        /// Month-based group overload. It builds specificGroup the same way as the week-based one.
        /// </summary>
        public Report_ActivityTrending(bool byCustomer, int reportValue, object bound, object facility, string facilityDesc, int month, int year, int dateType, int[] groups, bool bMat)
        {
            this.bDefaultReport = CustReport.bDefault_ReportActivityTrending;
            this.ReportDataSet = new Dataset_ActivityTrending();
            this.CrystalReport = new CrystalReport_ActivityTrending();
            this.ReportFileName = "CrystalReport_ActivityTrending.rpt";
            this.ReportOrientation = TxReportOrientation.Landscape;
            _byCustomer = byCustomer;
            _reportValue = reportValue;
            _facility = facility;
            _facilityDesc = facilityDesc;
            _bound = bound;
            _year = year;
            _month = month;
            _dateType = dateType;
            _selectedGroups = groups;
            ifilter = 4;
			_bMaterial = bMat;

            if (_selectedGroups.Length > 0)
            {
                specificGroup = _selectedGroups[0].ToString();
                for (int i = 1; i < _selectedGroups.Length; i++)
                {
                    specificGroup = specificGroup + ", " + _selectedGroups[i];
                }
            }
        }
    
        /// <summary>
        /// Sets the report parameters, builds the query in pieces, runs it through dbCompany and
        /// stores the result as ReportDataSet. It returns true on every path that does not throw,
        /// for example when NumericLiteral cannot parse a value.
        /// </summary>
        public override bool CustomizeReport()
		{
			DataSet aDataSetMaterial = new DataSet();

			SetDiscreteParameterValue("By Customer",_byCustomer );
			SetDiscreteParameterValue("Report Value",_reportValue);

            SetDiscreteParameterValue("Facility", this._facilityDesc.ToString());

			SetDiscreteParameterValue("Bound",  _bound.ToString());

			// True only when the group filter was chosen.
			SetDiscreteParameterValue("Group",  (ifilter==(int)FilterType.Group));
			

			TxCompany me = new TxCompany(true);

			// By Material is true for a customer report when bMat was passed, and for a material
			// report that filters by groups. Every other case is false.
			if(_byCustomer && _bMaterial)
			{
				SetDiscreteParameterValue("By Material",  _bMaterial);
			}
			else if(!_byCustomer && ifilter == (int)FilterType.Group)
			{
				SetDiscreteParameterValue("By Material",  true);		
			}
			else
			{
				SetDiscreteParameterValue("By Material",  false);
			}
			   

			SetDiscreteParameterValue("company", me.Name);
			// Prints the user id followed by today's date as MM/dd/yyyy and the current short
			// time.
			SetDiscreteParameterValue("user", MelveZo.User.strUserId + " " + System.DateTime.Today.ToString("MM/dd/yyyy") +" "+ System.DateTime.Now.ToShortTimeString());
			string sComp;
			// Every table name below is prefixed with this company database and schema.
			sComp = "MELTEREN_" + me.Code + "_COMP.dbo.";

            // The inner select C yields one row per detail line. WEIGHT is net weight minus any
            // adjustment, positive for inbound and negated for outbound. REPORTWEIGHT applies the
            // lm06 factor to standard units only when the header unit has cd04 type 1. For
            // outbound tickets of confirming customers with a nonzero confirmed quantity, it uses
            // that quantity instead. TVOLUME and TCOUNT are filled only when the ticket unit
            // matches a type 2 or type 3 code.
            string strSQL = "SELECT * FROM (\r\n"+
								"\t\t\t\t\t\t\t\t\t\t  SELECT LF05H_ID, LF05H_NUMB, LF05H_CLOSED,CASE WHEN LF05H_INBOUND = 1 THEN LF05H_DTEI ELSE LF05H_DTEO END AS TicketDate ,\r\n" +
								"\t\t\t\t\t\t\t\t\t\t  LF05H_FCTY, LF05H_CASH, LF05H_INBOUND,   LF05H_CUST, LF05H_VOID,  LF05H_SUOM, '  '+CM03_NAME as CM03_NAME,LM01_NAME, C.* FROM\r\n"+
								"\t\t\t\t\t\t\t\t\t\t(\tSELECT  LF05H_ID AS ID , LF05D_MATL,LF05D_BUOM,  LF05D_TUOM,LF05D_RATE,LF05D_WEII,LF05D_WEIO,\r\n" +
								"\t\t\t\t\t\t\t\t\t\t\tLF05D_BQTY,isnull(LF05D_TOT,0.00) as lf05d_tot,LF05D_TQTY,-- isnull(LF05D_ID,'') as LF05D_ID,\r\n"+
								"\t\t\t\t\t\t\t\t\t\t\tLM04_DESC,\r\n" +
								"\t\t\t\t\t\t\t\t\t\t\tcase when lf05h_inbound = 1 then lf05d_weii - lf05d_weio - isnull(lf05d_adjqty,0.00)else  ( lf05d_weio - lf05d_weii - isnull(lf05d_adjqty,0.00)) * -1 end as WEIGHT,   \r\n" +
								"\t\t\t\t\t\t\t\t\t\tcase when lf05h_inbound = 1 and w.cd04_type=1 then \r\n" +
		"\t\t\t( ( lf05d_weii - lf05d_weio)- isnull(lf05d_adjqty,0.00) ) * isnull(lm06_fact, 1.00) \r\n" +
		"\t\telse \r\n" +
		"\t\t\tcase when lf05h_inbound = 0 and w.cd04_type=1 then\r\n" +
		"\t\t\t\tcase when ISNULL(CP01_CONFIRM,0) = 1 AND ISNULL(LF05D_CQTY,0.0) <> 0.0 THEN \r\n" +
		"\t\t\t\t\t\tcase when lf05d_weio!=0 then LF05D_CQTY * -1 * isnull(lm06_fact,1.00) else 0 end \r\n" +
		"\t\t\t\telse \r\n" +
		"\t\t\t\t\t((lf05d_weio - lf05d_weii )- isnull(lf05d_adjqty,0.00) ) * isnull(lm06_fact,1.00) *-1\r\n" +
		"\t\t\t\tEND    \r\n" +
		"\t\t\telse\t\r\n" +
		"\t\t\t\t0.00\r\n" +
		"\t\t\tend\r\n" +
		"\t\tEND AS REPORTWEIGHT ,\r\n" +
											"\t\t\t\t\t\t\t\t\t\t\tlm01_ruom, \r\n" +
											"\t\t\t\t\t\t\t\t\t\t\tcase when v.cd04_code is not null then case when lf05h_inbound = 0 and isnull(cp01_confirm,0) = 1 then isnull(lf05d_cqty,0.00) else lf05d_tqty end else 0.00 end as TVOLUME,\r\n" +
											"\t\t\t\t\t\t\t\t\t\t\tcase when v.cd04_code is not null then lf05d_tuom else '  ' end as vuom, \r\n" +
											"\t\t\t\t\t\t\t\t\t\t\tcase when c.cd04_code is not null then case when lf05h_inbound = 0 and isnull(cp01_confirm,0) = 1 then isnull(lf05d_cqty,0.00) else lf05d_tqty end else 0.00 end as TCOUNT,\r\n" +
                                            "\t\t\t\t\t\t\t\t\t\t\tcase when c.cd04_code is not null then lf05d_tuom else '  ' end as cuom,";
		// The non-group branch returns constant placeholder columns, so the row shape is the same
		// for both report layouts.
		if(ifilter == (int)FilterType.Group)
		{
			strSQL += " groupname_id, groupname_desc  ";
		}
		else
		{
			strSQL += " 0 as groupname_id, '' as groupname_desc ";
		}
		// The lm06 join picks the conversion from the unit actually used, the confirmed unit or
		// the header unit, into the company's standard weight unit.
		strSQL += "\tFROM (SELECT * FROM " + sComp + "LF05H WHERE LF05H_VOID=0)LF05H \tLEFT OUTER JOIN " + sComp + "LF05D ON LF05H_ID = LF05D_LINK \tLEFT OUTER JOIN " + sComp + "LM04 ON LF05D_MATL = LM04_CODE " + 
			"   left outer join " + sComp + "lm01 on lm01_dste = lf05h_fcty " +
			"   LEFT OUTER JOIN " + sComp + "CP01 ON LF05H_CUST = CP01_CUST " +
			"   left outer join  " + sComp + "lm06 on lm06_uom2 ='" + me.StandardWeightUnit + "' and lm06_uom1 = (CASE WHEN LF05H_INBOUND = 0 AND ISNULL(CP01_CONFIRM,0) = 1 AND ISNULL(LF05D_CQTY,0.0) <> 0.0 then isnull(lf05d_cuom, lf05h_suom) else lf05h_suom end) ";
		
		// Report value 2 makes the volume join inner, which keeps only lines whose ticket unit is
		// a type 2 code. Other values only tag volume lines.
		if(_reportValue == 2)
		{
			strSQL += " inner join (select * from  " + sComp + "cd04 where cd04_type = 2)v on lf05d_tuom = v.cd04_code ";
		}
		else
		{
			strSQL += " left outer join (select * from  " + sComp + "cd04 where cd04_type = 2)v on lf05d_tuom = v.cd04_code ";
		}		
		// Report value 3 does the same for count units, which are type 3 codes.
		if(_reportValue == 3)
		{
			strSQL += " inner join (select * from  " + sComp + "cd04 where cd04_type = 3)c on lf05d_tuom = c.cd04_code ";
		}
		else
		{
			strSQL += " left outer join (select * from  " + sComp + "cd04 where cd04_type = 3)c on lf05d_tuom = c.cd04_code ";
		}
		strSQL += " left outer join  " + sComp + "cd04 w on w.cd04_code = lf05h_suom"; 
		
		// Group membership is looked up by customer through RG04 for customer reports, and by
		// material through RG01 otherwise. Either way, the inner joins drop rows outside the
		// chosen groups.
		if(_byCustomer && ifilter==(int)FilterType.Group)
		{
			strSQL += " INNER JOIN  " + sComp + "RG04 ON RG04_CUST = LF05H_CUST ";
			strSQL += " INNER JOIN(SELECT * FROM MELTEREN_DATA.DBO.GROUPNAMES WHERE GROUPNAME_ID IN (";
			strSQL += specificGroup;
			strSQL += ") )GROUPNAMES ON RG04_GRPID = GROUPNAME_ID ";
		}
		else if(ifilter==(int)FilterType.Group)
		{
			strSQL += " INNER  JOIN  " + sComp + "RG01 ON RG01_MATL = LF05D_MATL ";
			strSQL += " INNER JOIN(SELECT * FROM MELTEREN_DATA.DBO.GROUPNAMES WHERE GROUPNAME_ID IN (";
			strSQL += specificGroup;
			strSQL += ") )GROUPNAMES ON RG01_GRPID = GROUPNAME_ID ";
		}
			
		// The detail rows are joined back to their header and to the facility, customer name and
		// type P CD02 codes. The whole result is aliased Activity, so the WHERE clause below
		// filters on its columns.
		strSQL += "\t)C \tINNER JOIN  " + sComp + "LF05H ON C.ID = LF05H_ID \tLEFT OUTER JOIN " + sComp + "LM01 ON LF05H_FCTY = LM01_DSTE \tLEFT OUTER JOIN " + sComp + "CM03 ON CM03_CUST = LF05H_CUST \tLEFT OUTER JOIN (SELECT * FROM  " + sComp + "CD02 WHERE CD02_TYPE = 'P')CD02 ON CD02_CODE = LF05H_PAYT )Activity  ";
			
			
			string query = "";
			switch (_dateType)
			{
				case 1:
					// Covers the six days before _weekEnding plus that whole day, because the
					// upper bound is the following midnight. The yyyyMMdd format with invariant
					// culture keeps the date literal independent of the current culture.
					query = " WHERE Activity.TicketDate >= DATEADD( day, -6,'" + _weekEnding.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "') and Activity.TicketDate < dateadd(day,1,'" + _weekEnding.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "')";
					SetDiscreteParameterValue("Trend Type", 1);
					SetDiscreteParameterValue("End Date", _weekEnding.ToString("MMMM dd, yyyy"));
					SetDiscreteParameterValue("MonthYear", "");
					break;
				case 2:
					query = " WHERE Month(Activity.TicketDate) =" + _month.ToString() + " and Year(Activity.TicketDate)=" + _year.ToString();
					SetDiscreteParameterValue("Trend Type", 2);
					SetDiscreteParameterValue("MonthYear", _month.ToString() + "/" + _year.ToString());
					SetDiscreteParameterValue("End Date", "");
					break;
				case 3:
					// For month 5 of year Y, the lower bound is 6/01/(Y-1) and the upper bound is
					// 5/31/Y plus one day, a twelve-month window. For month 12, it runs from
					// 01/01/Y to 12/31/Y plus one day. The literals are month/day/year strings.
					string daysInMonth = DateTime.DaysInMonth(_year, _month).ToString();
					query = " WHERE Activity.TicketDate BETWEEN '";
					if (_month == 12)
						query = query + "01/01/" + _year.ToString();
					else
						query = query + (_month + 1).ToString() + "/01/" + (_year - 1).ToString();
					query = query + "'  and dateadd(day,1,'" + _month.ToString() + "/" + daysInMonth + "/" + _year.ToString() + "')";
					SetDiscreteParameterValue("Trend Type", 3);
					SetDiscreteParameterValue("MonthYear", _month.ToString() + "/" + _year.ToString());
					SetDiscreteParameterValue("End Date", "");
					break;
			}
            // Only closed tickets are reported.
            query = query + " and LF05H_CLOSED=1";

			if(_bound.ToString().ToUpper() == "INBOUND")
				query += " and LF05H_INBOUND=1 ";

			if(_bound.ToString().ToUpper() == "OUTBOUND")
				query += " and LF05H_INBOUND=0 ";
			
			// DBNull.Value means all facilities.
			if(_facility!=System.DBNull.Value)
			{
				query = query + " and LF05H_FCTY in (" + _facility.ToString() + ")";
			}

		

			switch (ifilter)
			{
				case 1:
					if(_byCustomer)
						_selection = " All Customers";
					else
						_selection = "All Materials";
					break;
				case 2:
					if(_byCustomer)
					{
						_selection = " Specific Customer: " + _specific;
						// The customer number goes through NumericLiteral, so text that is not a
						// number throws instead of reaching the SQL.
						query += " and LF05H_CUST = " + NumericLiteral(_specific);
					}
					else
					{
						_selection = " Specific Material: " + _specific;
						// The material code is quoted, and each single quote inside it is doubled.
						query = query + " and LF05D_MATL = '" + (_specific == null ? null : _specific.Replace("'", "''")) + "'";
					}
					break;
				case 3:
					// A range filters customers even when the report is by material.
					_selection = "Customer Range from " + _rangeFrom + " to " + _rangeTo;
					query += " and LF05H_CUST between " +  NumericLiteral(_rangeFrom) +" and "+ NumericLiteral(_rangeTo);
					break;
				// No WHERE condition is added here, because the group joins inside C already limit
				// the rows.
				case (int)FilterType.Group:
					if(_byCustomer)
						_selection = "Selected Customer Reporting Groups";
					else
						_selection = "Selected Material Reporting Groups";
					break;
			}

			SetDiscreteParameterValue("Selection", _selection);
			strSQL += query;
			// The returned DataSet replaces the empty Dataset_ActivityTrending assigned by the
			// constructor.
			aDataSetMaterial = dbCompany.GetDataSet(strSQL, "Trend");
			this.ReportDataSet = aDataSetMaterial;
			return true;
		}

		/// <summary>
		/// Trims the text and parses it as a decimal with invariant culture, allowing a sign, a
		/// decimal point and thousands separators. It returns the decimal printed in invariant
		/// form, so " 1,234.50 " becomes "1234.50". Text that does not parse throws a
		/// FormatException.
		/// </summary>
		private static string NumericLiteral(string value)
		{
			return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
	}
}
