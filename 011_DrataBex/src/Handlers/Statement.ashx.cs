/*
 * Streams a statement PDF for the date in the query string, for the session's company, customer
 * and site. It also passes the service a three-character product code built from the HAULIT,
 * WEIGHIT and MAINTAINIT session flags. A SOAP fault or an empty result gets a plain text message
 * instead of a PDF.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using DrataBex.Common;
using DrataBex.WSAccountingReport;

namespace DrataBex.Handlers
{
    public class Statement : IHttpHandler, IReadOnlySessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            var customer = (string)context.Session["Cust"];
            var site = (string)context.Session["Site"];
            var company = (string)context.Session["CompCode"];
           
            // Missing flags default to HaulIt on and WeighIt and MaintainIt off, so with none set
            // the product code is "100".
            var haulIt = (bool)(context.Session["HAULIT"] ?? true);
            var weighIt = (bool)(context.Session["WEIGHIT"] ?? false);
            var maintainIt = (bool)(context.Session["MAINTAINIT"] ?? false);

            if (customer == null || company == null)
            {
                throw new HttpException(403, "Unauthorized Access");
            }
            // One digit per flag in HaulIt, WeighIt, MaintainIt order; for example, HaulIt and
            // MaintainIt set gives "101".
            var productCode = (haulIt ? "1" : "0") + (weighIt ? "1" : "0") + (maintainIt ? "1" : "0");
            // The date is passed on as received and is not validated here.
            var date = context.Request.QueryString["date"];
            var ws = new WS_Reports
                        {
                CredentialsValue = new WSAccountingReport.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
            };
            
            byte[] itemArray;
            try
            {
                itemArray = ws.GetStatementReport(company, customer, site, date, productCode);
            }
            catch (SoapException sEx)
            {
                context.Response.Clear();
                context.Response.Write(sEx.Message);
                context.Response.End();
                return;
            }

            // An empty result is treated as a normal outcome here: it gets a message rather than
            // an exception.
            if (itemArray == null || itemArray.Length <= 0)
            {
                context.Response.Clear();
                context.Response.Write("There is no Statement for the date provided.");
                context.Response.End();
                return;
            }

            context.Response.Buffer = true;
            context.Response.Clear();
            context.Response.ClearHeaders();
            context.Response.AddHeader("Content-Length", itemArray.Length.ToString(CultureInfo.InvariantCulture));
            // The filename is the company followed by the raw date string.
            context.Response.AddHeader("Content-Disposition", "inline; filename=" + company + date + ".pdf");
            context.Response.ContentType = "application/pdf";
            context.Response.BinaryWrite(itemArray);
            context.Response.Flush();
            context.Response.End();
        }

        public bool IsReusable
        {
            get { return false; }
        }

    }
}
