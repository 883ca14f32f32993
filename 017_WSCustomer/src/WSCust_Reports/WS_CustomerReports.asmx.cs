/*
 * Builds a work order report as PDF bytes for a SOAP caller, given a company, a customer, an
 * optional site and a log ID. GetWorkOrderReport first checks authorization and selects the
 * company database. It then looks up the work order's site and service across three tables and
 * reads two SY03 settings for the company. Those settings decide whether a map image is first
 * captured on a separate STA thread and passed into the report. Global flags are filled under a
 * lock when empty, and the exported report stream is copied into a byte array for the response.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.Serialization;
using JalreRa;
using JalreRa.WorkOrderMap;
using TxObjects;
using TxReport;
using TxReport.ReportWorkOrder;
using MelveZo;
using TxWebService.TxWebBase;
using CrystalDecisions.Shared;
using System.Runtime.ExceptionServices;

namespace WSCustomer.WSCust_Reports
{
    [WebService(Namespace = "http://www.melteren.com", Description = "Web Service that allows users to access reports", Name = "WS_CustomerReports")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_CustomerReports : TxWebService.TxWebBase.TxWebBase
    {
        public WS_CustomerReports()
        {
            // Sets the inherited method group to Customer for calls made to this service.
            melterenMethodGroup = MethodGroup.Customer;
        }
        [WebMethod]
        public string HelloWorld()
        {
            // Returns a fixed string and carries no token header or authorization check, so it can
            // serve as a reachability probe.
            return "Hello World";
        }

        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected work order and returns it as a byte array.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='customer'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='logID'>The Log ID</param>
        <returns>Returns a byte array containing the PDF data</returns>")]

        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        public byte[] GetWorkOrderReport(
                string sLoginComp,
                string customer,
                string site,
                string logID
            )
        {
            // Check User Security rights
            if (!IsAuthorized("~~"))
            {
                // Failed authorization returns null rather than a SOAP fault, so callers must
                // treat a null result as denied or not found.
                return null;
            }

            // Intialize Company DB Configuration 
            InitalizeCompDB(sLoginComp);

            // Get Site Service
            string sql = @$"with workOrders as 
                (
	                   select rm03_logID as logID,RM03_CUST as customer,RM03_SITE as 'site', rm03_serv as 'service'
	                   from rm03 
                    UNION 
	                   select rm03u_logID,RM03U_CUST,RM03U_SITE, RM03U_SERV
	                   from rm03u 
                    union 
	                   select sm01_logID,sm01_CUST,sm01_SITE, SM01_SERV
	                   from sm01
                )
                select top 1 site,service
                from workOrders 
                where customer = {int.Parse(customer)}{(site == null || site == "0" ? "" : " and site = " + int.Parse(site))} and logID = {int.Parse(logID)}";
            // The query unions three work-order tables and keeps the first match. Customer, site
            // and logID go through int.Parse, so non-numeric input throws FormatException before
            // the query runs. A site of null or "0" drops the site filter: customer 42, site 0,
            // log 7 matches log 7 at any site of customer 42.
            DataView dvSiteService = db_Company.GetDataView(sql, "workorder");
            if (dvSiteService.Count < 1) return null; // nothing to do no recordsfound

            bool bRequiresRRNMapPull = false;
            bool bUseGMAP = false;
            bool bHasMapPoint = IsMapPointInstalled();
            // Doubles single quotes so the company code can sit inside the string literal of both
            // SY03 queries.
            string sLoginCompSql = (sLoginComp ?? string.Empty).Replace("'", "''");
            string sqlRRN = "select SY03_RRNMAP from SY03\r\n            where sy03_code = '" + sLoginCompSql + "'";
            object oRRNMAP = db_Data.ExcuteScalar(sqlRRN);
            // A null scalar leaves the flag false, so the map pull stays off by default.
            if (oRRNMAP != null) bRequiresRRNMapPull = Convert.ToBoolean(oRRNMAP);

            string sqlUseGmap = "select SY03_USEGMAP from SY03\r\n            where sy03_code = '" + sLoginCompSql + "'";
            var oUseGmap = db_Data.ExcuteScalar(sqlUseGmap);
            if (oUseGmap != null) bUseGMAP = Convert.ToBoolean(oUseGmap);

            //Update the global flags that represent configuration settings
            if (TxGlobalDataView.htFlags.Count <= 0)
            {
                // Double-checked locking: the outer test skips the lock once flags exist, and the
                // inner test stops concurrent first requests from initializing twice.
                lock (GlobalDataViewLock)
                {
                    if (TxGlobalDataView.htFlags.Count <= 0)
                    {
                        TxGlobalDataView.Initialization();
                    }
                }
            }

            // bAndroid here and CompanyFolder below are static members of User, so every request
            // in the process shares them.
            MelveZo.User.bAndroid = true;
            Report_WorkOrder oRpt;

            // A map is rendered only when a map source is available (the GMAP setting or an
            // installed MapPoint) and the company requires the RRN map. Every other case builds
            // the report without an image.
            if (bUseGMAP || bHasMapPoint)
            {
                //if requires RRNMapPull
                if (bRequiresRRNMapPull)
                {
                    Bitmap workOrderMap = null;
                    // The map is a Windows Forms control, so it is created, shown and captured on
                    // a dedicated thread. It takes the site and service from the first row found
                    // above.
                    Thread trd = new Thread(() =>
                    {
                        using (ucWOMap wOMap = new ucWOMap(int.Parse(customer), Convert.ToInt32(dvSiteService.Table.Rows[0]["site"].ToString()), Convert.ToInt32(dvSiteService.Table.Rows[0]["service"].ToString())))
                        {
                            wOMap.Show();
                            workOrderMap = wOMap.GetMapImage();
                        }
                    });
                    // The apartment state must be set before Start. Join then blocks the request
                    // until the bitmap has been assigned.
                    trd.SetApartmentState(ApartmentState.STA);
                    trd.Start();
                    trd.Join();
                    oRpt = new Report_WorkOrder(new List<int>() { int.Parse(logID) }, workOrderMap);
                    oRpt.SetDir = Context.Server.MapPath("~/");
                    oRpt.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;
                }
                else
                {
                    oRpt = new Report_WorkOrder(new List<int>() { int.Parse(logID) });
                    oRpt.SetDir = Context.Server.MapPath("~/");
                    oRpt.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;
                }
            }
            else
            {
                oRpt = new Report_WorkOrder(new List<int>() { int.Parse(logID) });
                oRpt.SetDir = Context.Server.MapPath("~/");
                oRpt.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;
            }

            //Set CallType
            oRpt.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;

            //Set in folder for Company
            MelveZo.User.CompanyFolder = "COMP_" + sLoginComp.ToUpper();

            try
            {
                // The export stream is copied into a MemoryStream so that both can be disposed
                // before the array is returned.
                using (Stream _sRpt = oRpt.ExportReportToStream(ExportFormatType.PortableDocFormat))
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    _sRpt.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            catch (TxReport.ReportBase.NoRecordsFoundException ex)
            {
                // An empty report becomes a client-fault SoapException carrying the report's
                // message, while other exceptions propagate unchanged.
                throw new SoapException(ex.Message, SoapException.ClientFaultCode);
            }

        }
    }
}
