/*
 * Fills the inherited fields for a profile whose request table c is entirely the text NULL, while
 * its response, transaction and card tables are populated.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31bf : ibp31dk
	{
		public ibp31bf()
		{
			a = 48;
			b = ibp31d.a("https://secure.goemerchant.com/secure/gateway/xmlgateway.aspx");
			c = new ibp31d[23]{ ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			// All seven response slots are named here, including slot 6, which ibp31b0 and ibp31ba
			// leave as the text NULL.
			d = new ibp31d[7]{ ibp31d.a("status"), ibp31d.a("auth_response"), ibp31d.a("auth_code"), ibp31d.a("avs_code"), ibp31d.a("reference_number"), ibp31d.a("order_id"), ibp31d.a("cvv2_code") };
			e = new ibp31d[0]{  };
			f = 0;
			// Slots 5 and 6 of g hold the text NULL, so only the first five transaction names are
			// given.
			g = new ibp31d[7]{ ibp31d.a("sale"), ibp31d.a("auth"), ibp31d.a("settle"), ibp31d.a("credit"), ibp31d.a("void"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			h = new ibp31d[8]{ ibp31d.a("NULL"), ibp31d.a("Visa"), ibp31d.a("MasterCard"), ibp31d.a("Amex"), ibp31d.a("Discover"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			i = new ibp31d[3]{ ibp31d.a("1"), null, null };
		}
	}

}
