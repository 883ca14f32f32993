/*
 * Builds the customer routing report. The constructor stores a sort mode, service-status flags and
 * filter lists, and CustomizeReport turns them into report parameters and a single SQL query run
 * on dbCompany, whose result replaces ReportDataSet. The query returns one row per service with
 * its site address, a derived street name and a zero-padded house number for street ordering, plus
 * one route list per weekday taken from RM02. _GetWhereClause adds the filters around the derived
 * table, so they can test column aliases. _GetAddresses, _GetDays and _BuildList instead fill the
 * address and weekday columns of an existing DataView row by row, with one query per value and
 * _SqlEscape quoting the keys.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;

namespace TxReport.ReportCustomerRouting
{
	public class Report_CustomerRouting : TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// Sort mode: 1 orders by customer number, 2 by name, 3 by street. Any other value sets no
		/// Sort parameter and adds no ORDER BY.
		/// </summary>
		private int _bNumericOrder;
		/// <summary>
		/// With _bStoppedServices, picks services by stop date against today. When both flags are
		/// set, or both are clear, no stop-date filter is applied.
		/// </summary>
		private bool _bActiveServices;
		private bool _bStoppedServices;
		/// <summary>
		/// When false, services with no RM02 route row are left out of the report.
		/// </summary>
		private bool _bOnCallServices;
		/// <summary>
		/// Each filter string is pasted as-is inside an SQL IN ( ... ) list, so it must already be
		/// valid SQL list text. An empty string means no filter.
		/// </summary>
		private string _strCities;
		private string _strZips;
		private string _strAreas;
		private string _strServTypes;


		/// <summary>
		/// Null filter strings cannot be passed here, because Trim is called on each one; pass an
		/// empty string for no filter.
		/// </summary>
		public Report_CustomerRouting(int bNumericOrder, bool bActiveServices, bool bStoppedServices, string strCities, string strZips, string strAreas, string strServTypes, bool bIncludeOnCallServices)
		{
			// Sets the layout that the base class uses to render: the Crystal report object, its
			// dataset, the .rpt file name, the default-report flag and portrait orientation.
			this.TopMargin = 500;
			this.CrystalReport = new CrystalReport_CustomerRouting();
			this.ReportDataSet = new Dataset_CustomerRouting();
			this.ReportFileName = "CrystalReport_CustomersRouting.rpt";
			this.bDefaultReport = ReportBase.CustReport.bDefault_ReportCustomerRouting;
			this.ReportOrientation = ReportBase.TxReportOrientation.Portrait;

			this._bNumericOrder = bNumericOrder;
			this._bActiveServices = bActiveServices;
			this._bStoppedServices = bStoppedServices;
			this._bOnCallServices = bIncludeOnCallServices;
			// Trimming here lets _GetWhereClause test Length > 0, so a filter made only of spaces
			// counts as empty.
			this._strCities = strCities.Trim();
			this._strZips = strZips.Trim();
			this._strAreas = strAreas.Trim();
			this._strServTypes = strServTypes.Trim();
		}

		#region CustomizeReport

		/// <summary>
		/// Fills the Company, User and Sort parameters, then builds and runs the query and stores
		/// the result as ReportDataSet. Returns false only when the fetch runs out of memory, after
		/// telling the user to narrow the range.
		/// </summary>
		public override bool CustomizeReport()
		{
			//Assigning the DiscreteParameters
			this.SetDiscreteParameterValue("Company", new TxObjects.TxCompany(true).Name.Trim());
			this.SetDiscreteParameterValue("User", MelveZo.User.strUserId);

			// The same three values choose the ORDER BY further down, so the printed sort label
			// and the actual row order stay in step.
			if (this._bNumericOrder == 1)
			{
				this.SetDiscreteParameterValue("Sort", "NUMERIC SEQUENCE");
			}
			else if (this._bNumericOrder == 2)
			{
				this.SetDiscreteParameterValue("Sort", "ALPHABETIC SEQUENCE");
			}
			else if (_bNumericOrder == 3)
			{
				this.SetDiscreteParameterValue("Sort", "STREET SEQUENCE");
			}

			// @dtNow is today's date at midnight, written as yyyyMMdd with the invariant culture
			// so SQL Server reads it the same way under any regional setting. The stop-date tests
			// in _GetWhereClause depend on this variable.
			string strSQL = " declare @dtNow smalldatetime set @dtNow= '" + DateTime.Now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "' ";

            // ROAD drops the leading NUMBER characters from ADDRESS, plus one direction letter if
            // present. For example ADDRESS "12 N MAIN ST" with NUMBER "12" gives "MAIN ST".
            // NUMBER2 left-pads NUMBER with zeros to 20 characters so that sorting as text matches
            // numeric order: "9" sorts before "12". When CM04_ANUM is missing or 0, NUMBER is cut
            // from the front of CM04_ADD2 and is kept only if ISNUMERIC accepts it; otherwise it
            // is empty. Each weekday column joins RM02 entries whose number lies in one
            // thousand-block (1000–1999 for Monday, up to 7000–7999 for Sunday). Each entry is
            // written as number-sequence, so 1203 with sequence 45.00 becomes "1203-0045".
            strSQL += @"  select * , 
	                            case when isnull(NUMBER, '0') = '0' then 
		                            ADDRESS 
	                            else  
		                            case when ltrim(substring(ADDRESS, len(NUMBER) + 1, len(address) - len(number))) like '[NSEW] %' then
			                            ltrim(substring(ltrim(substring(ADDRESS, len(NUMBER) + 1, len(address) - len(number))),2,len(ltrim(substring(ADDRESS, len(NUMBER) + 1, len(address) - len(number))))))
		                            else
			                            ltrim(substring(ADDRESS, len(NUMBER) + 1, len(address) - len(number)))
		                            end
	                            end as ROAD,
	                            right('00000000000000000000' + replace(NUMBER,' ',''), 20) as NUMBER2
                            from (
                            SELECT  cm04.CM04_CUST AS Customer, 
		                            cm04.CM04_SITE AS Site, 
		                            cm04.CM04_NAME AS Name, 
		                            cm05.CM05_SERV AS Service,
		                            cm05.CM05_UOM AS UOM,
		                            cd05.cd05_DESC AS ServTypeDesc, 
		                            CM05_TYPE As ServType, 
		                            CM05_SIZE AS Size, 
		                            CM04_PZIP AS ZIP, 
		                            CM04_CITY AS City, 
		                            CM04_STAT AS State, 
		                            CM05_EDTE As StopDate, 
		                            CM05_WEEK As WeekCode,
		                            rm08.RM08_NAME, 
		                            cd05.cd05_active as Active,

		                            CASE WHEN (CM04_ANUM IS NULL OR CM04_ANUM = 0) THEN
                                        case when isnumeric(replace(replace(left(replace(cm04_add2,'#',''),patindex('% %[a-z]%',lower(replace(cm04_add2,'#','')))),' ',''),'-',''))=1 then
                                            case when patindex('%[0-9] [-/& ] [0-9]%',replace(cm04_add2,'#','')) > 0 then
                                                left(replace(cm04_add2,'#',''),patindex('%[0-9] [A-Z]%',lower(replace(cm04_add2,'#',''))))
                                            else
                                                left(replace(cm04_add2,'#',''),patindex('% %[a-z]%',lower(replace(cm04_add2,'#',''))))
                                            end
                                        ELSE '' END
                                    ELSE 
                                    cast(CM04_ANUM as nvarchar) END AS NUMBER,

		                            CASE WHEN (CM04_ANUM IS NULL OR CM04_ANUM = 0) THEN 
			                            CM04_ADD2 
		                            ELSE 
			                            ISNULL(CAST(CAST(CM04_ANUM AS NVARCHAR(10)) + ' ' + ISNULL(CM04_SPFX, '') + ' ' +ISNULL(CM04_ROAD, '') + ' ' + 
			                            ISNULL(CM04_NESW, '') + ' ' + ISNULL(CAST(CM04_UNIT AS NVARCHAR(10)), '') AS NVARCHAR(40)), '') END AS ADDRESS,
                                    monday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 1000 and rm02_numb < 2000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    tuesday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 2000 and rm02_numb < 3000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    wednesday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 3000 and rm02_numb < 4000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    thursday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 4000 and rm02_numb < 5000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    friday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 5000 and rm02_numb < 6000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    saturday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 6000 and rm02_numb < 7000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' '),
                                    sunday=REPLACE( 
                                                    ( 
                                                        SELECT 
                                                            cast(rm02_numb as nvarchar(4)) + '-' + right('0000' + substring(cast(rm02_sequ as nvarchar),0,charindex('.',rm02_sequ)),4)  AS [data()] 
                                                        FROM 
                                                            RM02 R 
                                                        WHERE 
                                                            R.RM02_CUST = CM05_CUST and R.RM02_SITE = CM05_SITE and R.RM02_SERV = CM05_SERV and rm02_numb >= 7000 and rm02_numb < 8000
                                                        ORDER BY 
                                                            RM02_CUST,RM02_SITE,RM02_Serv
                                                        FOR XML PATH ('') 
                                                    ), ' ', ' ')
                            FROM cm05 
                            INNER JOIN cm04 ON cm05.CM05_CUST = cm04.CM04_CUST AND cm05.CM05_SITE = cm04.CM04_SITE
                            INNER JOIN cd05 ON cm05.CM05_TYPE=cd05.CD05_CODE
                            LEFT OUTER JOIN rm08 ON cm04.CM04_MCOL = rm08.RM08_MCOL AND cm04.CM04_MROW = rm08.RM08_MROW AND cm04.CM04_MAP = rm08.RM08_MAP
                            )a ";

			// The WHERE clause goes after the closing ")a", so it filters the derived table and
			// can use aliases such as STOPDATE, CITY and SERVTYPE.
			strSQL += this._GetWhereClause();

			if (this._bNumericOrder == 1)
			{
				strSQL += " ORDER BY CUSTOMER, SITE, SERVICE ";
			}
			else if (this._bNumericOrder == 2)
			{
				strSQL += " ORDER BY NAME, CUSTOMER, SITE, SERVICE ";
			}
			else if (_bNumericOrder == 3)
			{
				// Street order sorts by ROAD and then by the padded NUMBER2, so house 9 comes
				// before house 12 on the same road.
				strSQL += " ORDER BY ROAD, NUMBER2, CUSTOMER,SITE,SERVICE ";
			}

            // Turns off the database layer's own error display for this fetch, so an out-of-memory
            // failure shows only the message below. The flag is turned back on in both the success
            // path and the out-of-memory path.
            Database.showErrorMessage = false;

			try
			{
				// Replaces the empty dataset set in the constructor with one table named
				// "RoutingData".
				this.ReportDataSet = this.dbCompany.GetDataSet(strSQL, "RoutingData");
			}
			catch (OutOfMemoryException)
			{
				MelveZo.MessageDialogs.TxMessageDialog.Show("The data selected to report is in excess of the total page limit.  Please reduce the reporting range.", "Refine Parameters");
                Database.showErrorMessage = true;
				return false;
			}

            Database.showErrorMessage = true;

			return true;
		}

		#endregion CustomizeReport

		/// <summary>
		/// Joins the active conditions with AND, using bFirst to know whether one has already been
		/// written. Returns "" when no filter applies, so the query runs without a WHERE.
		/// </summary>
		private string _GetWhereClause()
		{
			string strWhere = "";
			bool bFirst = false;

			//If we check STOPPED Services
			if (!this._bStoppedServices || !this._bActiveServices)
			{
				// Only one of these two branches can run here. The outer test excludes the case
				// where both flags are set, so "stopped" means a stop date before today.
				if (this._bStoppedServices)
				{
					strWhere += " STOPDATE < @dtNow";
					bFirst = true;
				}

				//If we check active Services
				if (this._bActiveServices)
				{
                    // A service with no stop date counts as active.
                    strWhere += " (STOPDATE >= @dtNow OR STOPDATE IS NULL) ";
					bFirst = true;
				}
			}

			//If the City has a parameter
			if (this._strCities.Length > 0)
			{
				// Each later filter uses this same pattern: add AND if a condition already exists,
				// otherwise record that one now does.
				if (bFirst)
				{
					strWhere += " AND ";
				}
				else
				{
					bFirst = true;
				}

				strWhere += " CITY IN ( " + this._strCities + ") ";
			}

			//If the Area has a parameter
			if (this._strAreas.Length > 0)
			{
				if (bFirst)
				{
					strWhere += " AND ";
				}
				else
				{
					bFirst = true;
				}

				strWhere += " RM08_NAME IN ( " + this._strAreas + ") ";
			}

			//If the Zip has a parameter
			if (this._strZips.Length > 0)
			{
				if (bFirst)
				{
					strWhere += " AND ";
				}
				else
				{
					bFirst = true;
				}

				strWhere += " ZIP IN ( " + this._strZips + ") ";
			}
			
			//If the ServTypes has a parameter
			if (this._strServTypes.Length > 0)
			{
				if (bFirst)
				{
					strWhere += " AND ";
				}
				else
				{
					bFirst = true;
				}

				strWhere += " SERVTYPE IN ( " + this._strServTypes + ") ";
			}

			//If On Call Servs aren't selected
			if (!this._bOnCallServices)
			{
				if (bFirst)
				{
					strWhere += " AND ";
				}
				else
				{
					bFirst = true;
				}

				// A correlated count against RM02 per service. It drops services that have no
				// route entries, which are the ones shown as on call.
				strWhere += " (select count(rm02_numb) from rm02 where rm02_cust=CUSTOMER and rm02_site=SITE and rm02_serv=SERVICE) > 0 ";
			}

			if (strWhere.Length > 0)
			{
				return " WHERE " + strWhere;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal. For example
		/// O'Hara becomes O''Hara.
		/// </summary>
		private static string _SqlEscape(object value)
		{
			return value.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Runs one CM04 query per row in the view and writes the result into that row's Address
		/// column. The address is built from house number, prefix, road and direction when the road
		/// is not blank, and otherwise from ADD2 to ADD5 joined with spaces.
		/// </summary>
		private void _GetAddresses(ref DataView dv)
		{
			DataView dvAddress;
			foreach (DataRowView dv_rowCurrentRow in dv)
			{
				dvAddress = this.dbCompany.GetDataView(@"SELECT CASE WHEN LEN(LTRIM(CM04_ROAD))> 0 THEN rtrim(ISNULL(convert(char(10),cm04.CM04_ANUM),'')) + ' ' + ISNULL(cm04.CM04_SPFX,'') + ' ' + ISNULL(cm04.CM04_ROAD,'') + ' ' + ISNULL(cm04.CM04_NESW,'')
											  ELSE ISNULL(cm04.CM04_ADD2, N'') + N' ' + ISNULL(cm04.CM04_ADD3, N'') + N' ' + ISNULL(cm04.CM04_ADD4, N'') + N' ' + ISNULL(cm04.CM04_ADD5, N'') 
											  END AS Address FROM CM04 WHERE CM04_CUST='" + _SqlEscape(dv_rowCurrentRow["Customer"]) + "' AND CM04_SITE='" + _SqlEscape(dv_rowCurrentRow["Site"]) + "'",
														  "CM04");

				// A row with no matching CM04 record keeps whatever Address value it already had.
				if (dvAddress.Count > 0)
				{
					dv_rowCurrentRow["Address"] = dvAddress[0]["Address"].ToString();
				}
			}
		}

		/// <summary>
		/// Runs one RM02 query per row to check whether any route entries exist, then one query per
		/// weekday thousand-block. Each weekday column gets its list from _BuildList.
		/// </summary>
		private void _GetDays(ref DataView dv)
		{
			DataView dvDays, dvDay;
			foreach (DataRowView dvRow in dv)
			{
				dvDays = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");

				if (dvDays.Count > 0)
				{
					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 1000 AND 2000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");

					dvRow["Monday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 2000 AND 3000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Tuesday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 3000 AND 4000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Wednesday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 4000 AND 5000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Thursday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 5000 AND 6000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Friday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 6000 AND 7000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Saturday"] = _BuildList(dvDay);

					dvDay = dbCompany.GetDataView("SELECT RM02_NUMB, RM02_SEQU FROM RM02 WHERE RM02_NUMB BETWEEN 7000 AND 8000 AND\r\n" +
															   "RM02_CUST='" + _SqlEscape(dvRow["Customer"]) + "' AND RM02_SITE='" + _SqlEscape(dvRow["Site"]) + "' AND RM02_SERV='" + _SqlEscape(dvRow["Service"]) + "'", "RM02");
					dvRow["Sunday"] = _BuildList(dvDay);

					dvDay.Dispose();
				}
				else
				{
					// A service with no route entries is marked on call in the Monday column only;
					// the other day columns are not touched.
					dvRow["Monday"] = "[ ON CALL ]";
				}

				dvDays.Dispose();
			}
		}

		/// <summary>
		/// Builds a newline-separated list of number-sequence entries, using only the integer part
		/// of the sequence, padded to 4 digits. Example: RM02_NUMB 2101 with RM02_SEQU "7.5" gives
		/// "2101-0007\n". An empty view returns "".
		/// </summary>
		private string _BuildList(DataView dvDay)
		{
			string strRetVal = "";
			int iPos;
			int iSeq;

			foreach (DataRowView dvCurrentRow in dvDay)
			{
				try
				{
					// A row is skipped when its sequence text has no '.', or starts with '.', or
					// its integer part fails to parse, because the FormatException is caught and
					// ignored.
					iPos = dvCurrentRow["RM02_SEQU"].ToString().IndexOf(".");
					if (iPos > 0)
					{
						iSeq = int.Parse(dvCurrentRow["RM02_SEQU"].ToString().Substring(0, iPos));
						strRetVal += dvCurrentRow["RM02_NUMB"].ToString() + @"-" + iSeq.ToString().PadLeft(4, '0') + "\n";
					}
				}
				catch (FormatException)
				{
				}
			}

			return strRetVal;
		}
	}
}
