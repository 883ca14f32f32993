/*
 * Plain data record: code, start and end times, decimal amount and description, all unvalidated
 * public fields.
 */
using System;
namespace TxReport.ReportPrintInvoices
{
    public class activity
    {
        public string code;
        public DateTime start;
        public DateTime end;
        public decimal amount;
        public string desc;
    }
}
