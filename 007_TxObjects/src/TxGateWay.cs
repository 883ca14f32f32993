/*
 * Identifies a payment gateway; None is -1, so default(TxGateWay) is not None.
 */
namespace TxObjects
{
    public enum TxGateWay
    {
        None = -1,
        TorsaNor = 9997,
        AciWorldWide = 9998,
        GlobalPayment = 9999,
    }
}
