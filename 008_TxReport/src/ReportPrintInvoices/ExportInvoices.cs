using System;
using System.Data;
using System.IO;
using System.Text;
using MelveZo;

namespace TxReport.ReportPrintInvoices
{
    /// <summary>
    /// Writes the invoices that Report_PrintInvoices built to a tab-delimited file: the invoice
    /// type's messages first, then each result table with a header line and one line per row.
    /// </summary>
    public class ExportInvoices
    {
        protected DataSet _dsInvoices;
        protected DataSet _dsParameters;
        protected string _strCCMessage;
        protected string _strPPMessage;

        public ExportInvoices(DataSet dsInvoices, DataSet dsParameters, string strCCMessage, string strPPMessage)
        {
            _dsInvoices = dsInvoices;
            _dsParameters = dsParameters;
            _strCCMessage = strCCMessage;
            _strPPMessage = strPPMessage;
        }

        public void DoExport(string fileName, Report_PrintInvoices.SortBy sortBy)
        {
            File.WriteAllText(fileName, BuildText(), Encoding.UTF8);
        }

        /// <summary>
        /// Exports into the temp folder under the MOB id and returns the file's path.
        /// </summary>
        public string DoMOBExport(string MOBid)
        {
            string fileName = Path.Combine(User.strTempFolder, "MOB" + MOBid + ".txt");
            File.WriteAllText(fileName, BuildText(), Encoding.UTF8);
            return fileName;
        }

        protected string BuildText()
        {
            StringBuilder sb = new StringBuilder();
            if (_dsParameters.Tables.Contains("SY05") && _dsParameters.Tables["SY05"].Rows.Count > 0)
            {
                DataRow drType = _dsParameters.Tables["SY05"].Rows[0];
                sb.AppendLine("MESSAGE\t" + drType["SY05_MSG1"] + "\t" + drType["SY05_MSG2"]);
            }
            sb.AppendLine("CCMESSAGE\t" + _strCCMessage);
            sb.AppendLine("PPMESSAGE\t" + _strPPMessage);
            foreach (DataTable dt in _dsInvoices.Tables)
            {
                sb.Append(dt.TableName);
                foreach (DataColumn dc in dt.Columns)
                    sb.Append("\t" + dc.ColumnName);
                sb.AppendLine();
                foreach (DataRow dr in dt.Rows)
                {
                    sb.Append(dt.TableName);
                    foreach (DataColumn dc in dt.Columns)
                        sb.Append("\t" + Convert.ToString(dr[dc]).Replace("\t", " ").Replace("\r", " ").Replace("\n", " "));
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// The export for the new invoice layout (User.InvoiceExportNewLayout); it writes the same
    /// lines as ExportInvoices.
    /// </summary>
    public class ExportInvoices_717 : ExportInvoices
    {
        protected Database _dbData;

        public ExportInvoices_717(Database dbData, DataSet dsInvoices, DataSet dsParameters, string strCCMessage, string strPPMessage)
            : base(dsInvoices, dsParameters, strCCMessage, strPPMessage)
        {
            _dbData = dbData;
        }
    }
}
