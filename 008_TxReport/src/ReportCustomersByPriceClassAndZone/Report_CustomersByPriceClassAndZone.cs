/*
 * Builds a landscape report of customer sites filtered by price class, zone, customer type,
 * service type and closed status. The constructor wires up the Crystal report object, dataset and
 * layout, and stores the filter strings; nothing touches the database until CustomizeReport runs.
 * CustomizeReport sets the display parameters, builds one SQL query from the stored code lists,
 * runs it against the company database and returns whether any rows came back. The code strings
 * are pasted as written into SQL "in (...)" lists, so they must already be comma-separated SQL
 * values. The matching name strings only feed the report's display parameters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using TxReport.ReportBase;

namespace TxReport.ReportCustomersByPriceClassAndZone
{
	public class Report_CustomersByPriceClassAndZone:TxReport.ReportBase.TxReport
	{
		/// <summary>
		/// Each code or ID field pairs with a text field: the code goes into the query and the text
		/// is shown in the report header parameters.
		/// </summary>
		private string _strPriceClassIDs;
        private string _strPriceClasses;
        private string _strZoneCodes;
        private string _strZones;
		private string _strCustTypeCodes;
		private string _strCustTypes;
        private string _strServTypeCodes;
        private string _strServTypes;
        /// <summary>
        /// When false, sites whose CM04_EDTE is past and customers whose CM03_CDTE is past are both
        /// excluded.
        /// </summary>
        private bool _bIncludeClosed;
        

		public Report_CustomersByPriceClassAndZone(string strPriceClassIDs, string strPriceClasses, string strZoneCodes, 
                                                  string strZones, string strCustTypeCodes, string strCustTypes, string strServTypeCodes, 
                                                  string strServTypes, bool bIncludeClosed):base()
		{
			CrystalReport=new CrystalReport_CustomersByPriceClassAndZone();																		//object for embedded crystal report
			ReportDataSet = new DataSet_CustomersByPriceClassAndZone();															            //instantiate report dataset
			ReportFileName="CrystalReport_CustomersByPriceClassAndZone.rpt";                                                                            //file name must match Crystal report file name

            this.bDefaultReport = CustReport.bdefault_ReportCustomersByPriceClassAndZone;
            this.TopMargin = 500;
            this.BottomMargin = 0;
            this.ReportOrientation = TxReport.ReportBase.TxReportOrientation.Landscape;

			_strPriceClassIDs = strPriceClassIDs;
            _strPriceClasses = strPriceClasses;
            _strZoneCodes = strZoneCodes;
            _strZones = strZones;
            _strCustTypeCodes = strCustTypeCodes;
			_strCustTypes = strCustTypes;
            _strServTypeCodes = strServTypeCodes;
            _strServTypes = strServTypes;
            _bIncludeClosed = bIncludeClosed;
		}
		
		/// <summary>
		/// Returns true and replaces ReportDataSet with the query result when rows match; otherwise
		/// it shows a message and returns false.
		/// </summary>
		public override bool CustomizeReport()
		{
            // Pull company information from the TxCompany object.
            this.SetDiscreteParameterValue("CompanyName", new TxObjects.TxCompany(true).Name.Trim());
            this.SetDiscreteParameterValue("LoginUser", User.strUserId);
            this.SetDiscreteParameterValue("PriceClasses", _strPriceClasses);
            this.SetDiscreteParameterValue("Zones", _strZones);
            this.SetDiscreteParameterValue("CustomerTypes", _strCustTypes);
            this.SetDiscreteParameterValue("ServiceTypes", _strServTypes);

            // strQryServTypes holds conditions attached to the CM03 join, while strQryNotClosed
            // becomes the WHERE clause on CM04 site rows.
            string strQryServTypes = "";
            string strQryNotClosed = "";
            string strQryZones = "";

            if ( _bIncludeClosed == false )
            { strQryServTypes = "(CM03_CDTE is null or CM03_CDTE > GETDATE())"; }

            // Length is read on every code string, so callers must pass an empty string rather
            // than null to mean no filter.
            if ( _strCustTypeCodes.Length > 0 )
            {
                // Example: with closed customers excluded and codes "'A','B'", the result is
                // "(CM03_CDTE is null or CM03_CDTE > GETDATE()) and CM03_CUSTTYPE in ('A','B')".
                strQryServTypes = strQryServTypes.Length > 0 ? strQryServTypes + " and " : "";
                strQryServTypes = strQryServTypes + "CM03_CUSTTYPE in (" + _strCustTypeCodes + ")" ;
            }


            if ( _bIncludeClosed == false )
            { strQryNotClosed = "CM04_EDTE is null or CM04_EDTE > GETDATE()"; }


            if ( _strZoneCodes.Length > 0 )
            { strQryNotClosed = strQryNotClosed + (strQryNotClosed.Length > 0 ? " and " : "") + "CM04_ZONE in (" + _strZoneCodes + ")" ; }

            string strQry = "";
            
            // The inner query takes the site's default price class, falling back to the
            // customer's, and joins it to distinct price-class/zone pairs. A site is listed only
            // when that class is set up for the site's own zone. Any CM03 condition turns the CM03
            // join into an inner join, and service-type codes do the same for PC02, so rows
            // without a match are dropped. The outer query then adds the price class, zone and
            // customer type names.
            strQry = strQry +
                     "select C.*, PC01_NAME, ZONEH_NAME, CD11_DESC" + "\r\n" +
                     "from (\t" + "\r\n" +
                     "\t\tselect CM04_CUST as CM03_CUST, CM04_SITE, CM04_NAME as CUST_NAME, " + "\r\n" +
                     "\t\tCM04_ADD2 as CUST_ADD, CM04_CITY as CUST_CITY, isnull(CM04_DEFPC, CM03_DEFPC) as DEFPC, CM04_ZONE, case when CM04_EDTE is null or CM04_EDTE > GETDATE() then 0 else 1 end as Closed, " + "\r\n" +
                     "        PCZONE_ZONE as PCZONE, CM03_CUSTTYPE" + "\r\n" +
                     "\t\tfrom CM04" + "\r\n" +
                     "        " + (strQryServTypes.Length > 0 ? "inner join CM03 on CM03_CUST = CM04_CUST and " + strQryServTypes : "left outer join CM03 on CM03_CUST = CM04_CUST") + "\r\n" +
                     "\t\tinner join (select distinct PC02_PCID as PCID, PCZONE_ZONE \r\n" +
                     "\t\t\t\t\tfrom PCZONE  \r\n" +
                     "\t\t\t\t\tleft outer join PC03 ON PC03_ID = PCZONE_PC03LINK \r\n" +
                     "\t\t\t\t\tleft outer join PC04 ON PC04_ID = PCZONE_PC04LINK " + (_strServTypeCodes.Length > 0 ? "\r\n                    inner join PC02 on isnull(PC03_PCSID, PC04_PCSID) = PC02_ID and PC02_SERVICE in (" + _strServTypeCodes + ")" : "\r\n                    left outer join PC02 on isnull(PC03_PCSID, PC04_PCSID) = PC02_ID") + (_strZoneCodes.Length > 0 ? "\r\n                    where PCZONE_ZONE in (" + _strZoneCodes + ")" : "") + "\r\n" +
                     "\t\t)PZ on isnull(CM04_DEFPC, CM03_DEFPC) = PCID and CM04_ZONE = PCZONE_ZONE " + (_strPriceClassIDs.Length > 0 ? " and PCID in(" + _strPriceClassIDs + ")" : "") +                       
                     (strQryNotClosed.Length > 0 ? "\r\n        where " + strQryNotClosed : "") + "\r\n" +
                     ")C" + "\r\n" +
                     "left outer join PC01 on DEFPC = PC01_ID" + "\r\n" +
                     "left outer join ZONEH on PCZONE = ZONEH_CODE" + "\r\n" +
                     "left outer join CD11 on CM03_CUSTTYPE = CD11_CODE";

		
			// The result table is named "CUSTOMERS", and the check below reads that same table.
			DataSet rs = this.dbCompany.GetDataSet(strQry, "CUSTOMERS");

			if (rs.Tables["CUSTOMERS"].Rows.Count > 0)
			{
				this.ReportDataSet = rs;
				return true;
			}
			else
			{
				TxMessageDialog.Show("No records found that meet this criteria","Customers By Price Class and Zone Report");
				return false;
			}
		}
	}
}
