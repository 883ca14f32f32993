/*
 * Writes invoices to a file through the inherited ExportInvoices: the constructors pass the
 * invoice and parameter data sets and both messages to the base class, and DoExport saves the text
 * BuildText returns.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using MelveZo;

namespace TxReport.ReportPrintInvoicesW
{
    /// <summary>
    /// Writes the invoices that Report_PrintInvoicesW built to a tab-delimited file, in the same
    /// lines as TxReport.ReportPrintInvoices.ExportInvoices.
    /// </summary>
    public class ExportInvoicesW : TxReport.ReportPrintInvoices.ExportInvoices
    {
        public ExportInvoicesW(DataSet dsInvoices, DataSet dsParameters, string strCCMessage, string strPPMessage)
            : base(dsInvoices, dsParameters, strCCMessage, strPPMessage)
        {
        }

        public void DoExport(string fileName, Report_PrintInvoicesW.SortBy sortBy, int iSortOrder)
        {
            // WriteAllText replaces any file already at that path, and Encoding.UTF8 writes a
            // byte-order mark first.
            File.WriteAllText(fileName, BuildText(), Encoding.UTF8);
        }
    }

    public class ExportInvoicesW_717 : ExportInvoicesW
    {
        /// <summary>
        /// Set by the constructor and reachable only from this class and classes derived from it.
        /// </summary>
        protected Database _dbData;

        public ExportInvoicesW_717(Database dbData, DataSet dsInvoices, DataSet dsParameters, string strCCMessage, string strPPMessage)
            : base(dsInvoices, dsParameters, strCCMessage, strPPMessage)
        {
            _dbData = dbData;
        }
    }
}
