/*
 * Currency code entry, passing "CD08" and a code number to TxCode.
 */
using MelveZo;

namespace TxObjects
{
    public class TxCurrency : TxCode
    {
        #region Constructor
        public TxCurrency()
        { }
        public TxCurrency(int nCode)
            : base("CD08", nCode)
        { }
        #endregion
    }
}
