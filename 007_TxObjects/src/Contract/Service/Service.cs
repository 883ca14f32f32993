/*
 * Int-backed enums name the actions taken on a service's bins and the two contract rate kinds,
 * numbered from zero.
 */
using System.Data.SqlClient;

namespace TxObjects.Contract.Service
{
    public enum BinAction : int
    {
        NewRate,
        UpdateService,
        CloseService,
        Replacement,
        Add,
        SwapOutBin
    }

    public enum RateType : int
    {
        ContRate,
        ContRateAm
    }
}
