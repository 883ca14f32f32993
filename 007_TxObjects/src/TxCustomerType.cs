/*
 * Customer type code; the string constructor passes "CD11" with the code to TxCode.
 */
namespace TxObjects
{
    public class TxCustomerType : TxCode
    {
        public TxCustomerType()
        {
        }

        public TxCustomerType(string strCode) : base("CD11", strCode)
        {
        }
    }
}
