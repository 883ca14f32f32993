/*
 * Configures a profile whose response table d holds numeric strings instead of names, with one
 * extra name/value pair and two values in i.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31ei : ibp31dk
	{
		public ibp31ei()
		{
			a = 50;
			b = ibp31d.a("https://epaysecure.transfirst.com/eLink/authpd.asp");
			// A single expiry field sits in slot 0 and a single name field in slot 9, so slots 1
			// and 11 hold the text NULL.
			c = new ibp31d[23]{ ibp31d.a("expirationDate"), ibp31d.a("NULL"), ibp31d.a("cardAccountNum"), ibp31d.a("CVV2"), ibp31d.a("cardHolderAddress"), ibp31d.a("cardHolderCity"), ibp31d.a("NULL"), ibp31d.a("cardHolderEmail"), ibp31d.a("NULL"), ibp31d.a("cardHolderName"), ibp31d.a("customerNum"), ibp31d.a("NULL"), ibp31d.a("cardHolderPhone"), ibp31d.a("cardHolderState"), ibp31d.a("cardHolderZip"), ibp31d.a("orderNum"), ibp31d.a("ePayAccountNum"), ibp31d.a("password"), ibp31d.a("transactionAmount"), ibp31d.a("Misc1"), ibp31d.a("transactionCode"), ibp31d.a("NULL"), ibp31d.a("referenceNum") };
			d = new ibp31d[7]{ ibp31d.a("10"), ibp31d.a("-1"), ibp31d.a("14"), ibp31d.a("21"), ibp31d.a("13"), ibp31d.a("12"), ibp31d.a("23") };
			e = new ibp31d[2]{ ibp31d.a("ECommerce"), ibp31d.a("Y") };
			f = 1;
			g = new ibp31d[7]{ ibp31d.a("32"), ibp31d.a("30"), ibp31d.a("40"), ibp31d.a("20"), ibp31d.a("61"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			h = new ibp31d[1]{ null };
			// i holds two values and leaves its third slot null.
			i = new ibp31d[3]{ ibp31d.a("00"), ibp31d.a("85"), null };
		}
	}

}
