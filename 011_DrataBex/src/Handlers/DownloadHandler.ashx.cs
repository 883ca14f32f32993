/*
 * Serves a single invoice or ticket PDF chosen by the "method" query value. ProcessRequest checks
 * the session, then copies company, customer, site and the context into fields. It then dispatches
 * to GenerateInvoiceStream or GenerateTicketStream, which read those fields, so the fields must be
 * set before either is called. Each helper calls the accounting report service and either writes a
 * SOAP fault message as plain text or sends the bytes inline as a PDF. A missing or unrecognised
 * method writes nothing.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.SessionState;
using DrataBex.Common;
using DrataBex.WSAccountingReport;

namespace DrataBex.Handlers
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class DownloadHandler : IHttpHandler, IReadOnlySessionState
    {
        /// <summary>
        /// Set in ProcessRequest and used by both helpers to write the response.
        /// </summary>
        private HttpContext _context;

        /// <summary>
        /// Session Parameters
        /// </summary>
        private string _sCompanyCode;

        /// <summary>
        /// Customer and site come from session; site may be null and is passed on unchanged.
        /// </summary>
        private string _sCust;
        private string _sSite;

        public void ProcessRequest(HttpContext context)
        {
            _sCust = (string)context.Session["Cust"];
            _sSite = (string)context.Session["Site"];
            _sCompanyCode = (string)context.Session["CompCode"];

            // Site is not checked; only customer and company must be present.
            if (_sCust == null || _sCompanyCode == null)
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            _context = context;

            // If an indvidual invoice is passed, create a stream of that invoice
            var method = context.Request.QueryString["method"];
            var invoiceNumber = context.Request.QueryString["invoiceNumber"];
            var ticketID = context.Request.QueryString["ticketID"];
            // Method names match case-insensitively, so for example "GENERATEINVOICESTREAM"
            // selects the invoice path.
            if (!string.IsNullOrEmpty(method))
            {
                if (string.Equals(method, "generateInvoiceStream", StringComparison.OrdinalIgnoreCase))
                {
                    GenerateInvoiceStream(invoiceNumber);
                    return;
                }
                if (string.Equals(method, "generateTicketStream", StringComparison.OrdinalIgnoreCase))
                {
                    GenerateTicketStream(ticketID);
                    return;
                }
            }
        }

        /// <summary>
        /// Returning false keeps ASP.NET from reusing an instance, so the per-request fields are
        /// not shared between requests.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }


        #region Single Invoice Download as String

        /// <summary>
        /// Fetches one invoice PDF for the session's company, customer and site.
        /// </summary>
        public void GenerateInvoiceStream(string invoiceNumber)
        {
            // Invoice Number is required.  This will be an individual download of a single invoice
            // If no invoice number is sent back, get out
            if (string.IsNullOrEmpty(invoiceNumber))
                return;

            var ws = new WS_Reports
                             {
                CredentialsValue = new WSAccountingReport.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
            };
            byte[] itemArray;
            try
            {
                itemArray = ws.GetInvoiceReport(_sCompanyCode, _sCust, _sSite, invoiceNumber);
            }
            catch (SoapException sEx)
            {
                // Any SOAP fault ends the response with its message as plain text, and no status
                // code is set.
                _context.Response.Clear();
                _context.Response.Write(sEx.Message);
                _context.Response.End();
                return;
            }

            if (itemArray == null || itemArray.Length <= 0)
            {
                throw new HttpException("Error: Invoice PDF stream is empty");
            }

            _context.Response.Buffer = true;
            _context.Response.Clear();
            _context.Response.ClearHeaders();
            _context.Response.AddHeader("Content-Length", itemArray.Length.ToString(CultureInfo.InvariantCulture));
            // For example, company "AB" and invoice "1001" give "AB1001.pdf".
            _context.Response.AddHeader("Content-Disposition", "inline; filename=" + _sCompanyCode + invoiceNumber + ".pdf");
            _context.Response.ContentType = "application/pdf";
            _context.Response.BinaryWrite(itemArray);
            _context.Response.Flush();
            _context.Response.End();
                        
        }
        
        #endregion

        #region Single Ticket Download as String

        /// <summary>
        /// Fetches one ticket PDF by numeric ticket ID; site is not passed to the service.
        /// </summary>
        public void GenerateTicketStream(string ticketID)
        {
            // TicketID is required. This will be an individual download of a single ticket
            // If no TicketID is sent back, get out
            if (string.IsNullOrEmpty(ticketID))
                return;

            var ws = new WS_Reports
                             {
                CredentialsValue = new WSAccountingReport.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
            };

            byte[] itemArray;
            try
            {
                // Both the session customer and the ticketID query value must parse as integers;
                // otherwise int.Parse throws a FormatException, which the SOAP catch below does
                // not handle.
                itemArray = ws.GenerateTicketStream(_sCompanyCode, int.Parse(_sCust), int.Parse(ticketID));
            }
            catch (SoapException sEx)
            {
                _context.Response.Clear();
                _context.Response.Write(sEx.Message);
                _context.Response.End();
                return;
            }

            if (itemArray == null || itemArray.Length <= 0)
            {
                throw new HttpException("Error: Invoice PDF stream is empty");
            }

            _context.Response.Buffer = true;
            _context.Response.Clear();
            _context.Response.ClearHeaders();
            _context.Response.AddHeader("Content-Length", itemArray.Length.ToString(CultureInfo.InvariantCulture));
            // The filename is the company followed by the ticket ID, so "AB" and "55" give
            // "AB55.pdf".
            _context.Response.AddHeader("Content-Disposition", "inline; filename=" + _sCompanyCode + ticketID + ".pdf");
            _context.Response.ContentType = "application/pdf";
            _context.Response.BinaryWrite(itemArray);
            _context.Response.Flush();
            _context.Response.End();
        }

        #endregion
    }
}
