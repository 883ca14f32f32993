/*
 * Sets up one gateway profile: the constructor assigns fixed values to the inherited fields a
 * through i and does nothing else.
 */
namespace nsoftware.core
{
    using nsoftware.core.j2cs;

	class ibp31b0 : ibp31dk
	{
		public ibp31b0()
		{
			a = 47;
			b = ibp31d.a("https://www.eway.com.au/gateway_cvn/xmlpayment.asp");
			// All 23 request slots hold the text NULL, which is a string and not a null reference.
			c = new ibp31d[23]{ ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
			d = new ibp31d[7]{ ibp31d.a("/ewayResponse/ewayTrxnStatus"), ibp31d.a("/ewayResponse/ewayTxnError  "), ibp31d.a("/ewayResponse/ewayAuthCode"), ibp31d.a("NULL"), ibp31d.a("/ewayResponse/ewayTrxnReference"), ibp31d.a(""), ibp31d.a("NULL") };
			e = new ibp31d[0]{  };
			f = 0;
			// g and h are one-element arrays holding a null reference, unlike the seven- and
			// eight-entry tables in other profiles.
			g = new ibp31d[1]{ null };
			h = new ibp31d[1]{ null };
			i = new ibp31d[3]{ ibp31d.a("True"), ibp31d.a("true"), null };
		}
	}

}
