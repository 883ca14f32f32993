/*
 * Plain record holding key, code, uom, desc, decimal amount and qty, with no checks or behavior.
 */
namespace TxReport.ReportPrintInvoices
{
    public class material
    {
        public string key;
        public string code;
        public string uom;
        public string desc;
        public decimal amount;
        public decimal qty;
    }
}
