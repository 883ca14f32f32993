/*
 * Configures a profile whose b is a bare host name rather than a URL, with request and response
 * tables, a single extra name/value pair (f = 1) and code tables.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31c8 : ibp31dk
	{
		public ibp31c8()
		{
			a = 46;
			b = ibp31d.a("setup.ic3.com");
			c = new ibp31d[23]{ ibp31d.a("customer_cc_expmo"), ibp31d.a("customer_cc_expyr"), ibp31d.a("customer_cc_number"), ibp31d.a("customer_cc_cv_number"), ibp31d.a("bill_address1"), ibp31d.a("bill_city"), ibp31d.a("bill_country"), ibp31d.a("customer_email"), ibp31d.a("NULL"), ibp31d.a("customer_firstname"), ibp31d.a("NULL"), ibp31d.a("customer_lastname"), ibp31d.a("customer_phone"), ibp31d.a("bill_state"), ibp31d.a("bill_zip"), ibp31d.a("merchant_ref_number"), ibp31d.a("merchant_id"), ibp31d.a("NULL"), ibp31d.a("grand_total_amount"), ibp31d.a("NULL"), ibp31d.a("ics_applications"), ibp31d.a("card_type"), ibp31d.a("auth_request_id") };
			d = new ibp31d[7]{ ibp31d.a("ics_rcode"), ibp31d.a(""), ibp31d.a("auth_auth_code"), ibp31d.a("auth_auth_avs"), ibp31d.a("request_id"), ibp31d.a("NULL"), ibp31d.a("auth_cv_result") };
			e = new ibp31d[2]{ ibp31d.a("currency"), ibp31d.a("USD") };
			f = 1;
			// g slot 0 lists two names separated by a comma in one string, and slot 5 repeats the
			// value in slot 2.
			g = new ibp31d[7]{ ibp31d.a("ics_auth, ics_bill"), ibp31d.a("ics_auth"), ibp31d.a("ics_bill"), ibp31d.a("ics_credit"), ibp31d.a("NULL"), ibp31d.a("ics_bill"), ibp31d.a("NULL") };
			// h uses numeric codes in the same eight-slot layout, with *USR* in slot 0 and the
			// text NULL in slot 7.
			h = new ibp31d[8]{ ibp31d.a("*USR*"), ibp31d.a("001"), ibp31d.a("002"), ibp31d.a("003"), ibp31d.a("004"), ibp31d.a("005"), ibp31d.a("007"), ibp31d.a("NULL") };
			i = new ibp31d[3]{ ibp31d.a("1"), null, null };
		}
	}

}
