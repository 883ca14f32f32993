/*
 * Configures an ibp31ev subclass for a single payment provider. It sets type code 33 and stores an
 * HTTPS endpoint address in ProviderName rather than a display name. It maps request and response
 * slots, which are matched by index, to that provider's parameter names. Slots the provider has no
 * parameter for hold the literal text NULL, which keeps every later name at its fixed index. The
 * pay type and encoding arrays supply the short codes this provider uses, where the placeholder
 * classes leave nulls.
 */
namespace nsoftware.core {

internal class ibp31w : ibp31ev {
	public ibp31w() {
		ProviderType = 33;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("https://secure.fasttransact.com:1402/gw/sas/direct3.0");
		// Positions carry meaning across the 29 entries: for example amount is at index 25,
		// tran_type at 27 and orig_id at 28. Inserting or removing one entry would shift every
		// later slot.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("account_number"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("bill_photo_id_no"), nsoftware.core.j2cs.ibp31d.a("bill_photo_id_state"), nsoftware.core.j2cs.ibp31d.a("bill_birth_date"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("bill_tax_id_no"), nsoftware.core.j2cs.ibp31d.a("bill_street"), nsoftware.core.j2cs.ibp31d.a("bill_city"), nsoftware.core.j2cs.ibp31d.a("bill_country"), nsoftware.core.j2cs.ibp31d.a("cust_email"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("bill_name1"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("bill_name2"), nsoftware.core.j2cs.ibp31d.a("cust_phone"), nsoftware.core.j2cs.ibp31d.a("bill_state"), nsoftware.core.j2cs.ibp31d.a("bill_zip"), nsoftware.core.j2cs.ibp31d.a("purch_order"), nsoftware.core.j2cs.ibp31d.a("account_id"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("amount"), nsoftware.core.j2cs.ibp31d.a("description"), nsoftware.core.j2cs.ibp31d.a("tran_type"), nsoftware.core.j2cs.ibp31d.a("orig_id")};
		// Of the seven response slots, indexes 0, 1, 2 and 4 are named. Indexes 3, 5 and 6 hold
		// the NULL placeholder.
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("status_code"), nsoftware.core.j2cs.ibp31d.a("auth_msg"), nsoftware.core.j2cs.ibp31d.a("auth_code"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("trans_id"), nsoftware.core.j2cs.ibp31d.a("NULL"), nsoftware.core.j2cs.ibp31d.a("NULL")};
		// Two entries: the parameter name pay_type followed by the value K.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("pay_type"), nsoftware.core.j2cs.ibp31d.a("K")};
		RequestFieldDefault = 1;
		// Two method codes, S and R, where the placeholder classes leave a single null element.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("S"), nsoftware.core.j2cs.ibp31d.a("R")};
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		// The third element is a real null reference. That differs from the literal text NULL used
		// in the field lists.
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("1"), nsoftware.core.j2cs.ibp31d.a("I"), null};
	}
}
}
