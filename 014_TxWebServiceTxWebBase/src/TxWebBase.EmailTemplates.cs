/*
 * Builds the HTML bodies of the online account e-mails. Each protected template hands an English
 * and a French text to EmailTemplate, which picks one or both by the EmailLanguage setting and
 * wraps the result with the caller's header and footer in an html and body element. The returned
 * text still holds the upper-case place holders, so callers must replace them before sending. The
 * two receipt templates start from the shared, still open ReceiptTable and add their own rows and
 * closing tag.
 */
namespace TxWebService.TxWebBase
{
	public partial class TxWebBase
	{
		#region E-mail templates
		// The bodies hold upper-case place holders that the callers replace (Dorvera = the account
		// e-mail address). The language follows the EmailLanguage setting (en, fr, enfr).

		private string EmailTemplate(string sHeader, string sFooter, string sEnglish, string sFrench)
		{
			// A null EmailLanguage counts as "en", and the value is lower-cased, so "FR" and "fr"
			// both give French.
			string sBody;
			// Any value other than fr or enfr, such as "de", falls to the default branch and gives
			// English.
			switch ((EmailLanguage ?? "en").ToLower())
			{
				case "fr":
					sBody = sFrench;
					break;
				case "enfr":
					// Bilingual mails show the English text first, then a horizontal rule, then
					// the French text.
					sBody = sEnglish + "<hr/>" + sFrench;
					break;
				default:
					sBody = sEnglish;
					break;
			}
			// A null header or footer is left out rather than failing, so the result is a complete
			// html document even without them.
			return "<html><body>" + (sHeader ?? "") + sBody + (sFooter ?? "") + "</body></html>";
		}

		/// <summary>
		/// Callers put the new password where NEWRESETPASSWORDHERE stands, and it appears in both
		/// language parts.
		/// </summary>
		protected string PasswordResetEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>The password of your online account Dorvera has been reset.</p><p>Your new password is: <b>NEWRESETPASSWORDHERE</b></p><p>Please change it after you log in.</p>",
				"<p>Le mot de passe de votre compte en ligne Dorvera a été réinitialisé.</p><p>Votre nouveau mot de passe est : <b>NEWRESETPASSWORDHERE</b></p><p>Veuillez le changer après votre connexion.</p>");
		}

		protected string NewRegistrationEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>Thank you for registering Dorvera with the online payment system.</p><p>Account: ACCOUNTNAMEACCOUNTNAME</p>",
				"<p>Merci d'avoir inscrit Dorvera au système de paiement en ligne.</p><p>Compte : ACCOUNTNAMEACCOUNTNAME</p>");
		}

		protected string ReminderChangedEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>The password reminder of your online account Dorvera has been changed.</p><p>Question: QUESTIONQUESTION</p><p>Answer: ANSWERANSWER</p>",
				"<p>Le rappel de mot de passe de votre compte en ligne Dorvera a été changé.</p><p>Question : QUESTIONQUESTION</p><p>Réponse : ANSWERANSWER</p>");
		}

		protected string PasswordChangedEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>The password of your online account Dorvera has been changed.</p>",
				"<p>Le mot de passe de votre compte en ligne Dorvera a été changé.</p>");
		}

		protected string EmailChangedEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>The e-mail address of your online account has been changed from OLDEMAILADDRESS to NEWEMAILADDRESS.</p>",
				"<p>L'adresse courriel de votre compte en ligne a été changée de OLDEMAILADDRESS à NEWEMAILADDRESS.</p>");
		}

		protected string NewAccountAddedEmailTemplate(string sHeader, string sFooter)
		{
			return EmailTemplate(sHeader, sFooter,
				"<p>A new account has been added to your online account Dorvera. Your accounts:</p><table>ACCOUNTLISTACCOUNTLIST</table>",
				"<p>Un nouveau compte a été ajouté à votre compte en ligne Dorvera. Vos comptes :</p><table>ACCOUNTLISTACCOUNTLIST</table>");
		}

		/// <summary>
		/// Holds only the shared opening rows and leaves the table without a closing tag; each
		/// receipt template appends its remaining rows and closes it.
		/// </summary>
		private const string ReceiptTable = @"<table>
<tr><td>Payment Date / Date</td><td>PAYMENTDATEPAYMENTDATE</td></tr>
<tr><td>Account</td><td>ACCOUNTNUMBERNAMEACCOUNTNUMBERNAME</td></tr>
<tr><td>Phone</td><td>PHONEPHONE</td></tr>
<tr><td>Payment Method</td><td>PAYMENTMETHODPAYMENTMETHOD</td></tr>
<tr><td>Authorization Code</td><td>AUTHENTICATIONCODEAUTHENTICATIONCODE</td></tr>
";

		protected string PaymentReceiptEmailTemplate(string sHeader, string sFooter, bool bApplyCCProcFee)
		{
			// Row order is the shared rows, Fax, the processing fee row only when bApplyCCProcFee
			// is true, then Total. A second table follows, whose header row is followed by the
			// caller's invoice lines at DETAILLINEDETAILLINE.
			string sTable = ReceiptTable + "<tr><td>Fax</td><td>FAXFAX</td></tr>\r\n"
				+ (bApplyCCProcFee ? "<tr><td>CCPROCFEELABELCCPROCFEELABEL</td><td>CCPROCFEECCPROCFEE</td></tr>\r\n" : "")
				+ "<tr><td>Total</td><td>TOTALAMOUNTTOTALAMOUNT</td></tr>\r\n</table>\r\n"
				+ "<table><tr><th>Invoice</th><th>Date</th><th>Amount</th><th>Paid</th></tr>DETAILLINEDETAILLINE</table>";
			// Both language parts get the same table, so an enfr mail shows the receipt table
			// twice.
			return EmailTemplate(sHeader, sFooter,
				"<p>Thank you for your payment.</p>" + sTable,
				"<p>Merci pour votre paiement.</p>" + sTable);
		}

		protected string OnlineBinReceiptEmailTemplate(string sHeader, string sFooter)
		{
			// Bin orders have no fax or fee rows, and their detail table has no header row.
			string sTable = ReceiptTable + "<tr><td>Total</td><td>TOTALAMOUNTTOTALAMOUNT</td></tr>\r\n</table>\r\n<table>DETAILLINEDETAILLINE</table>";
			return EmailTemplate(sHeader, sFooter,
				"<p>Thank you for your order.</p>" + sTable,
				"<p>Merci pour votre commande.</p>" + sTable);
		}
		#endregion
	}
}
