/*
 * Exception type for a failed contract check, carrying an optional message.
 */
using System;

namespace TxObjects.Exceptions
{
    public class ContractValidationException : Exception
    {
        public ContractValidationException() {}

        public ContractValidationException(string message) : base(message) {}
    }
}
