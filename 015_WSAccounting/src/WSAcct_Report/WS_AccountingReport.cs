/*
 * Exposes SOAP web methods that render accounting reports (invoices, weigh tickets and customer
 * statements) and hand them back as PDF, either as a file on disk or as a byte array. Each method
 * first checks authorization through the base class, then calls InitalizeCompDB to select the
 * company database that db_Company queries. It reads any print settings the report needs, builds a
 * report object, points it at the application folder, marks it as called by a web service, sets
 * the company folder, and exports it. Several methods check that the customer owns the requested
 * record and return null when it does not. A report that finds no records becomes a SOAP client
 * fault.
 */
using System;

using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using TxWebService.TxWebBase;
using MelveZo;

using System.Web.UI;
using System.Data;
using System.Data.SqlClient;


using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Linq;



namespace WSAccounting.WSAcct_Report
{
    /// <summary>
    /// SOAP service class; every web method takes the caller's token from the SOAP header and
    /// relies on the inherited IsAuthorized, InitalizeCompDB and db_Company members.
    /// </summary>
    [WebService(
        Namespace = "http://www.melteren.example",
        Description = "Web Service that allows users to access reports",
        Name = "WS_Reports")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [ToolboxItem(false)]
    public class WS_AccountingReport : TxWebBase
    {
        /// <summary>
        /// Runs for each service instance before any web method, so the method group the base class
        /// works with is always set first.
        /// </summary>
        public WS_AccountingReport()
        {
            // melterenMethodGroup must be one of the following types:
            //     HaulIT_Acct_Ex,
            //     HaulIT_Acct_Inv,
            //     Reports_Query
            melterenMethodGroup = TxWebBase.MethodGroup.Reports_Query;
        }

        /// <summary>
        /// Writes the invoice PDF under documentRoot and returns only a relative "date/hash" key,
        /// not the full path. The caller has to add the root, "_invoices" and ".pdf" itself.
        /// </summary>
        [Obsolete("generateInvoicePDF is deprecated, please use generateInvoiceStream instead.")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected invoice and saves it to disk.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sLoginUser'>User ID [10 characters unpadded]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='documentRoot'>HttpContext.Current.Request.PhysicalApplicationPath of the web server</param>
        <param name='invoiceID'>The Invoice ID number</param>
        <returns>Returns the date directory and the file name of the generated PDF</returns>")]
        public string generateInvoicePDF(string sLoginComp, string sLoginUser, string sCust, string documentRoot, long invoiceID)
        {

            // A failed authorization returns null rather than raising a SOAP fault, so callers
            // must treat null as "not allowed".
            if (!IsAuthorized("~~"))
                return null;

            // GetFullPath resolves relative segments such as "..", so the prefix test below
            // compares the real target folder. rootFolder is joined to "_invoices\\" with no
            // separator added, so documentRoot is expected to end with a backslash.
            string rootFolder = Path.GetFullPath(documentRoot);
            string destFolder = "_invoices\\";

            // The PDFs stay inside the web service's own folder
            if (!rootFolder.StartsWith(HttpContext.Current.Request.PhysicalApplicationPath, StringComparison.OrdinalIgnoreCase))
                return null;

            // Ensure destination directory exists
            string destinationDir = rootFolder + destFolder + DateTime.Now.ToString("yyyy_MM_dd") + "\\";
            // Each day gets its own folder named by the current date in yyyy_MM_dd form, created
            // the first time a PDF is written that day.
            if (!Directory.Exists(destinationDir)) Directory.CreateDirectory(destinationDir);


            // Generate the report      
            string PrintFormat1 = "";
            string PrintFormat2 = "";
            string cc_instr = "";
            string pp_instr = "";
            string sBannerStatement1, sMessageStatement1, sBodyText, sTypePage;

            // Must run before any db_Company query, because it selects the company database those
            // queries use.
            InitalizeCompDB(sLoginComp);

            sMessageStatement1 = ""; sTypePage = "";

            DataView sy05Rec = null;
            // Only the first row flagged as default is read. If there is none, all print settings
            // stay empty strings and the report is still built.
            sy05Rec = db_Company.GetDataView("SELECT * FROM SY05 WHERE SY05_DEFAULT = 1", "SY05");
            if (sy05Rec.Count > 0)
            {
                PrintFormat1 = sy05Rec[0]["SY05_MSG1"].ToString();
                PrintFormat2 = sy05Rec[0]["SY05_MSG2"].ToString();
                cc_instr = sy05Rec[0]["SY05_CCMESSAGE"].ToString();
                pp_instr = sy05Rec[0]["SY05_PPMESSAGE"].ToString();
                sBodyText = sy05Rec[0]["SY05_BODYTEXT"].ToString();
                sTypePage = sy05Rec[0]["SY05_TYPE"].ToString();
            }


            // The same invoiceID fills both of the first two arguments, sorted by invoice number.
            // sCust must be numeric, or Int32.Parse throws before any export.
            TxReport.ReportPrintInvoices.Report_PrintInvoices report =
                new TxReport.ReportPrintInvoices.Report_PrintInvoices(
                    invoiceID,
                    invoiceID,
                    TxReport.ReportPrintInvoices.Report_PrintInvoices.SortBy.InvoiceNumber,
                    sTypePage,
                    false,
                    false,
                    PrintFormat1,
                    PrintFormat2,
                    cc_instr,
                    pp_instr,
                    TxReport.ReportPrintInvoices.Report_PrintInvoices.CalledBy.AcctReport,
                    Int32.Parse(sCust),
                    "",
                    false,
                    true,   // Barcode
                    true    // Auto dispose
                );

            // The report directory is the caller-supplied documentRoot as given, not the
            // normalized rootFolder.
            report.SetDir = documentRoot;

            // Using this code to create a filename from the invoice id and a new Guid, so it cannot be guessed
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            // A fresh GUID is appended, so the same invoice gets a different hash and file name on
            // every call. Encoding.Default uses the system code page, which is fine for this
            // digit-and-hex input.
            byte[] inputBytes = System.Text.Encoding.Default.GetBytes(invoiceID.ToString() + Guid.NewGuid().ToString());
            byte[] hash = md5.ComputeHash(inputBytes);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // The "X2" format turns each byte into two upper-case hex digits, so the 16-byte
                // MD5 hash becomes a 32-character name.
                sb.Append(hash[i].ToString("X2"));
            }
            string destinationFile = rootFolder + destFolder + DateTime.Now.ToString("yyyy_MM_dd") + "\\" + sb.ToString() + ".pdf";
            report.ExportReportToDiskPDF(destinationFile);

            // Uses a forward slash and no extension, for example "yyyy_MM_dd/" followed by the 32
            // hex digits, which a URL can use directly.
            return DateTime.Now.ToString("yyyy_MM_dd") + "/" + sb.ToString();
        }

        /// <summary>
        /// Returns a weigh-ticket PDF as bytes, but only when the ticket's customer matches sCust.
        /// Otherwise it returns null.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected ticket and returns it as a byte array.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='ticketID'>The Ticket ID number</param>
        <returns>Returns a byte array containing the PDF data</returns>")]
        public byte[] GenerateTicketStream(string sLoginComp, int sCust, int ticketID)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);

            // check ticket id is the customer
            object object_cust = db_Company.ExecuteScalar("select lf05h_cust from lf05h where lf05h_id = " + ticketID);
            // A null result means no ticket has that id. Both a missing ticket and a customer
            // mismatch return null, not a fault, so the caller cannot tell them apart.
            if (object_cust == null || Convert.ToInt32(object_cust) != sCust)
                return null;//Fix to provide ticket only to respective customer

            // Get weight ticket setting
            bool showWeightTicket = false;
            // The left join keeps the ticket row even when no lm01 row matches its facility, and
            // TOP 1 picks a single value when several match.
            object object_2up = db_Company.ExecuteScalar(@"select 
                        TOP 1 lm01_2up 
                    from 
                        lf05h 
					left join lm01 on lm01_dste = LF05H_FCTY
					where 
                        lf05h_id = " + ticketID);
            // No row (null) or a NULL column (DBNull, whose text is empty) leaves showWeightTicket
            // false. Otherwise the text must read "True" or "False", which Convert.ToBoolean
            // parses without regard to case.
            if (object_2up != null && !String.IsNullOrEmpty(object_2up.ToString()))
                showWeightTicket = Convert.ToBoolean(object_2up.ToString());

            TxReport.ReportPrintTicket.Report_PrintTicket report =
                new TxReport.ReportPrintTicket.Report_PrintTicket(
                    ticketID,
                    1,
                    showWeightTicket,
                    0,
                    false
                );
            // The report directory is the application root mapped from "~/", not a value taken
            // from the caller.
            report.SetDir = HttpContext.Current.Server.MapPath("~/");

            report.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;

            // The folder name is the company code upper-cased with a COMP_ prefix, so "ab" gives
            // "COMP_AB". It is assigned after the report is built and before export.
            MelveZo.User.CompanyFolder = "COMP_" + sLoginComp.ToUpper();

            try
            {
                // The export stream is copied into a MemoryStream so both streams are disposed
                // before returning. ToArray returns the whole buffer whatever the stream position
                // is.
                using (Stream stream = report.ExportReportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat))
                using (var tempStream = new MemoryStream())
                {
                    stream.CopyTo(tempStream);
                    return tempStream.ToArray();
                }
            }
            catch (TxReport.ReportBase.NoRecordsFoundException msg)
            {
                // Only NoRecordsFoundException becomes a client fault carrying its message; any
                // other exception passes up to the SOAP layer unchanged.
                throw new SoapException(msg.Message, SoapException.ClientFaultCode);
            }
        }


        /// <summary>
        /// Builds a statement PDF for one customer and site on the given date, filtered to every
        /// customer type code in cd11.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected statement date and returns it as a byte array.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
        <param name='cust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='date'>Statement Date [ShortDateString]</param>
        <param name='companyType'>HaulIT/WeightIT/MaintainIT (ex. 101) [string]</param>
        <returns>Returns a byte array containing the PDF data</returns>")]
        public byte[] GetStatementReport(string sLoginComp, string cust, string site, string date, string companyType)
        {
            if (!IsAuthorized("~~"))
                return null;

            // The company type is stored before InitalizeCompDB runs and before the report is
            // constructed, in that order.
            MelveZo.User.sCompanyType = companyType;
            InitalizeCompDB(sLoginComp);

            // Every row of cd11 is read. An empty table leads to the server fault at the end of
            // this method.
            DataView custTypeTable = db_Company.GetDataView("select cd11_code from cd11", "customers");

            if (custTypeTable.Count > 0)
            {
                // Quotes each code and joins them into a SQL-style list; codes A and B become
                // "('A','B')".
                string customerTypes = "(" + string.Join(",", custTypeTable.Table.AsEnumerable().Select(row => ("'" + row["cd11_code"].ToString() + "'")).ToArray()) + ")";

                // DateTime.Parse reads the date in the server's current culture. The single
                // ArrayList entry is "customer,site" after Int32.Parse drops leading zeros, so
                // cust "0042" with site "7" gives "42,7" and a null site gives "42,0".
                TxReport.ReportCustomerStatement.Report_CustStatement report =
                    new TxReport.ReportCustomerStatement.Report_CustStatement(
                        DateTime.Parse(date),
                        false,
                        0,
                        0,
                        0,
                        true,
                        false,
                        false,
                        false,
                        customerTypes,
                        new ArrayList() { (Int32.Parse(cust) + "," + (site == null ? "0" : Int32.Parse(site).ToString())) },
                        true,
                        true,   // Barcode
                        true    // Auto dispose
                    );
                report.SetDir = HttpContext.Current.Server.MapPath("~/");

                report.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;

                MelveZo.User.CompanyFolder = "COMP_" + sLoginComp.ToUpper();

                try
                {
                    using (Stream stream = report.ExportReportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat))
                    using (var tempStream = new MemoryStream())
                    {
                        stream.CopyTo(tempStream);
                        return tempStream.ToArray();
                    }
                }
                catch (TxReport.ReportBase.NoRecordsFoundException msg)
                {
                    throw new SoapException(msg.Message, SoapException.ClientFaultCode);
                }
            }
            else
            {
                // Raised as a server fault, since the missing data is in the company database and
                // not in the request.
                throw new SoapException("No customer types defined.", SoapException.ServerFaultCode);
            }
        }


        /// <summary>
        /// Returns an invoice PDF for a customer and site. The layout depends on whether the
        /// company has the SY03_HAULIT flag set.
        /// </summary>
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
        [WebMethod(Description = @"
        <summary>
         Generates the PDF for a selected invoice and returns it as a byte array.
        </summary>
        <param name='sLoginComp'>Company Code [2 characters]</param>
<param name='sCust'>Customer Number [10 digits, unpadded]</param>
        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
        <param name='invoiceNumber'>The Invoice Number</param>
        <returns>Returns a byte array containing the PDF data</returns>")]
        public byte[] GetInvoiceReport(string sLoginComp, string sCust, string site, string invoiceNumber)
        {
            if (!IsAuthorized("~~"))
                return null;

            InitalizeCompDB(sLoginComp);
            //send invoice number as long
            long invoiceID;
            // The invoice number must parse as a long before any query runs; the long is what the
            // report receives.
            if (!long.TryParse(invoiceNumber, out invoiceID))
                throw new ArgumentException("Invalid Invoice Number");
            // A null site becomes "0", which is the value for a consolidated customer. Site must
            // otherwise be numeric for Int32.Parse.
            if (site == null)
                site = "0";//ensures consolidated customer has its invoice pdf printed

            // A count below one means no DM01 row links this invoice to this customer and site,
            // and the method returns null.
            if ((Int32)db_Company.ExcuteScalar("SELECT count(*) FROM DM01 where DM01_INVC = '" + invoiceNumber + "' and DM01_CUST = " + Int32.Parse(sCust) + " and DM01_SITE = " + Int32.Parse(site)) < 1)
                return null;//invoice doesn't belongs to customer

            string PrintFormat1 = "";
            string PrintFormat2 = "";
            string cc_instr = "";
            string pp_instr = "";
            string sTypePage = "";

            DataView sy05Rec = db_Company.GetDataView("SELECT * FROM SY05 WHERE SY05_DEFAULT = 1", "SY05");

            if (sy05Rec.Count > 0)
            {
                PrintFormat1 = sy05Rec[0]["SY05_MSG1"].ToString();
                PrintFormat2 = sy05Rec[0]["SY05_MSG2"].ToString();
                cc_instr = sy05Rec[0]["SY05_CCMESSAGE"].ToString();
                pp_instr = sy05Rec[0]["SY05_PPMESSAGE"].ToString();
                sTypePage = sy05Rec[0]["SY05_TYPE"].ToString();
            }

            // SY03_HWR packs three flags as decimal digits, read by dividing and keeping the low
            // bit. For example, 101 gives (101/100)&1 = 1 for HaulIT, (101/10)&1 = 0 for WeighIT
            // and 101&1 = 1 for MaintainIT. Single quotes in the company code are doubled inside
            // the literal.
            string query = @"with companyType as
                (
                    select 
	                   SY03_CODE,
	                   CAST((SY03_HWR/100)&1 as BIT) as SY03_HAULIT,
	                   CAST((SY03_HWR/10)&1 as BIT) as SY03_WEIGHIT,
	                   CAST((SY03_HWR/1)&1 as BIT) as SY03_MAINTAINIT
                    from 
	                   sy03
                )
                select count(*) from companyType where sy03_code = '" + (sLoginComp ?? "").Replace("'", "''") + "' and SY03_HAULIT = 1";

            // This lookup uses db_Data, not the per-company db_Company.
            int hauliCount = Convert.ToInt32(db_Data.ExecuteScalar(query));

            if (hauliCount > 0)
            {
                // Companies with the SY03_HAULIT flag get Report_PrintInvoices. Unlike
                // generateInvoicePDF, the fifth and sixth flags are passed as true here.
                TxReport.ReportPrintInvoices.Report_PrintInvoices report =
                    new TxReport.ReportPrintInvoices.Report_PrintInvoices(
                        invoiceID,
                        invoiceID,
                        TxReport.ReportPrintInvoices.Report_PrintInvoices.SortBy.InvoiceNumber,
                        sTypePage,
                        true,
                        true,
                        PrintFormat1,
                        PrintFormat2,
                        cc_instr,
                        pp_instr,
                        TxReport.ReportPrintInvoices.Report_PrintInvoices.CalledBy.AcctReport,
                        Int32.Parse(sCust),
                        "",
                        false,
                        true, // print barcode
                        true    // Auto dispose
                    );
                report.SetDir = HttpContext.Current.Server.MapPath("~/");

                report.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;

                MelveZo.User.CompanyFolder = "COMP_" + sLoginComp.ToUpper();

                try
                {
                    using (Stream stream = report.ExportReportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat))
                    using (var tempStream = new MemoryStream())
                    {
                        stream.CopyTo(tempStream);
                        return tempStream.ToArray();
                    }
                }
                catch (TxReport.ReportBase.NoRecordsFoundException msg)
                {
                    throw new SoapException(msg.Message, SoapException.ClientFaultCode);
                }
            }
            else
            {
                // All other companies get Report_PrintInvoicesW, built with the same arguments and
                // exported the same way.
                TxReport.ReportPrintInvoicesW.Report_PrintInvoicesW report =
                    new TxReport.ReportPrintInvoicesW.Report_PrintInvoicesW(
                        invoiceID,
                        invoiceID,
                        TxReport.ReportPrintInvoicesW.Report_PrintInvoicesW.SortBy.InvoiceNumber,
                        sTypePage,
                        true,
                        true,
                        PrintFormat1,
                        PrintFormat2,
                        cc_instr,
                        pp_instr,
                        TxReport.ReportPrintInvoicesW.Report_PrintInvoicesW.CalledBy.AcctReport,
                        Int32.Parse(sCust),
                        "",
                        false,
                        true, // print barcode
                        true    // Auto dispose
                    );
                report.SetDir = HttpContext.Current.Server.MapPath("~/");

                report.ReportCalledBy = TxReport.ReportBase.TxReport.CallType.WebService;

                MelveZo.User.CompanyFolder = "COMP_" + sLoginComp.ToUpper();

                try
                {
                    using (Stream stream = report.ExportReportToStream(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat))
                    using (var tempStream = new MemoryStream())
                    {
                        stream.CopyTo(tempStream);
                        return tempStream.ToArray();
                    }
                }
                catch (TxReport.ReportBase.NoRecordsFoundException msg)
                {
                    throw new SoapException(msg.Message, SoapException.ClientFaultCode);
                }
            }
        }
    }
}
