/*
 * Account and deposit type codes; both ACH enums name zero Unassigned, so their default values
 * read as Unassigned.
 */
namespace TxObjects.CreditCardProcessing.Common
{
    public enum TxAchAccountType
    {
        Unassigned = 0,
        Personal = 80,
        Business = 66,
    }
    public enum TxAchDepositType
    {
        Unassigned = 0,
        Checking = 48,
        Savings = 49,
    }
    /// <summary>
    /// No member has the value zero, so a default value matches no name.
    /// </summary>
    public enum TxAccountType
    {
        Chequing = 1,
        Savings = 2,
    }
}
