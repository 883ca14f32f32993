using System;
using System.Data;
using TxReport.ReportBase;
using MelveZo;
using System.Collections;
using TxObjects;

namespace TxReport.ReportCustomersByStreet
{
	/// <summary>
	/// Report of customer services by street. The constructor only stores the user's choices;
	/// CustomizeReport builds the SQL, fills the dataset and sets the Crystal parameters.
	/// </summary>
	public class Report_CustomersByStreet : TxReport.ReportBase.TxReport
	{
		bool _radActiveServices = false;
		bool _radAllServices = false;
		bool _radStoppedServices = false;
		bool _radWithinServices = false;

		bool _printCityState = false;
		bool _includeSuspended = false;

		ArrayList _arrayServiceTypes;
		ArrayList _arrayStopReasons;

		string _valueDays = "";

		string _cmbCustomerType = "";
		string _cmbBusinessCode = "";

		DateTime _dtAsOf;

		DataView _dvRM02;

		public Report_CustomersByStreet(	bool radActive
											,bool radAll
											,bool radStoppedOnly
											,bool radWithinLast
											,string valDays
											,string cmbCustType
											,string cmbBusCode
											,bool printCS
											,bool incSusp
											,ArrayList arrServ
											,ArrayList arrStop
											,DateTime AsOf)
		{
			// added 6/10/13
			_dvRM02 = dbCompany.GetDataView("SELECT * FROM rm02", "RM02");

			TopMargin = 500;

			// TxReport
			CrystalReport = new CrystalReport_CustomersByStreet();
			ReportDataSet = new Dataset_CustomersByStreet();
			ReportFileName = @"CrystalReport_CustomersByStreet.rpt";

			bDefaultReport = TxReport.ReportBase.CustReport.bDefault_ReportCustomersByStreet;

			ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;

			_radActiveServices = radActive;
			_radAllServices = radAll;
			_radStoppedServices = radStoppedOnly;
			_radWithinServices = radWithinLast;

			_valueDays += valDays;

			_cmbCustomerType += cmbCustType;
			_cmbBusinessCode += cmbBusCode;

			_printCityState = printCS;
			_includeSuspended = incSusp;

			_arrayServiceTypes = arrServ;
			_arrayStopReasons = arrStop;

			_dtAsOf = AsOf;
		}


		public override bool CustomizeReport()
		{
			string strServiceStatus = "";
			string strServiceTypes = "Service Types: ";
			string strStopCodes = "Stop Codes: ";
			string strServiceStatusWhere = "";
			string strDateFilters = "";

			// figure out the type of report being created
			/***************************************************************/
			if (_radActiveServices)
			{
				strServiceStatus += "Active Services Only";

				string tempSTypes = "";

				// service types (if any)
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					tempSTypes += "cm05.CM05_TYPE = '" + _arrayServiceTypes[i].ToString().Replace("'", "''") + "' OR ";
				}

				// trim off the extra OR characters and add parenthesis
				if ((tempSTypes.Length) > 0)
				{
					// Length - 3 removes "OR " and leaves the trailing space. For example, types A
					// and B give "(cm05.CM05_TYPE = 'A' OR cm05.CM05_TYPE = 'B' )".
					tempSTypes = "(" + tempSTypes.Substring(0, tempSTypes.Length - 3) + ")";
				}

				// stop date must not be there
				strServiceStatusWhere = "CM05_EDTE IS NULL ";
				if (tempSTypes.Length > 0)
				{
					strServiceStatusWhere = "(" + tempSTypes + ") AND " + strServiceStatusWhere;
				}
			}
			else if (_radAllServices)
			{
				strServiceStatus += "All Services";

				
				string tempSTypes = "";

				// service types (if any)
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					tempSTypes += "cm05.CM05_TYPE = '" + _arrayServiceTypes[i].ToString().Replace("'", "''") + "' OR ";
				}

				// trim off the extra OR characters and add parenthesis
				if ((tempSTypes.Length) > 0)
				{
					tempSTypes = "(" + tempSTypes.Substring(0, tempSTypes.Length - 3) + ")";
				}


				// we don't care about stops or start dates

				strServiceStatusWhere += tempSTypes;
			}
			else if (_radStoppedServices)
			{
				strServiceStatus += "Stopped Services Only";
				
				// fill in the stop code/reason
				if (_arrayStopReasons.Count > 5)
				{
					strStopCodes += "Multiple";
				}
				else
				{
					for (int i = 0; i < _arrayStopReasons.Count; i++)
					{
						strStopCodes += _arrayStopReasons[i].ToString() + ", ";
					}
					// remove the last comma and space
					strStopCodes = strStopCodes.Substring(0, strStopCodes.Length - 2);
				}

				// add our main date filter
				string dateFilter = "cm05.CM05_EDTE IS NOT NULL";

				// filter on listed service types and stop reasons
				/***************************************************************/
				string tempSTypes = "";
				string tempStop = "";
				string tempSSWhere = "";

				// service types first
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					tempSTypes += "cm05.CM05_TYPE = '" + _arrayServiceTypes[i].ToString().Replace("'", "''") + "' OR ";
				}

				// trim off the extra OR characters and add parenthesis
				if ((tempSTypes.Length) > 0)
				{
					tempSTypes = "(" + tempSTypes.Substring(0, tempSTypes.Length - 3) + ")";
				}

				// stop codes next
				for (int i = 0; i < _arrayStopReasons.Count; i++)
				{
					tempStop += "cm05.CM05_ECOD = '" + _arrayStopReasons[i].ToString().Replace("'", "''") + "' OR ";
				}

				// trim off the extra OR characters and add parenthesis
				if ((tempStop.Length) > 0)
				{
					tempStop = "(" + tempStop.Substring(0, tempStop.Length - 3) + ")";
				}

				// put them together
				if (tempSTypes.Length > 0 && dateFilter.Length > 0)
				{
					tempSSWhere += "(" + tempSTypes + " AND " + tempStop + ")";
				}
				else
				{
					tempSSWhere += tempSTypes + tempStop;
				}

				// If no service types are chosen, tempSSWhere is empty and the stopped filter,
				// including the as-of date, is not applied at all.
				if (tempSSWhere.Length > 0)
				{
					if (dateFilter.Length > 0)
					{
						// The as-of date goes into the SQL as yyyyMMdd, which the server reads
						// the same way under any language or date format.
						strDateFilters += "DECLARE @dateAsOf SMALLDATETIME " +
							"SET @dateAsOf = " + "'" + _dtAsOf.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'" + " ";

						strServiceStatusWhere += dateFilter + " AND " + tempSSWhere + " AND cm05.CM05_EDTE <= @dateAsOf";
					}
				}
				/***************************************************************/

			}
			else // service started within x days
			{
				strServiceStatus += "Started Within the Last " + _valueDays + " Day(s)";

				// get the dates
				DateTime dateNow = DateTime.Now;
				DateTime dateTemp = dateNow;

				// _valueDays must parse as a number. For example, "30" run on March 31 gives a
				// start date of March 1; the time of day is dropped when the date is formatted.
				dateTemp = dateTemp.AddDays(-1.0 * Convert.ToDouble(_valueDays));

				strDateFilters += "DECLARE @dateNow SMALLDATETIME " +
					"SET @dateNow = " + "'" + dateNow.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'" + " ";

				strDateFilters += "DECLARE @dateTemp SMALLDATETIME " +
					"SET @dateTemp = " + "'" + dateTemp.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + "'" + " ";

				// Both ends are inclusive. The upper bound is today at midnight, so services
				// starting later today are left out.
				string dateFilter = "(cm05.CM05_SDTE >= @dateTemp and cm05.CM05_SDTE <= @dateNow)";


				string tempSTypes = "";

				// now service types (if any)
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					tempSTypes += "cm05.CM05_TYPE = '" + _arrayServiceTypes[i].ToString().Replace("'", "''") + "' OR ";
				}

				// trim off the extra OR characters and add parenthesis
				if ((tempSTypes.Length) > 0)
				{
					tempSTypes = "(" + tempSTypes.Substring(0, tempSTypes.Length - 3) + ")";
				}

				// add up the where clause options that are needed
				if (dateFilter.Length > 0 && tempSTypes.Length > 0)
				{
					strServiceStatusWhere += dateFilter + " AND " + tempSTypes;
				}
				else
				{
					strServiceStatusWhere += dateFilter + tempSTypes;
				}
			}
			/***************************************************************/

			// fill in the service types
			if (_arrayServiceTypes.Count > 5)
			{
				strServiceTypes += "Multiple";
			}
			else
			{
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					strServiceTypes += _arrayServiceTypes[i].ToString() + ", ";
				}
				// remove the last comma and space
				strServiceTypes = strServiceTypes.Substring(0, strServiceTypes.Length - 2);
			}



			// now, build the complete SQL statement
			/***************************************************************/
			string completeSQL = strDateFilters;

			// <<< added for scheduled cycle days
			completeSQL += @"select '' as Scheduled_Days, cd11.CD11_ACTIVE, cm05.CM05_SDTE, cm05.CM05_QTY, cm05.CM05_CUST, cm05.CM05_SITE, cm05.CM05_SERV, cm05.CM05_EDTE, ";
			completeSQL += @" (case when cd05.cd05_active = 1 then cd05.CD05_DESC else '*' + cd05.CD05_DESC end) AS CM05_SEDESC,";
			completeSQL += @" cm04.CM04_NAME AS CM05_SINAME, cm04.CM04_ADD2 AS CM05_ADD2, cm04.CM04_CITY AS CM05_CITY, cm04.CM04_STAT AS CM05_STATE,";
			completeSQL += @" cm04.CM04_PZIP AS CM05_PZIP, cm04.CM04_ANUM AS CM05_ANUM, cm04.CM04_UNIT as CM05_UNIT, cm04.CM04_SPFX AS CM05_SPFX,";
			completeSQL += @" cm04.CM04_ROAD AS CM05_ROAD, cm04.CM04_NESW AS CM05_NESW, ";
			completeSQL += @" case when Monday is null then '' else 'Mon ' end + ";
			completeSQL += @" case when Tuesday is null then '' else 'Tue ' end + ";
			completeSQL += @" case when Wednesday is null then '' else 'Wed ' end + ";
			completeSQL += @" case when Thursday is null then '' else 'Thu ' end + ";
			completeSQL += @" case when Friday is null then '' else 'Fri ' end + ";
			completeSQL += @" case when Saturday is null then '' else 'Sat ' end + ";
			completeSQL += @" case when Sunday is null then '' else 'Sun' end ";
			completeSQL += @" as Schedule ";

			// <<< end for scheduled cycle days

			completeSQL += @" from cm05 LEFT OUTER JOIN cm04";
			completeSQL += @" ON cm05.CM05_CUST = cm04.CM04_CUST AND cm05.CM05_SITE = cm04.CM04_SITE LEFT OUTER JOIN cd05 ON";
			completeSQL += @" cm05.CM05_TYPE = cd05.CD05_CODE LEFT OUTER JOIN cm03 ON cm05.CM05_CUST = cm03.CM03_CUST ";

			// <<< added for scheduled cycle days
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Monday from rm02 where rm02_numb < 2000 group by rm02_cust, rm02_site, rm02_serv) Mon on Mon.RM02_CUST=cm05_cust and Mon.RM02_SITE=cm05_site and Mon.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Tuesday from rm02 where rm02_numb < 3000 AND rm02_numb >= 2000 group by rm02_cust, rm02_site, rm02_serv)   Tue on Tue.RM02_CUST=cm05_cust and Tue.RM02_SITE=cm05_site and Tue.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Wednesday from rm02 where rm02_numb < 4000 AND rm02_numb >= 3000 group by rm02_cust, rm02_site, rm02_serv) Wed on Wed.RM02_CUST=cm05_cust and Wed.RM02_SITE=cm05_site and Wed.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Thursday from rm02 where rm02_numb < 5000 AND rm02_numb >= 4000 group by rm02_cust, rm02_site, rm02_serv)  Thu on Thu.RM02_CUST=cm05_cust and Thu.RM02_SITE=cm05_site and Thu.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Friday from rm02 where rm02_numb < 6000 AND rm02_numb >= 5000 group by rm02_cust, rm02_site, rm02_serv)    Fri on Fri.RM02_CUST=cm05_cust and Fri.RM02_SITE=cm05_site and Fri.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Saturday from rm02 where rm02_numb < 7000 AND rm02_numb >= 6000 group by rm02_cust, rm02_site, rm02_serv)  Sat on Sat.RM02_CUST=cm05_cust and Sat.RM02_SITE=cm05_site and Sat.RM02_SERV=cm05_serv ";
			completeSQL += @" LEFT OUTER join (select rm02_cust, rm02_site, rm02_serv, count(rm02_numb) AS Sunday from rm02 where rm02_numb < 8000 AND rm02_numb >= 7000 group by rm02_cust, rm02_site, rm02_serv)    Sun on Sun.RM02_CUST=cm05_cust and Sun.RM02_SITE=cm05_site and Sun.RM02_SERV=cm05_serv ";
			// <<< end for scheduled cycle days

			completeSQL += @" LEFT OUTER JOIN cd11 ON cd11.CD11_CODE = cm03.CM03_CUSTTYPE WHERE " + strServiceStatusWhere;

			//  customer types and business codes (if any)
			/***************************************************************/

			string tempWhereCustomerFilters ="";
			string tempWhereCustomerType = "";
			string tempWhereSSFilters = "";

			if (!_cmbCustomerType.Equals(""))
			{
				tempWhereCustomerType += "cm03.CM03_CUSTTYPE = '" + _cmbCustomerType.Replace("'", "''") + "'";
			}

			if (!_cmbBusinessCode.Equals(""))
			{
				tempWhereCustomerFilters += "cm04.CM04_BUCD = '" + _cmbBusinessCode.Replace("'", "''") + "'";
			}

			// add up the where clause options that are needed

			if (!tempWhereCustomerType.Equals("") && !tempWhereCustomerFilters.Equals(""))
			{
				tempWhereSSFilters += "(" + tempWhereCustomerType + " AND " + tempWhereCustomerFilters + ")";
			}
			else
			{
				tempWhereSSFilters += tempWhereCustomerType + tempWhereCustomerFilters;
			}

			if (!tempWhereSSFilters.Equals(""))
			{
				// This works only while the WHERE keyword is still the last text in the SQL.
				if (completeSQL.EndsWith("WHERE "))
				{
					completeSQL += tempWhereSSFilters;
				}
				else
				{
					// must add the "and"
					completeSQL += " AND " + tempWhereSSFilters;
				}
			}
			/***************************************************************/

			if (!_includeSuspended)
			{
				if (completeSQL.EndsWith("WHERE "))
				{
					completeSQL += "cm04.CM04_SUSDATE IS NULL AND cm03.CM03_SUSDATE IS NULL";
				}
				else
				{
					// must add the "and"
					completeSQL += " AND cm04.CM04_SUSDATE IS NULL AND cm03.CM03_SUSDATE IS NULL";
				}
			}

			// don't forget to do a last minute trim on the possibility of " WHERE " being the last
			//  characters in the string
			if (completeSQL.EndsWith("WHERE "))
			{
				// Six characters is the length of "WHERE ", so this removes the empty WHERE and
				// leaves the space before it.
				completeSQL = completeSQL.Substring(0, completeSQL.Length - 6);
			}

			// finish construction of completeSQL
			/***************************************************************/

			// set-up the dataset for the crystal report
			DataSet tempds = dbCompany.GetDataSet(completeSQL, "cm05");

			// configure and set the parameters

			SetDiscreteParameterValue("ServiceStatus", strServiceStatus);

			SetDiscreteParameterValue("ServiceTypes", strServiceTypes);

			SetDiscreteParameterValue("StopCodes", strStopCodes);

			SetDiscreteParameterValue("printCityState", _printCityState);

			SetDiscreteParameterValue("CurrUser", MelveZo.User.strUserId);

			TxObjects.TxCompany txCompany = new TxCompany(true);

			SetDiscreteParameterValue("CompanyName", txCompany.Name);


			// assign the ds
			ReportDataSet = tempds;


			SetDiscreteParameterValue("StartedWithinLastXDays", _radWithinServices);

			// Crystal Reports service type table

				string strServiceType = "";

				// create a table to store the services
				DataTable tableTypes = new DataTable("Types");

				// create our columns for the table
				tableTypes.Columns.Add("TYPE_DESC", typeof(string));

				DataView dvTypeDesc;

				dvTypeDesc = TxGlobalDataView.CD05;

				// loop through all the service types the user chose
				//   and find the matching service type description
				for (int i = 0; i < _arrayServiceTypes.Count; i++)
				{
					// loop through all the descriptions and check for the desc for each ST
					for (int j = 0; j < dvTypeDesc.Count; j++)
					{
						// Codes are compared exactly, without trimming, but the displayed code is
						// trimmed. Each match adds one row to the table.
						if (dvTypeDesc[j]["CD05_CODE"].ToString().Equals(_arrayServiceTypes[i].ToString()))
						{
							// found the description, now add it to our table

							strServiceType = _arrayServiceTypes[i].ToString().Trim() + "   ";

							// This cast throws if CD05_ACTIVE is null.
							if (!(bool)dvTypeDesc[j]["CD05_ACTIVE"])
							{
								// An inactive type is marked with "*", the same marker the SQL
								// puts in front of CM05_SEDESC.
								strServiceType += "*";
							}

							DataRowView drv;
							drv = tableTypes.DefaultView.AddNew();

							drv["TYPE_DESC"] = strServiceType + dvTypeDesc[j]["CD05_DESC"].ToString().Trim();
							drv.EndEdit();
						}
					}
				}

				// now add our table to the report dataset
				tempds.Tables.Add(tableTypes);



			// Crystal Reports stop reason table
			// same logic as above
				DataTable tableStops = new DataTable("StopReasons");

				tableStops.Columns.Add("STOP_DESC", typeof(string));

				dvTypeDesc = TxGlobalDataView.CD03;

				for (int i=0; i<_arrayStopReasons.Count; i++)
				{
					for (int j=0; j<dvTypeDesc.Count; j++)
					{
						if (dvTypeDesc[j]["CD03_CODE"].ToString().Equals(_arrayStopReasons[i].ToString()))
						{
							// found the description
							DataRowView drv;
							drv = tableStops.DefaultView.AddNew();
							drv["STOP_DESC"] = _arrayStopReasons[i].ToString().Trim() + "   " + 
													dvTypeDesc[j]["CD03_DESC"].ToString().Trim();
							drv.EndEdit();
						}
					}
				}
				// now add our table to the report dataset
				tempds.Tables.Add(tableStops);

				// Scheduled_Days is filled from rm02 rows that were loaded once in the
				// constructor, so they reflect the time the report object was created.
				foreach (DataRow dr in tempds.Tables["cm05"].Rows)
                    {
                       // The customer, site and service values from the query are passed as
                       // strings and used as numeric keys in the row filter.
                       dr["Scheduled_Days"] = _GetSchedule(dr["CM05_CUST"].ToString(),dr["CM05_SITE"].ToString(),dr["CM05_SERV"].ToString());
                    }
            

				return true;


		} // end CustomizeReport

        private string _GetSchedule(string strCust, string strSite, string strServ)
        {
            _dvRM02.RowFilter = "";
            // The keys are put into the filter without quotes, so the row filter expects numeric
            // customer, site and service values.
            _dvRM02.RowFilter = "RM02_CUST = " + strCust + " AND RM02_SITE = " + strSite + " AND RM02_SERV = " + strServ;

            // With no matching rm02 rows the schedule is an empty string.
            if (_dvRM02.Count > 0)
            {
                string tmpDays = "";

                foreach (DataRowView drv in _dvRM02)
                {
                    // Only the first digit of rm02_numb is checked, so this matches the thousands
                    // bands used by the SQL joins only for four-digit numbers. Each day is added
                    // at most once and in row order, not weekday order.
                    if (drv["rm02_numb"].ToString()[0] == '1')
                    {
                        if (tmpDays.IndexOf("Mon") < 0)
                        {
                            tmpDays += "Mon ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '2')
                    {
                        if (tmpDays.IndexOf("Tue") < 0)
                        {
                            tmpDays += "Tue ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '3')
                    {
                        if (tmpDays.IndexOf("Wed") < 0)
                        {
                            tmpDays += "Wed ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '4')
                    {
                        if (tmpDays.IndexOf("Thu") < 0)
                        {
                            tmpDays += "Thu ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '5')
                    {
                        if (tmpDays.IndexOf("Fri") < 0)
                        {
                            tmpDays += "Fri ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '6')
                    {
                        if (tmpDays.IndexOf("Sat") < 0)
                        {
                            tmpDays += "Sat ";
                        }
                    }
                    else if (drv["rm02_numb"].ToString()[0] == '7')
                    {
                        if (tmpDays.IndexOf("Sun") < 0)
                        {
                            tmpDays += "Sun ";
                        }
                    }
                }

            return tmpDays;
            }

            return "";
        }


    }// end Report_CustomersByStreet Class
}
