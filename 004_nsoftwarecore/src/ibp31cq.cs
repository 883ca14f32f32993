/*
 * Sets up a profile whose response table d holds slash-separated paths, and which carries four
 * extra name/value pairs.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31cq : ibp31dk
	{
		public ibp31cq()
		{
			a = 49;
			b = ibp31d.a("https://secure.logiccommerce.com/services/webservice/1_1/payment.asmx/Process");
			c = new ibp31d[23]{ ibp31d.a("ExpiryMM"), ibp31d.a("ExpiryYY"), ibp31d.a("CardNumber"), ibp31d.a("CVV"), ibp31d.a("Address"), ibp31d.a("City"), ibp31d.a("Country"), ibp31d.a("Email"), ibp31d.a("NULL"), ibp31d.a("Firstname"), ibp31d.a("CustomerNumber"), ibp31d.a("Surname"), ibp31d.a("Phone"), ibp31d.a("State"), ibp31d.a("Zip"), ibp31d.a("InvoiceNumber"), ibp31d.a("MerchantId"), ibp31d.a("NULL"), ibp31d.a("Amount"), ibp31d.a("NULL"), ibp31d.a("TransactionType"), ibp31d.a("NULL"), ibp31d.a("EterminalID") };
			// Each d entry is a path under TransactionDetails, in the same seven-slot order as the
			// other profiles' response names.
			d = new ibp31d[7]{ ibp31d.a("/TransactionDetails/Status"), ibp31d.a("/TransactionDetails/Response"), ibp31d.a("/TransactionDetails/AuthCode"), ibp31d.a("/TransactionDetails/AVSDATA"), ibp31d.a("/TransactionDetails/EterminalID"), ibp31d.a("/TransactionDetails/InvoiceNumber"), ibp31d.a("NULL") };
			// These eight entries form four name/value pairs read in order, which is why f is set
			// to 4.
			e = new ibp31d[8]{ ibp31d.a("CurrencyType"), ibp31d.a("USD"), ibp31d.a("AVSON"), ibp31d.a("True"), ibp31d.a("Address2"), ibp31d.a(""), ibp31d.a("cardname"), ibp31d.a("") };
			f = 4;
			g = new ibp31d[7]{ ibp31d.a("C"), ibp31d.a("A"), ibp31d.a("S"), ibp31d.a("R"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			// h is a one-element array holding null, so this profile gives no card type codes.
			h = new ibp31d[1]{ null };
			i = new ibp31d[3]{ ibp31d.a("APPROVED"), null, null };
		}
	}

}
