/*
 * Configures ibp31ev with a set to 23 and an endpoint in b, building each array through the reused
 * local fields. Every assignment to fields creates a new array before it is stored. As a result,
 * c, d, e, g, h and i each end up with a separate array.
 */
using nsoftware.core.j2cs;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Cryptography;
using System.Security.Authentication;

namespace nsoftware.core
{
	internal class ibp31f2 : ibp31ev
	{
		public ibp31f2()
		{
			this.a = 23;
			this.b = ibp31d.a("https://wwws.echo-inc.com/scripts/INR200.EXE");

			// Slot order follows ibp31d9: routing code at 0, account at 1 and amount at 25. "NULL"
			// marks the slots this variant has no parameter for, which are 4, 8, 9, 10 and 17.
			ibp31d[] fields = new ibp31d[] { 
				ibp31d.a("ec_rt"), 
				ibp31d.a("ec_account"), 
				ibp31d.a("ec_account_type"), 
				ibp31d.a("ec_bank_name"), 
				ibp31d.a("NULL"), 
				ibp31d.a("ec_serial_number"), 
				ibp31d.a("ec_id_number"), 
				ibp31d.a("ec_id_state"), 
				ibp31d.a("NULL"), 
				ibp31d.a("NULL"), 
				ibp31d.a("NULL"), 
				ibp31d.a("ec_address1"), 
				ibp31d.a("ec_city"), 
				ibp31d.a("ec_id_country"), 
				ibp31d.a("ec_email"), 
				ibp31d.a("billing_fax"), 
				ibp31d.a("ec_first_name"), 
				ibp31d.a("NULL"), 
				ibp31d.a("ec_last_name"), 
				ibp31d.a("billing_phone"), 
				ibp31d.a("ec_state"), 
				ibp31d.a("ec_zip"), 
				ibp31d.a("merchant_trace_nbr"), 
				ibp31d.a("merchant_echo_id"), 
				ibp31d.a("merchant_pin"), 
				ibp31d.a("grand_total"), 
				ibp31d.a("product_description"), 
				ibp31d.a("transaction_type"), 
				ibp31d.a("order_number")
				};
			this.c = fields;

			// d names seven response fields. Slot 1 is "NULL" here, while ibp31e4 puts Notes in
			// that slot.
			fields = new ibp31d[] { 
				ibp31d.a("status"), 
				ibp31d.a("NULL"), 
				ibp31d.a("auth_code"), 
				ibp31d.a("avs_result"), 
				ibp31d.a("order_number"), 
				ibp31d.a("merchant_trace_nbr"), 
				ibp31d.a("security_result")
				};
			this.d = fields;

			fields = new ibp31d[] {
				ibp31d.a("order_type"), 
				ibp31d.a("S"), 
				ibp31d.a("counter"), 
				ibp31d.a("1")
				};
			this.e = fields;

			// 2 equals the number of name/value pairs in e, which are order_type=S and counter=1.
			this.f = 2;

			fields = new ibp31d[] { 
				ibp31d.a("DD"), 
				ibp31d.a("DC")
				};
			this.g = fields;

			fields = new ibp31d[] { 
				ibp31d.a("PC"), 
				ibp31d.a("PS")
				};
			this.h = fields;

			fields = new ibp31d[] { 
				ibp31d.a("G"), 
				null, 
				null
				};
			this.i = fields;

		}
	}
}
