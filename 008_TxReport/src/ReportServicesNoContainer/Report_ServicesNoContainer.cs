/*
 * Lists the CM05 services that have no CI02 row with the same customer, site and service. The
 * constructor stores the options, and CustomizeReport sets five header parameters before building
 * one parameterised query. That query gets an AND clause for each filter in use: the service type
 * list, open services only, and no suspension. The rows come back as table "CM05", ordered by
 * customer, site and service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using TxReport.ReportBase;
using MelveZo;
using TxObjects;

namespace TxReport.ReportServicesNoContainer
{
	/// <summary>
	/// Lists the services of the chosen service types that have no container assigned (no ci02
	/// row); "Active Services Only" keeps the services without an end date, and suspended
	/// customers and sites are left out unless asked for.
	/// </summary>
	public class Report_ServicesNoContainer : ReportBase.TxReport
	{
		private bool _bIncludeSuspended;
		/// <summary>
		/// The type codes must all be strings, because both casts to string[] through
		/// ToArray(typeof(string)) throw if any element is not one.
		/// </summary>
		private ArrayList _alServiceTypes;
		private string _strServices;
		private bool _bAllServiceTypes;

		public Report_ServicesNoContainer(bool bIncludeSuspended, ArrayList alServiceTypes, string strServices, bool bAllServiceTypes)
		{
			CrystalReport = new CrystalReport_ServicesNoContainer();
			ReportDataSet = new DataSet();
			ReportFileName = "CrystalReport_ServicesNoContainer.rpt";
			bDefaultReport = CustReport.bDefault_ReportServicesNoContainer;
			TopMargin = 500;
			ReportOrientation = TxReportOrientation.Portrait;
			_bIncludeSuspended = bIncludeSuspended;
			_alServiceTypes = alServiceTypes;
			// This text is printed in the header and also chooses the filter: any value other than
			// "All Services" keeps only services with no end date.
			_strServices = strServices;
			_bAllServiceTypes = bAllServiceTypes;
		}

		public override bool CustomizeReport()
		{
			SetDiscreteParameterValue("CompanyName", (new TxCompany(true)).Name);
			SetDiscreteParameterValue("LoginUser", User.strUserId);
			SetDiscreteParameterValue("Services", _strServices);
			// The header shows the chosen codes joined with commas, so codes A and B print as "A,
			// B".
			SetDiscreteParameterValue("ServiceTypes", _bAllServiceTypes ? "All Service Types" : string.Join(", ", (string[])_alServiceTypes.ToArray(typeof(string))));
			SetDiscreteParameterValue("Suspended", _bIncludeSuspended ? "Suspended Services Included" : "Suspended Services Excluded");

			SqlCommand cmd = new SqlCommand();
			string strSQL = "SELECT CM05_CUST, CM03_NAME, CM05_SITE, CM04_NAME, CM05_SERV, CM05_TYPE, CD05_DESC, CM05_QTY, CM05_SIZE, CM05_UOM, CM05_SDTE, CM05_EDTE " +
				"FROM CM05 INNER JOIN CM03 ON CM05_CUST = CM03_CUST " +
				"LEFT OUTER JOIN CM04 ON CM05_CUST = CM04_CUST AND CM05_SITE = CM04_SITE " +
				"LEFT OUTER JOIN CD05 ON CM05_TYPE = CD05_CODE " +
				"WHERE NOT EXISTS (SELECT CI02_CUST FROM CI02 WHERE CI02_CUST = CM05_CUST AND CI02_SITE = CM05_SITE AND CI02_SERV = CM05_SERV) ";
			// Every type ticked also keeps the services without a type.
			if (!_bAllServiceTypes)
				strSQL += "AND CM05_TYPE IN (" + _AddListParameters(cmd, "@type", new List<string>((string[])_alServiceTypes.ToArray(typeof(string)))) + ") ";
			if (_strServices != "All Services")
				strSQL += "AND CM05_EDTE IS NULL ";
			// CM04 is an outer join, so a service whose site has no CM04 row has a null
			// CM04_SUSDATE and still passes this test.
			if (!_bIncludeSuspended)
				strSQL += "AND CM03_SUSDATE IS NULL AND CM04_SUSDATE IS NULL ";
			// ORDER BY is added last, after all the optional AND clauses.
			cmd.CommandText = strSQL + "ORDER BY CM05_CUST, CM05_SITE, CM05_SERV";
			ReportDataSet = _GetDataSet(cmd, "CM05");

			return true;
		}
	}
}
