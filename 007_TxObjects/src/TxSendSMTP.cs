/*
 * Sends one email through System.Net.Mail and reports failure by returning false, filling the ref
 * text and, when asked, showing a dialog. Both shorter overloads funnel into the one that takes an
 * AlternateView. That method checks the recipient, may narrow recipients to two fixed domains,
 * picks a per-document credential, and builds the MailMessage. It then configures an SmtpClient
 * from the logged-in company's MailServer row, or from the user's fallback host, and sends. The
 * message and client are disposed at the end, and a configured throttle delay follows each
 * successful send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Net;

namespace TxObjects
{
    public class TxSendSMTP
    {
        /// <param name="documentType">The type of document being emailed.  The doucment type determine's which email credentials used to send the email</param>
        public static bool SendNetMessage(string to, string from, string cc, string subject, string body, List<string> attachmentNames, bool bShowException, ref string exception, EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None)
        {
            // The typed null selects the overload that has an HTML view parameter, and it means no
            // alternate view is added.
            return SendNetMessage(to, from, cc, subject, body, attachmentNames, bShowException, ref exception, (AlternateView)null, documentType);
        }

        public static bool SendNetMessage(string to, string from, string cc, string subject, string body,
            List<string> attachmentNames, bool bShowException, ref string exception, AlternateView htmlView,
            EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None)
        {
            // Only null is rejected here; an empty string goes on to the MailMessage constructor,
            // where any exception is caught below.
            if (to == null)
            {
                exception = "Email 'To' field is required.";
                if (bShowException)
                    TxMessageDialog.Show(exception, "Send Email");
                return false;
            }

            // The 'to' string passed to MailMessage is comma separated, so "a@x;b@y" becomes
            // "a@x,b@y"; cc is kept semicolon separated and split later.
            to = to.Replace(';', ',');
            // Recipient narrowing applies only when the Windows domain matches one of two names or
            // the user flag is set, and the user lacks the outside-email permission.
            if (System.Environment.UserDomainName == "EVRIRIO" || System.Environment.UserDomainName == "SYNOLIO" || User.bMelterenEmployee)
            {
                if (!User.AllowToSendOutsideEmailInTruxdomain)
                {
                    if (to.Contains("@"))
                    {
                        var listOfRecipientEmail = to.Split(',');
                        // An entry without '@' is dropped before Substring is applied, so only
                        // entries holding an address are kept.
                        to = string.Join(",", listOfRecipientEmail.Where(email => email.IndexOf('@') >= 0 && (email.Substring(email.IndexOf('@'), email.Length - email.IndexOf('@')).Equals("@melteren.com", StringComparison.OrdinalIgnoreCase) ||
                            email.Substring(email.IndexOf('@'), email.Length - email.IndexOf('@')).Equals("@amcsgroup.com", StringComparison.OrdinalIgnoreCase))).Select((email) =>
                        {
                            return email;
                        }).ToArray<string>());
                    }
                    // When every recipient was filtered out, the method returns false without
                    // setting the exception text or showing a dialog.
                    if (string.IsNullOrWhiteSpace(to))
                        return false;
                    // Cc entries get the same domain test but are split on ';'; if none survive,
                    // cc becomes an empty string, whose single blank entry is skipped when CC
                    // addresses are added.
                    if (cc != null && cc.Contains("@"))
                    {
                        var listOfCCRecipientEmail = cc.Split(';');
                        cc = string.Join(";", listOfCCRecipientEmail.Where(email => email.IndexOf('@') >= 0 && (email.Substring(email.IndexOf('@'), email.Length - email.IndexOf('@')).Equals("@melteren.com", StringComparison.OrdinalIgnoreCase) ||
                            email.Substring(email.IndexOf('@'), email.Length - email.IndexOf('@')).Equals("@amcsgroup.com", StringComparison.OrdinalIgnoreCase))).Select((email) =>
                        {
                            return email;
                        }).ToArray<string>());
                    }
                }
            }

            string[] ccRecipients = new string[] { };
            if (cc != null)
                ccRecipients = cc.Split(';');

            EmailCredential credentialOverride = null;
            // An override is looked up only for a real document type, keyed by its integer value;
            // an override that fails IsValid stops the send before any message is built.
            if (documentType != EmailNotification.DocumentType.None && User.DocumentTypeEmailCredentials.ContainsKey((int)documentType))
            {
                credentialOverride = User.DocumentTypeEmailCredentials[(int)documentType];
                if (!credentialOverride.IsValid)
                {
                    exception = "Invalid Email Credentials";
                    if (bShowException)
                    {
                        TxMessageDialog.Show(exception, "Send Email");
                    }

                    return false;
                }
            }

            var mMsg = default(MailMessage);
            try
            {
                // The From address comes from the override when it has one, otherwise from the
                // parameter; CR and LF in the subject become spaces so the subject stays on one
                // line. A null subject throws here and is caught by the general handler.
                mMsg = new MailMessage(credentialOverride != null && credentialOverride.FromAddress != null ? credentialOverride.FromAddress.Address : from, to, subject.Replace("\r", " ").Replace("\n", " "), body);

                foreach (string ccRecipient in ccRecipients.Where(ccRecipient => !string.IsNullOrEmpty(ccRecipient) && !string.IsNullOrEmpty(ccRecipient.Trim())))
                {
                    mMsg.CC.Add(new MailAddress(ccRecipient));
                }
                if (attachmentNames != null)
                {
                    foreach (string attachmentName in attachmentNames.Where(attachmentName => !string.IsNullOrEmpty(attachmentName)))
                    {
                        // The Attachment constructor opens the named file, so a missing or
                        // unreadable path throws and ends the send through the handlers below.
                        mMsg.Attachments.Add(new System.Net.Mail.Attachment(attachmentName));
                    }
                }
            }
            catch (System.ArgumentException ex)
            {
                // The 'From' case is recognised only by searching the framework's exception
                // message for that text.
                if (ex.Message.Contains("'from'"))
                {
                    exception = "Email 'From' field is required.";
                    if (bShowException)
                        TxMessageDialog.Show(exception, "Send Email");
                }
                else
                {
                    if (bShowException)
                        TxMessageDialog.Show(ex.ToString(), "Send Email");
                    exception = ex.ToString();
                }
                return false;
            }
            catch (Exception ex)
            {
                if (bShowException)
                    TxMessageDialog.Show(ex.ToString(), "Send Email");
                exception = ex.ToString();
                return false;
            }

            // The mail server settings come from the data database, filtered by the logged-in
            // company code with its quotes doubled.
            var appDB = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            var vMailserv = appDB.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "'", "MailServer");

            var mSmtp = new SmtpClient
            {
                DeliveryMethod = SmtpDeliveryMethod.Network
            };
            // This try has only a finally, so an exception thrown while configuring the client
            // propagates to the caller after the client is disposed.
            try
            {
                // SmtpClient.Timeout is in milliseconds, so 600000 allows ten minutes.
                mSmtp.Timeout = 600000;
                if (vMailserv.Count > 0)
                {
                    var rMailServer = vMailserv[0];
                    // With an override address, From is set again and the same address also
                    // becomes the Reply-To.
                    if (credentialOverride != null && credentialOverride.FromAddress != null)
                    {
                        mMsg.From = credentialOverride.FromAddress;
                        mMsg.ReplyToList.Add(credentialOverride.FromAddress);
                    }

                    // Authentication is configured when MAILSERVER_AUTH is above zero or the
                    // override carries a username; the column is unboxed as byte, so it must hold
                    // that type.
                    if ((byte) rMailServer["MAILSERVER_AUTH"] > 0 || credentialOverride != null && !string.IsNullOrWhiteSpace(credentialOverride.Username))
                    {
                        // The Windows login is asked for only when no explicit login follows
                        // (Mono's SmtpClient cannot take it even for a moment).
                        if (!((byte) rMailServer["MAILSERVER_AUTH"] == 1 || credentialOverride != null && !string.IsNullOrWhiteSpace(credentialOverride.Username)))
                            mSmtp.UseDefaultCredentials = true;
                        // An AUTH value of 1, or an override username, means explicit credentials;
                        // any other nonzero value without an override username leaves only the
                        // default credentials set above.
                        if ((byte) rMailServer["MAILSERVER_AUTH"] == 1 || credentialOverride != null && !string.IsNullOrWhiteSpace(credentialOverride.Username))
                        {
                            // The sender is chosen here only without an override address: with
                            // USERREPLY on, the user's own email if it has an '@', otherwise
                            // MAILSERVER_USER; with it off, MAILSERVER_USER if it has an '@',
                            // otherwise the user's email.
                            if (credentialOverride == null || credentialOverride.FromAddress == null)
                            {
                                if ((bool) rMailServer["MAILSERVER_USERREPLY"])
                                {
                                    string strEmail = new TxUser(User.strUserId).Email;
                                    if ((strEmail.Trim().Length > 0) && strEmail.Contains("@"))
                                    {
                                        mMsg.From = new MailAddress(strEmail);
                                        mMsg.ReplyToList.Add(new MailAddress(strEmail));
                                    }
                                    else
                                    {
                                        mMsg.From = new MailAddress(rMailServer["MAILSERVER_USER"].ToString());
                                        mMsg.ReplyToList.Add(new MailAddress(rMailServer["MAILSERVER_USER"].ToString()));
                                    }
                                }
                                else if (rMailServer["MAILSERVER_USER"].ToString().Contains("@"))
                                {
                                    mMsg.From = new MailAddress(rMailServer["MAILSERVER_USER"].ToString());
                                    mMsg.ReplyToList.Add(new MailAddress(rMailServer["MAILSERVER_USER"].ToString()));
                                }
                                else
                                {
                                    mMsg.From = new MailAddress(new TxUser(User.strUserId).Email);
                                    mMsg.ReplyToList.Add(new MailAddress(new TxUser(User.strUserId).Email));
                                }
                            }
                            mSmtp.UseDefaultCredentials = false;

                            var sMailPassword = rMailServer["MAILSERVER_PASS"].ToString();
                            // A stored value wrapped in three asterisks on each side has the
                            // wrapper removed before decoding, so "***X***" passes "X"; any other
                            // value is used unchanged.
                            if (Regex.IsMatch(sMailPassword, @"^\*\*\*.+\*\*\*$"))
                            {
                                sMailPassword = Cryptography.UserPassword.DecodeUserPassword(sMailPassword.Substring(3, sMailPassword.Length - 6));
                            }

                            var netCredential = default(NetworkCredential);
                            // An override username and password take precedence over the server
                            // row's user and password.
                            if (credentialOverride != null && !string.IsNullOrWhiteSpace(credentialOverride.Username))
                            {
                                netCredential = new NetworkCredential
                                {
                                    UserName = credentialOverride.Username,
                                    Password = credentialOverride.Password
                                };
                            }
                            else
                            {
                                netCredential = new NetworkCredential
                                {
                                    UserName = rMailServer["MAILSERVER_USER"].ToString(),
                                    Password = sMailPassword
                                };
                            }
                            mSmtp.Credentials = netCredential;
                        }
                    }
                    // The port always comes from the row; SSL is switched on when the flag is true
                    // and otherwise left at the client's default.
                    mSmtp.Port = Convert.ToInt32(rMailServer["MAILSERVER_PORT"]);
                    if ((bool)rMailServer["MAILSERVER_SSL"])
                    {
                        mSmtp.EnableSsl = true;
                    }
                    mSmtp.Host = rMailServer["MAILSERVER_ADDRESS"].ToString();
                }
                else
                {
                    mSmtp.Host = User.strSMTP.Trim();
                }
                // A blank host, whether from the row or from the user's fallback, ends the send
                // before any connection attempt.
                if (mSmtp.Host.Length == 0)
                {
                    exception = "No SMTP server is defined.  Cannot send message.";
                    if (bShowException)
                        TxMessageDialog.Show(exception, "PM Scheduling");
                       
                    return false;
                }

                // Set IsBodyHtml
                if (Regex.IsMatch(mMsg.Body, @"<html.*>.*<\/html>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    mMsg.IsBodyHtml = true;
                }

                if (htmlView != null)
                    mMsg.AlternateViews.Add(htmlView);

                try
                {
                    mSmtp.Send(mMsg);
                    // The throttle runs only after a successful send, spacing consecutive calls by
                    // that many milliseconds.
                    if (User.EmailThrottle > 0)
                        Thread.Sleep(User.EmailThrottle);
                }
                catch (Exception ex)
                {
                    // ToString includes inner exceptions, so the connection text is found even
                    // when it is wrapped.
                    if (ex.ToString().IndexOf("The transport failed to connect") >= 0)
                    {
                        exception = "Could not connect to server. Possible causes are: \n\n- Wrong mail server address in the company setting\n- Network/Internet connection is not working properly.\n- DNS server problems\n- Firewall is interfering\n- Mail server has problems or is not using port 25";
                        if (bShowException)
                            TxMessageDialog.Show(exception, "Message");
                    }
                    else
                    {
                        exception = ex.ToString();
                        if (bShowException)
                            TxMessageDialog.Show(ex.ToString());
                    }

                    return false;
                }
                finally
                {
                    // Disposing the message also disposes its attachments and alternate views, so
                    // the caller's htmlView cannot be reused after this call.
                    mMsg.Dispose();
                }
            }
            finally
            {
                if (mSmtp != null)
                {
                    ((IDisposable) mSmtp).Dispose();
                }
            }
            // True is reached only after Send returned without throwing.
            return true;
        }

        /// <summary>
        /// Convenience overload that always shows errors in dialogs and discards the error text.
        /// </summary>
        public static bool SendNetMessage(string to, string from, string cc, string subject, string body, List<string> attachmentNames, EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None)
        {
            string exception = "";
            return SendNetMessage(to, from, cc, subject, body, attachmentNames, true, ref exception, documentType);
        }
    }
}
