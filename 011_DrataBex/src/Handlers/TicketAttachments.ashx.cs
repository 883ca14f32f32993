/*
 * Returns the stored images for a ticket, either as one file or as a zip when there are several.
 * Access needs customer and company in session and a site that is either absent or "0". The
 * disposal service returns a table with fileName and data columns. One row is written directly,
 * with a content type taken from its extension; several rows are packed into an in-memory zip
 * named after the facility and ticket number. Both paths share one ContentDisposition, set inline
 * and added as a header at the end.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net.Mime;
using System.Web;
using System.Web.SessionState;
using DrataBex.Common;
using DrataBex.WSDisposal;

namespace DrataBex.Handlers
{
    public class TicketAttachments : IHttpHandler, IReadOnlySessionState
    {
        public void ProcessRequest(HttpContext context)
        {
            var customer = (string)context.Session["Cust"];
            var site = (string)context.Session["Site"];
            var company = (string)context.Session["CompCode"];

            // Any site other than null or "0" is refused with 403.
            if (customer == null || company == null || (site !=null && site !="0"))
            {
                throw new HttpException(403, "Unauthorized Access");
            }

            var pTicketNumber = context.Request.QueryString["ticketNumber"];
            var pTicketId = context.Request.QueryString["ticketId"];
            var pDisposalFacility = context.Request.QueryString["disposalFacility"];

            // Only ticketId is required; ticketNumber and disposalFacility are used only to name
            // the zip.
            if (string.IsNullOrWhiteSpace(pTicketId))
            {
                throw new HttpException("Invalid ticket parameters");
            }

            var ws = new WS_DisposalTicket
                              {
                                  CredentialsValue =
                                      new WSDisposal.Credentials { publicAuthKey = CommonUtilities.superSecretKey }
                              };
            var attachements = ws.GetTicketImages(company, customer, pTicketId);
            // No records found
            if (attachements == null || attachements.Rows.Count <= 0)
            {
                // With no rows the handler returns without writing, which leaves an empty
                // response.
                return;
            }

            context.Response.Buffer = true;
            context.Response.Clear();
            context.Response.ClearHeaders();
            var cd = new ContentDisposition();
            // Multiple attchments zip results
            if (attachements.Rows.Count > 1)
            {
                using (var outputStream = new MemoryStream())
                {
                    // leaveOpen is true so the MemoryStream survives when the archive is disposed.
                    // The archive must be disposed first so the zip is complete before ToArray.
                    using (var archive = new ZipArchive(outputStream, ZipArchiveMode.Create, true))
                    {
                        foreach (DataRow attach in attachements.Rows)
                        {
                            var fileEntry = archive.CreateEntry(attach["fileName"].ToString());
                            using (var entryStream = fileEntry.Open())
                                entryStream.Write((byte[])attach["data"], 0, ((byte[])attach["data"]).Length);
                        }
                    }
                    var buf = outputStream.ToArray();

                    context.Response.BinaryWrite(buf);
                    context.Response.AddHeader("Content-Length", buf.Length.ToString());
                }
                // Spaces become underscores, so facility "North Yard" and ticket "42" give
                // "North_Yard_42.zip".
                cd.FileName = pDisposalFacility.Replace(" ", "_") + "_" + pTicketNumber + ".zip";
                cd.Inline = true;
                context.Response.ContentType = "application/zip";
            }
            // Just a single attachment.  Return the file
            else
            {
                cd.FileName = attachements.Rows[0]["fileName"].ToString();
                cd.Inline = true;
                string fileExtension = Path.GetExtension(cd.FileName);               
                context.Response.AddHeader("Content-Length", ((byte[])attachements.Rows[0]["data"]).Length.ToString());
                // ".pdf" in any letter case maps to application/pdf; any other extension becomes
                // image/ plus the extension, so ".png" gives "image/png".
                context.Response.ContentType = string.Equals(fileExtension, ".PDF", StringComparison.OrdinalIgnoreCase) ? "application/pdf" : "image/" + fileExtension.Replace(".", "");
                context.Response.BinaryWrite((byte[])attachements.Rows[0]["data"]);
            }
            context.Response.AddHeader("Content-Disposition", cd.ToString());
            context.Response.Flush();
            context.Response.End();
        }

        public bool IsReusable
        {
            get { return false; }
        }
    }
}
