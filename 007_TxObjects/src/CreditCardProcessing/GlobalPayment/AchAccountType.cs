/*
 * Names ACH account kinds with fixed explicit values; Unassigned is zero, so a default-initialized
 * field reads as Unassigned.
 */
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Dispatcher;

namespace TxObjects.CreditCardProcessing.GlobalPayment
{
    public enum AchAccountType : int
    {
        Unassigned = 0,
        Personal = 80,
        Business = 66
    }
}
