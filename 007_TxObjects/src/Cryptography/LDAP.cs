/*
 * Authenticates against an LDAP directory. LDAP binds at construction with a service account's
 * credentials and domain. validateUserByBind then checks a user's password by opening a second,
 * short-lived connection to the same host and trying a bind as that user. LUser holds a directory
 * entry's DN, uid, OU and password.
 */
using System.DirectoryServices.Protocols;
using System.Net;
using System;

namespace TxObjects.Cryptography
{
    /// <summary>
    /// The values are set once in the constructor and exposed through getters only, so an instance
    /// cannot change afterwards.
    /// </summary>
    public class LUser
    {
        private string dn;
        private string uid;
        private string ou;
        private string userPassword;

        public LUser(string dn, string uid, string ou, string userPassword)
        {
            this.dn = dn;
            this.uid = uid;
            this.ou = ou;
            this.userPassword = userPassword;
        }

        public string DN
        {
            get
            {
                return dn;
            }
        }
        public string UID
        {
            get
            {
                return uid;
            }
        }
        public string OU
        {
            get
            {
                return ou;
            }
        }
        public string UserPassword
        {
            get
            {
                return userPassword;
            }
        }
    }

    public class LDAP
    {
        /// <summary>
        /// validateUserByBind reads SessionOptions.HostName from this connection to find the host
        /// for its check connection.
        /// </summary>
        public LdapConnection connection;

        public LDAP(string username, string domain, string password, string url)
        {
            NetworkCredential networkCredential = new NetworkCredential(username, password, domain);
            LdapDirectoryIdentifier identifier = new LdapDirectoryIdentifier(url);
            connection = new LdapConnection(identifier, networkCredential);
            // Bind throws when it fails, so bad service credentials make the constructor throw
            // rather than return an unbound object.
            connection.Bind();
        }

        public bool validateUserByBind(string username, string password)
        {
            bool blnValid = true;

            // Null or empty input is refused without any network call.
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                return false;
            }

            NetworkCredential networkCredential = new NetworkCredential(username, password);
            LdapDirectoryIdentifier identifier = new LdapDirectoryIdentifier(connection.SessionOptions.HostName);
            LdapConnection connectionCheck = new LdapConnection(identifier, networkCredential);
            
            try
            {
                // Any exception counts as a failed check, whether from wrong credentials or an
                // unreachable host. The catch also makes sure Dispose below still runs.
                connectionCheck.Bind();
            }
            catch (Exception)
            {
                blnValid = false;
            }

            connectionCheck.Dispose();

            return blnValid;
        }
    }
}
