/*
 * Sets up another gateway profile through the same inherited fields, here with full request and
 * response name tables, one extra name/value pair, and transaction and card type codes.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31ba : ibp31dk
	{
		public ibp31ba()
		{
			a = 45;
			b = ibp31d.a("https://www.paymentsgateway.net/cgi-bin/postauth.pl");
			// The meaning of each of the 23 request names is fixed by its index across profiles:
			// for example, index 2 is the card number and index 18 the amount in every profile
			// that names them, and slots 8 and 19 hold the text NULL.
			c = new ibp31d[23]{ ibp31d.a("ecom_payment_card_expdate_month"), ibp31d.a("ecom_payment_card_expdate_year"), ibp31d.a("ecom_payment_card_number"), ibp31d.a("ecom_payment_card_verification"), ibp31d.a("ecom_billto_postal_street_line1"), ibp31d.a("ecom_billto_postal_city"), ibp31d.a("ecom_billto_postal_countrycode"), ibp31d.a("ecom_billto_online_email"), ibp31d.a("NULL"), ibp31d.a("ecom_billto_postal_name_first"), ibp31d.a("pg_consumer_id"), ibp31d.a("ecom_billto_postal_name_last"), ibp31d.a("ecom_billto_telecom_phone_number"), ibp31d.a("ecom_billto_postal_stateprov"), ibp31d.a("ecom_billto_postal_postalcode"), ibp31d.a("ecom_consumerorderid"), ibp31d.a("pg_merchant_id"), ibp31d.a("pg_password"), ibp31d.a("pg_total_amount"), ibp31d.a("NULL"), ibp31d.a("pg_transaction_type"), ibp31d.a("ecom_payment_card_type"), ibp31d.a("pg_original_trace_number") };
			d = new ibp31d[7]{ ibp31d.a("pg_response_type"), ibp31d.a("pg_response_description"), ibp31d.a("pg_authorization_code"), ibp31d.a("pg_avs_result"), ibp31d.a("pg_trace_number"), ibp31d.a("ecom_consumerorderid"), ibp31d.a("NULL") };
			// e stores name/value pairs flattened in order, and f is the pair count, so two
			// entries give f = 1, matching every shown profile.
			e = new ibp31d[2]{ ibp31d.a("pg_avs_method"), ibp31d.a("111110") };
			f = 1;
			g = new ibp31d[7]{ ibp31d.a("10"), ibp31d.a("11"), ibp31d.a("12"), ibp31d.a("13"), ibp31d.a("14"), ibp31d.a("15"), ibp31d.a("NULL") };
			// h has eight slots, with *USR* in slot 0 and the text NULL in slot 7.
			h = new ibp31d[8]{ ibp31d.a("*USR*"), ibp31d.a("VISA"), ibp31d.a("MAST"), ibp31d.a("AMER"), ibp31d.a("DISC"), ibp31d.a("DINE"), ibp31d.a("JCB"), ibp31d.a("NULL") };
			// i keeps up to three alternative values, and its unused trailing slots are null
			// references.
			i = new ibp31d[3]{ ibp31d.a("A"), null, null };
		}
	}

}
