/*
 * Fills the fields inherited from ibp31ev with fixed tables for one HTTPS endpoint, passing every
 * string through ibp31d.a. The constructor only assigns values and has no branches. c holds
 * x_-prefixed field names, d holds seven numeric strings, e holds nine name/value pairs, and g, h
 * and i hold short value lists. PlanetPaymentECheckGateway matches it except for a and b.
 */
namespace nsoftware.core
{
	class MerchantCommerceECheckGateway : ibp31ev
	{
		public MerchantCommerceECheckGateway()
		{
			// The gateway classes here each use a different value for a (16, 15, 13), except the
			// three unsupported classes, which all use -1.
			a = 16;
			b = nsoftware.core.j2cs.ibp31d.a("https://secure.merchantcommerce.net/gateway/transact.dll");
			// Entry k lines up with entry k of every other c array here (index 0 is
			// x_Bank_ABA_Code here and UMrouting in UsaEpayECheckGateway), so the order must be
			// kept. Index 5 is the text NULL, and indices 9 and 10 repeat one name.
			c = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("x_Bank_ABA_Code"),
										nsoftware.core.j2cs.ibp31d.a("x_Bank_Acct_Num"),
										nsoftware.core.j2cs.ibp31d.a("x_Bank_Acct_Type"),
										nsoftware.core.j2cs.ibp31d.a("x_Bank_Name"),
										nsoftware.core.j2cs.ibp31d.a("x_Bank_Acct_Name"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("x_Drivers_License_Num"),
										nsoftware.core.j2cs.ibp31d.a("x_Drivers_License_State"),
										nsoftware.core.j2cs.ibp31d.a("x_Drivers_License_DOB"),
										nsoftware.core.j2cs.ibp31d.a("x_Customer_Tax_ID"),
										nsoftware.core.j2cs.ibp31d.a("x_Customer_Tax_ID"),
										nsoftware.core.j2cs.ibp31d.a("x_Address"),
										nsoftware.core.j2cs.ibp31d.a("x_City"),
										nsoftware.core.j2cs.ibp31d.a("x_Country"),
										nsoftware.core.j2cs.ibp31d.a("x_Email"),
										nsoftware.core.j2cs.ibp31d.a("x_Fax"),
										nsoftware.core.j2cs.ibp31d.a("x_First_Name"),
										nsoftware.core.j2cs.ibp31d.a("x_Cust_ID"),
										nsoftware.core.j2cs.ibp31d.a("x_Last_Name"),
										nsoftware.core.j2cs.ibp31d.a("x_Phone"),
										nsoftware.core.j2cs.ibp31d.a("x_State"),
										nsoftware.core.j2cs.ibp31d.a("x_Zip"),
										nsoftware.core.j2cs.ibp31d.a("x_Invoice_Num"),
										nsoftware.core.j2cs.ibp31d.a("x_Login"),
										nsoftware.core.j2cs.ibp31d.a("x_Password"),
										nsoftware.core.j2cs.ibp31d.a("x_Amount"),
										nsoftware.core.j2cs.ibp31d.a("x_Description"),
										nsoftware.core.j2cs.ibp31d.a("x_Type"),
										nsoftware.core.j2cs.ibp31d.a("x_Trans_ID")};
			// Seven slots, as in every d here; slots 3 and 6 hold -1, and UsaEpayECheckGateway's d
			// has NULL in those slots.
			d = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("0"),
										nsoftware.core.j2cs.ibp31d.a("3"),
										nsoftware.core.j2cs.ibp31d.a("4"),
										nsoftware.core.j2cs.ibp31d.a("-1"),
										nsoftware.core.j2cs.ibp31d.a("6"),
										nsoftware.core.j2cs.ibp31d.a("7"),
										nsoftware.core.j2cs.ibp31d.a("-1")};
			// Read as name then value, nine pairs, for example x_ADC_Delim_Character with a comma
			// and x_Encap_Char with a single double-quote character.
			e = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("x_Version"),
										nsoftware.core.j2cs.ibp31d.a("3.1"),
										nsoftware.core.j2cs.ibp31d.a("x_ADC_Delim_Data"),
										nsoftware.core.j2cs.ibp31d.a("TRUE"),
										nsoftware.core.j2cs.ibp31d.a("x_ADC_Delim_Character"),
										nsoftware.core.j2cs.ibp31d.a(","),
										nsoftware.core.j2cs.ibp31d.a("x_ADC_Relay_Response"),
										nsoftware.core.j2cs.ibp31d.a("FALSE"),
										nsoftware.core.j2cs.ibp31d.a("x_ADC_URL"),
										nsoftware.core.j2cs.ibp31d.a("FALSE"),
										nsoftware.core.j2cs.ibp31d.a("x_Email_Customer"),
										nsoftware.core.j2cs.ibp31d.a("FALSE"),
										nsoftware.core.j2cs.ibp31d.a("x_Method"),
										nsoftware.core.j2cs.ibp31d.a("ECHECK"),
										nsoftware.core.j2cs.ibp31d.a("x_Encap_Char"),
										nsoftware.core.j2cs.ibp31d.a("\""),
										nsoftware.core.j2cs.ibp31d.a("x_Echeck_Type"),
										nsoftware.core.j2cs.ibp31d.a("Web")};
			// Matches the nine pairs in e; each class here keeps f equal to e's pair count, with 0
			// where e is empty.
			f = 9;
			g = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("AUTH_CAPTURE"),
										nsoftware.core.j2cs.ibp31d.a("CREDIT")};
			h = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("CHECKING"),
										nsoftware.core.j2cs.ibp31d.a("SAVINGS")};
			// Only the first of three slots is set and the other two stay null, the same shape
			// UsaEpayECheckGateway uses with Approved.
			i = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("1"),
										null,
										null};
		}
	}
}
