/*
 * States for a transfer's merge result; Default is the zero value.
 */
namespace TxObjects.Scaling
{
    public enum TransferConfirmationState
    {
        Default,
        MergeFail,
        MergeSuccess
    }
}
