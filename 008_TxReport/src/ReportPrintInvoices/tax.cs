/*
 * Plain record of code, description, decimal amount and qty; unset decimals default to zero.
 */
namespace TxReport.ReportPrintInvoices
{
    public class tax
    {
        public string code;
        public decimal amount;
        public string description;
        public decimal qty;
    }
}
