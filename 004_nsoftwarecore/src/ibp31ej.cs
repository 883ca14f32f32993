/*
 * Configures ibp31ev with a set to 17 and its own endpoint in b. Every array matches ibp31d9 entry
 * for entry, so the two classes differ only in a and b. c maps the 29 shared slots to x_ prefixed
 * parameter names, e lists fixed name/value pairs, and g and h list transaction and account type
 * words.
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
	internal class ibp31ej : ibp31ev
	{
		public ibp31ej()
		{
			a = 17;
			b = ibp31d.a("https://secure.rtware.net/gateway/transact.dll");
			c = new ibp31d[29] {
				ibp31d.a("x_Bank_ABA_Code"), ibp31d.a("x_Bank_Acct_Num"), ibp31d.a("x_Bank_Acct_Type"), ibp31d.a("x_Bank_Name"), 
				ibp31d.a("x_Bank_Acct_Name"), ibp31d.a("NULL"), ibp31d.a("x_Drivers_License_Num"), ibp31d.a("x_Drivers_License_State"), ibp31d.a("x_Drivers_License_DOB"), ibp31d.a("x_Customer_Tax_ID"), 
				ibp31d.a("x_Customer_Tax_ID"), ibp31d.a("x_Address"), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), 
				ibp31d.a("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"), ibp31d.a("x_Phone"), 
				ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), 
				ibp31d.a("x_Amount"), ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("x_Trans_ID")
			};
			d = new ibp31d[7] {
				ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("-1"), 
				ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("-1")
			};
			// Entries alternate between name and value, so index 2k holds a parameter name and
			// 2k+1 holds its value. For example, x_ADC_Delim_Character is at 4 and "," is at 5.
			e = new ibp31d[18] {
				ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a("x_ADC_Delim_Data"), ibp31d.a("TRUE"), ibp31d.a("x_ADC_Delim_Character"), ibp31d.a(","), 
				ibp31d.a("x_ADC_Relay_Response"), ibp31d.a("FALSE"), ibp31d.a("x_ADC_URL"), ibp31d.a("FALSE"), ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), 
				ibp31d.a("x_Method"), ibp31d.a("ECHECK"), ibp31d.a("x_Encap_Char"), ibp31d.a("\""), ibp31d.a("x_Echeck_Type"), ibp31d.a("Web")
			};
			f = 9;
			g = new ibp31d[2] { ibp31d.a("AUTH_CAPTURE"), ibp31d.a("CREDIT") };
			h = new ibp31d[2] { ibp31d.a("CHECKING"), ibp31d.a("SAVINGS") };
			// Only the first of i's three slots is set and the other two stay null, as in every
			// configured variant.
			i = new ibp31d[3] { ibp31d.a("1"), null, null };
		}
	}
}
