/*
 * Exception that carries a list of user codes; each constructor stores the list, exposed through
 * UserCodeList and settable only inside the class, and passes any message and inner exception to
 * the base Exception.
 */
using System;
using System.Collections.Generic;

namespace MelveZo.UtilityException
{
    [Serializable]
    public class DuplicateDomainUserException : Exception
    {
        public DuplicateDomainUserException(List<string> users)
        {
            UserCodeList = users;
        }

        public DuplicateDomainUserException(List<string> users, string message) : base(message)
        {
            UserCodeList = users;
        }

        public DuplicateDomainUserException(List<string> users, string message, Exception inner) : base(message, inner)
        {
            UserCodeList = users;
        }

        public List<string> UserCodeList { get; private set; }
    }
}
