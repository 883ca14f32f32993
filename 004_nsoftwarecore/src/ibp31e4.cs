/*
 * Configures ibp31ev for a check-processing endpoint with a set to 21. It uses plain parameter
 * names instead of the x_ prefixed names in ibp31d9. Only twelve of the 29 request slots carry
 * names and the rest hold "NULL". It has no fixed name/value pairs, so e is empty and f is 0.
 */
using nsoftware.core.j2cs;
using System.Windows.Forms;

using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Cryptography;
using System.Security.Authentication;

namespace nsoftware.core
{
	internal class ibp31e4 : ibp31ev
	{
		public ibp31e4()
		{
			a = 21;
			b = ibp31d.a("https://webservices.primerchants.com/billing/TransactionCentral/processcheckonline.asp?");
			c = new ibp31d[29] {
				ibp31d.a("TransRoute"), ibp31d.a("AccountNo"), ibp31d.a("TransType"), ibp31d.a("NULL"), 
				ibp31d.a("NameonAccount"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), 
				ibp31d.a("NULL"), ibp31d.a("AVSADDR"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), 
				ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), 
				ibp31d.a("NULL"), ibp31d.a("AVSZIP"), ibp31d.a("REFID"), ibp31d.a("MerchantID"), ibp31d.a("Password"), 
				ibp31d.a("Amount"), ibp31d.a("Description"), ibp31d.a("NULL"), ibp31d.a("TransID")
			};
			d = new ibp31d[7] {
				ibp31d.a("NULL"), ibp31d.a("Notes"), ibp31d.a("Auth"), ibp31d.a("NULL"), 
				ibp31d.a("TransID"), ibp31d.a("REFNO"), ibp31d.a("NULL")
			};
			e = new ibp31d[0];
			f = 0;
			// In this variant g holds two more endpoint URLs, not transaction type words as in
			// ibp31d9 and ibp31f2.
			g = new ibp31d[2] {
				ibp31d.a("https://www.oc2net.net/billing/TransactionCentral/ProcessCheck.asp"), ibp31d.a("https://www.oc2net.net/billing/TransactionCentral/addckcreditupdtonline.asp")
			};
			// h uses CK then SA, which keeps the same position for each of the two account types
			// as CHECKING and SAVINGS in ibp31d9.
			h = new ibp31d[2] { ibp31d.a("CK"), ibp31d.a("SA") };
			i = new ibp31d[3] { ibp31d.a("0"), null, null };
		}
	}
}
