/*
 * Streams one disposal ticket PDF for the signed-in customer. Company, customer and site come from
 * session, while the facility and ticket number come from the query string, and both query values
 * are required. The disposal web service returns the PDF bytes, which are written inline with a
 * filename built from company, facility and ticket number.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using DrataBex.Common;
using DrataBex.WSDisposal;

namespace DrataBex.Handlers
{
    public class DisposalTicket : IHttpHandler, IReadOnlySessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            var customer = (string)context.Session["Cust"];
            var site = (string)context.Session["Site"];
            var company = (string)context.Session["CompCode"];

            // Site may be null and is passed to the service as it is; only customer and company
            // are required.
            if (customer == null || company == null)
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            var pDisposalFacility = context.Request.QueryString["disposalFacility"];
            var pTicketNumber = context.Request.QueryString["ticketNumber"];

            if(string.IsNullOrWhiteSpace(pTicketNumber) || string.IsNullOrWhiteSpace(pDisposalFacility))
            {
               throw new HttpException("Invalid ticket parameters");
            }
            var ws = new WS_DisposalTicket
                     {
                         CredentialsValue =
                             new WSDisposal.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                     };

            byte[] itemArray;
            try
            {
                itemArray = ws.GetDisposalTicketReport(company, customer, site, pTicketNumber, pDisposalFacility);
            }
            catch (SoapException sEx)
            {
                context.Response.Clear();
                // A client-side SOAP fault is reported as a missing ticket; any other fault's
                // message is written as plain text.
                context.Response.Write(sEx.Code == SoapException.ClientFaultCode
                    ? "Error: Disposal Ticket not found."
                    : sEx.Message);
                context.Response.End();
                return;
            }

            if (itemArray == null || itemArray.Length <= 0)
            {
                throw new HttpException("Error: Dispoal Ticket PDF stream is empty");
            }

            context.Response.Buffer = true;
            context.Response.Clear();
            context.Response.ClearHeaders();
            context.Response.AddHeader("Content-Length", itemArray.Length.ToString(CultureInfo.InvariantCulture));
            // For example, company "AB", facility "F1" and ticket "77" give "AB_F177.pdf"; there
            // is no separator between facility and ticket.
            context.Response.AddHeader("Content-Disposition", "inline; filename=" + company + "_" + pDisposalFacility + pTicketNumber + ".pdf");
            context.Response.ContentType = "application/pdf";
            context.Response.BinaryWrite(itemArray);
            context.Response.Flush();
            context.Response.End();
        }

        /// <summary>
        /// Returning false means ASP.NET creates a new handler for each request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
