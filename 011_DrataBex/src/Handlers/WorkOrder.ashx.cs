/*
 * Serves one work order report as an inline PDF. It reads the customer, site and company from
 * session and asks the customer reports web service for the report bytes of the logID in the query
 * string. It writes them with a PDF content type, or a plain text notice when nothing comes back.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using DrataBex.Common;
using DrataBex.WSCustomerReports;

namespace DrataBex.Handlers
{
    /// <summary>
    /// Streams the PDF of one work order (?logID=) of the signed-in account.
    /// </summary>
    public class WorkOrder : IHttpHandler, IReadOnlySessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            var customer = (string)context.Session["Cust"];
            var site = (string)context.Session["Site"];
            var company = (string)context.Session["CompCode"];

            // Site is not checked and may be passed on as null. A missing customer or company ends
            // the request with HTTP 403.
            if (customer == null || company == null)
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            var ws = new WS_CustomerReports
                     {
                         CredentialsValue = new WSCustomerReports.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                     };
            byte[] itemArray = ws.GetWorkOrderReport(company, customer, site, context.Request.QueryString["logID"]);

            // A null or empty array gets the text notice instead of an empty PDF.
            if (itemArray == null || itemArray.Length <= 0)
            {
                context.Response.Clear();
                context.Response.Write("There is no report for this work order.");
                context.Response.End();
                return;
            }

            context.Response.Clear();
            // The invariant culture keeps the header value free of culture-specific digits or
            // separators.
            context.Response.AddHeader("Content-Length", itemArray.Length.ToString(CultureInfo.InvariantCulture));
            context.Response.AddHeader("Content-Disposition", "inline; filename=WorkOrder" + context.Request.QueryString["logID"] + ".pdf");
            context.Response.ContentType = "application/pdf";
            context.Response.BinaryWrite(itemArray);
            context.Response.End();
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
