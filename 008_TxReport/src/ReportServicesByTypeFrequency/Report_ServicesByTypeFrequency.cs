/*
 * Builds the data for a report of services by type and frequency. The constructor stores the
 * filter choices and selects the Crystal report and dataset. CustomizeReport sets the header
 * parameters and runs one query, whose WHERE clause comes from _BuildWhere. It then walks the rows
 * in customer, site and service order. It fills in each row's week description and, on the first
 * row of each service, a 30-day quantity sum, before it swaps the result in as ReportDataSet.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TxObjects;
using MelveZo;
using System.Collections;

namespace TxReport.ReportServicesByTypeFrequency
{
	//*********************************************************************************
	//	CLASS:	Report_ServicesByTypeFrequency
	//*********************************************************************************
	/// <summary>
	/// Use this class when customizing Serviec By Type and Frequency report
	/// </summary>
	public class Report_ServicesByTypeFrequency:TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// A value of -1 means no week filter is added in _BuildWhere.
		/// </summary>
		private int		_WeekCode;
		private double	_ContainerSizeFrom;
		private double	_ContainerSizeTo;
		/// <summary>
		/// A value of -1 means no compaction filter is added.
		/// </summary>
		private int		_nCompact;
		/// <summary>
		/// "ALL" or "ON CALL", in any case, skips the lift filter; any other value must parse as a
		/// double, or _BuildWhere throws FormatException.
		/// </summary>
		private string	_sLiftPerWeek;
		private bool	_bIncludeSuspendedAccounts;
		private bool	_bIncludeClosedAccounts;
		private bool	_bIncludeCustOwnedContainers;
		/// <summary>
		/// An empty string skips the unit filter; the value must not be null, because _BuildWhere
		/// reads its Length.
		/// </summary>
		private string	_sUOM;
		/// <summary>
		/// Each element's ToString() is quoted into an IN list; an empty list adds no type filter.
		/// </summary>
		private ArrayList _arrayServiceTypes;
		//******************************************************************************
		// Constructor.
		//******************************************************************************
		public Report_ServicesByTypeFrequency(string sUOM, int weekcode, double ContainerSizeFrom, double ContainerSizeTo, ArrayList arrayServiceTypes, int nCompact, 
			string sLiftPerWeek, bool bIncludeSuspendedAccounts, bool bIncludeClosedAccounts, bool bIncludeCustOwnedContainers)
		{
			// The typed dataset set here is replaced by the query result at the end of
			// CustomizeReport.
			CrystalReport = new CrystalReport_ServicesByTypeFrequency();
			ReportDataSet = new Dataset_ServicesByTypeFrequency();
			
			_sUOM = sUOM;
			_WeekCode = weekcode;
			_ContainerSizeFrom = ContainerSizeFrom;
			_ContainerSizeTo = ContainerSizeTo;
			_nCompact=nCompact;
			_sLiftPerWeek=sLiftPerWeek;
			_bIncludeSuspendedAccounts = bIncludeSuspendedAccounts;
			_bIncludeClosedAccounts = bIncludeClosedAccounts;
			_bIncludeCustOwnedContainers = bIncludeCustOwnedContainers;			
			_arrayServiceTypes = arrayServiceTypes;

			ReportFileName = "CrystalReport_ServicesByTypeFrequency.rpt";
			// The flag comes from CustReport and is held alongside ReportFileName.
			bDefaultReport = ReportBase.CustReport.bDefault_ReportServicesByTypeFrequency;
			TopMargin = 500;
		}

		//******************************************************************************
		// CustomizeReport.
		//******************************************************************************
		/// <summary>
		/// Make any changes to the report heading that are neccessary before printing the report can be made by overriding
		/// this method. Typically one would replace the ReportDataSet with a customised recordset LoadDoscreteValue with the 
		/// parameter of the crystal report.
		/// </summary>
		///
		/// <returns>A boolean value indicating success.</returns>
		public override bool CustomizeReport()
		{
			// The three flag blocks below only set header text; the matching row filtering happens
			// in _BuildWhere.
			SetDiscreteParameterValue("CompanyName",new TxObjects.TxCompany(true).Name.Trim());
			SetDiscreteParameterValue("LoginUser",MelveZo.User.strUserId);		
			

			if (_bIncludeClosedAccounts)
			{
				SetDiscreteParameterValue("ClosedAccountDesc","Closed Accounts Included"); 
			}
			else
			{
				SetDiscreteParameterValue("ClosedAccountDesc","Closed Accounts Excluded");
			}

			if (_bIncludeSuspendedAccounts)
			{
				SetDiscreteParameterValue("SuspendAccountDesc","Suspended Accounts Included");
			}
			else
			{
				SetDiscreteParameterValue("SuspendAccountDesc","Suspended Accounts Excluded");
			}

			if (_bIncludeCustOwnedContainers)
			{
				SetDiscreteParameterValue("CustomerOwnedContainerDesc","Customer Owned Containers Included"); 
			}
			else
			{
				SetDiscreteParameterValue("CustomerOwnedContainerDesc","Customer Owned Containers Excluded");
			}

			// Subquery D keeps, for each customer, site, service and activity, the latest
			// effective date not after today, so the inner join drops older cm19 rows. week_desc
			// and SM01_QTYSUM are placeholder columns filled in the loop, and the ORDER BY groups
			// rows so the loop can spot repeats.
			string cmd="select cd04.cd04_desc, cd05.cd05_desc, cd05.cd05_active, ' ' as week_desc, 0.00 as SM01_QTYSUM, cm12_desc, cm05_type, cm05_size, cm05_week, cm05_maxl, cm05_comp, cm05_qty, cm05_uom, cm04_name, C.*\r\n "
				+" from cm19 C\r\n"				
				+" inner join (select CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV, MAX(CM19_EFFD) as CM19_EFFD from CM19 where CM19_EFFD <= getdate() group by CM19_CUST, CM19_SITE, CM19_SERV, CM19_ACTV)D on C.CM19_CUST = D.CM19_CUST and C.CM19_SITE = D.CM19_SITE and C.CM19_SERV = D.CM19_SERV and C.CM19_ACTV = D.CM19_ACTV and C.CM19_EFFD = D.CM19_EFFD\r\n"
				+" left outer join cm03 on C.cm19_cust=cm03_cust\r\n"
				+" left outer join cm04 on C.cm19_cust=cm04_cust and C.cm19_site=cm04_site\r\n"
				+" left outer join cm05 on C.cm19_cust=cm05_cust and C.cm19_site=cm05_site and C.cm19_serv=cm05_serv\r\n"
				+" left outer join cm12 on C.cm19_actv=cm12_code\r\n"
				+" left outer join cd05 on cd05_code=cm05_type\r\n"
				+" left outer join cd04 on cd04_code=cm05_uom"+_BuildWhere()+" order by C.cm19_cust, C.cm19_site, C.cm19_serv";
				// Services come from dbCompany, while week descriptions are read from dbDATA.
				System.Data.DataSet ds=dbCompany.GetDataSet(cmd,"Services");
			System.Data.DataTable dt=ds.Tables["Services"];			
			// The previous keys start at 0, so the first row is summed unless its customer, site
			// and service are all 0.
			int cust=0;
			int site=0;
			int serv=0;
			int cust_prev=0;
			int site_prev=0;
			int serv_prev=0;
			
			
			foreach (DataRow row in dt.Rows)
			{
				// This runs one weekcode lookup per row and reads its first result row.
				int weekcode=int.Parse(row["CM05_WEEK"].ToString());
				System.Data.DataTable table=dbDATA.GetDataSet("select weekcode_desc from weekcode where weekcode_code="+weekcode,"weekcode").Tables[0];
				row["week_desc"]=table.Rows[0]["weekcode_desc"].ToString();				
				// These unboxing casts need the columns to hold int values.
				cust=(int)(row["cm19_cust"]);
				site=(int)(row["cm19_site"]);
				serv=(int)(row["cm19_serv"]);
				// The plain & evaluates all three comparisons but gives the same result as &&. A
				// row repeating the previous service, for example a second activity, has its sum,
				// quantity and service blanked, so the report shows them once.
				if (cust==cust_prev & site==site_prev & serv==serv_prev)
				{
					row["SM01_QTYSUM"]=DBNull.Value;
					row["CM05_QTY"]=DBNull.Value;
					row["CM19_SERV"]=DBNull.Value;
				}
				else
				{					
					// Sums sm01 quantities dated after 30 days ago and before today, with both
					// bounds exclusive. The dates are formatted with the current culture's short
					// date pattern.
					string cmd2="select sum(sm01_qty) from sm01 where sm01_cust="+cust+" and sm01_site="+site+" and sm01_serv="+serv+" and sm01_date < '"+DateTime.Today.ToShortDateString()+"' and sm01_date > '"+DateTime.Today.AddDays(-30).ToShortDateString()+"'";
					System.Data.DataTable dtSum=dbCompany.GetDataSet(cmd2,"sum").Tables[0];
					// SUM over no rows returns NULL, which is mapped to 0.
					string strSum=(dtSum.Rows[0][0].Equals(DBNull.Value))?"0":dtSum.Rows[0][0].ToString();					
					double count=double.Parse(strSum);
					row["SM01_QTYSUM"]=count;
					cust_prev=cust;
					site_prev=site;
					serv_prev=serv;
				}			
			}

			ReportDataSet = ds;
			return true;
		}

		/// <summary>
		/// Starts with an inclusive size range, then appends one AND condition for each active
		/// filter.
		/// </summary>
		private string _BuildWhere()
		{
			string where=" where ";
			where+=" cm05_size>="+_ContainerSizeFrom+" and cm05_size<="+_ContainerSizeTo;
			if (_WeekCode!=-1)
			{
				where+=" and cm05_week="+_WeekCode;
			}
			if (_sUOM.Length!=0)
			{
				where+=" and cm05_uom='"+MelveZo.CommonUtility.CheckSingleQuotation(_sUOM)+"'";
			}

			// With types A and B the text becomes "in ( 'A',  'B', ". Trimming the last two
			// characters and adding ")" closes the list.
			if (_arrayServiceTypes.Count>0)
			{
				where+=" and cm05_type in (";
			}

			for(int i=0; i<_arrayServiceTypes.Count; i++)
			{
				where+=" '" + MelveZo.CommonUtility.CheckSingleQuotation(_arrayServiceTypes[i].ToString()) + "', ";			
			}
			
			if (_arrayServiceTypes.Count>0)
			{
				where = where.Substring(0, where.Length - 2) + ")";
			}

			if (_nCompact!=-1)
			{
				where+=" and cm05_comp="+_nCompact;
			}

			if ((_sLiftPerWeek.ToUpper().Equals("ALL")==false) & (_sLiftPerWeek.ToUpper().Equals("ON CALL")==false))
			{
				where+=" and cm05_maxl="+double.Parse(_sLiftPerWeek);
			}

			// Excluding closed accounts requires null close or end dates at the customer, site and
			// service levels. Rows with no cm03 or cm04 match pass, because the left joins yield
			// nulls.
			if (!_bIncludeClosedAccounts)
			{
				where+=" and cm03_cdte is null and cm04_edte is null and cm05_edte is null";
			}
			if (!_bIncludeSuspendedAccounts)
			{
				where+=" and cm03_susdate is null and cm04_susdate is null";
			}
			// Only containers with cm05_cown equal to 0 are kept.
			if (!_bIncludeCustOwnedContainers)
			{
				where+=" and cm05_cown=0";
			}

			return where;
		}
	}
}
