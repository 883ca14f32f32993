/*
 * A code object for the CD35 table, looked up by its string code.
 */
namespace TxObjects
{
    public class TxInvoiceAction : TxCode
    {
        public TxInvoiceAction()
        {
        }

        public TxInvoiceAction(string strCode)
            : base("CD35", strCode)
        {
        }
    }
} // namespace TxObjects
