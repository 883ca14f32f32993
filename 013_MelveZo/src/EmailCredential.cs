/*
 * Holds mail login details; the constructor takes a password that may carry the username in its
 * first 50 characters, splits that prefix off and records whether it matched.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Data.SqlClient;
using System.Management;
using System.Net.Mail;
using System.Xml.Serialization;

namespace MelveZo
{
    public class EmailCredential
    {
        private readonly string _password;
        private readonly string _username;
        private readonly MailAddress _fromAddress;
        private readonly bool _isValid;

        public EmailCredential(string username, string password, MailAddress fromAddress)
        {
            _username = username;
            // Example: "bob" padded with spaces to 50 characters, then "secret", gives Password
            // "secret" and IsValid true. A null or blank password stays as given and is valid; any
            // other password of 50 characters or fewer is invalid and replaced by an empty string.
            if (password != null && password.Length > 50)
            {
                _password = password.Substring(50);
                _isValid = password.Substring(0, 50).Trim().Equals(username);
            }
            else if (String.IsNullOrWhiteSpace(password))
            {
                _isValid = true;
                _password = password;
            }
            else
            {
                _isValid = false;
                _password = String.Empty;
            }
            _fromAddress = fromAddress;
        }

        public string Username { get { return _username; } }
        public string Password { get { return _password; } }
        public MailAddress FromAddress { get { return _fromAddress; } }
        public bool IsValid { get { return _isValid; } }
    }
}
