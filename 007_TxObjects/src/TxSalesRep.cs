/*
 * Sales rep code: passes table CD07 and the number to TxCode.
 */
using MelveZo;

namespace TxObjects
{
    public class TxSalesRep : TxCode
    {
        public TxSalesRep() { }
        public TxSalesRep(int nCode) : base("CD07", nCode) { }
    }
}
