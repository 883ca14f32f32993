/*
 * Configures an ibp31ev instance with UM-prefixed field names for a different HTTPS endpoint,
 * again through ibp31d.a and plain assignments. Unlike the two x_ gateways, d holds field names
 * instead of numeric strings, and e is empty with f at 0. Slots without a UM name hold the text
 * NULL or an empty string, which keeps c at 29 entries.
 */
namespace nsoftware.core
{
	class UsaEpayECheckGateway : ibp31ev
	{
		public UsaEpayECheckGateway()
		{
			a = 13;
			b = nsoftware.core.j2cs.ibp31d.a("https://www.usaepay.com/gate.php");
			// Position-aligned with the other c arrays. UMname appears at both 4 and 16, where the
			// x_ tables have x_Bank_Acct_Name and x_First_Name.
			c = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("UMrouting"),
										nsoftware.core.j2cs.ibp31d.a("UMaccount"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMname"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMdlnum"),
										nsoftware.core.j2cs.ibp31d.a(""),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a(""),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMstreet"),
										nsoftware.core.j2cs.ibp31d.a("UMbillcity"),
										nsoftware.core.j2cs.ibp31d.a("UMbillcountry"),
										nsoftware.core.j2cs.ibp31d.a("UMcustemail"),
										nsoftware.core.j2cs.ibp31d.a("UMfax"),
										nsoftware.core.j2cs.ibp31d.a("UMname"),
										nsoftware.core.j2cs.ibp31d.a("UMcustid"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMbillphone"),
										nsoftware.core.j2cs.ibp31d.a("UMbillstate"),
										nsoftware.core.j2cs.ibp31d.a("UMzip"),
										nsoftware.core.j2cs.ibp31d.a("UMinvoice"),
										nsoftware.core.j2cs.ibp31d.a("UMkey"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMamount"),
										nsoftware.core.j2cs.ibp31d.a("UMdescription"),
										nsoftware.core.j2cs.ibp31d.a("UMcommand"),
										nsoftware.core.j2cs.ibp31d.a("UMrefNum")};
			// Uses the same seven slots as the numeric d of the x_ gateways, with NULL in slots 3,
			// 5 and 6; UMrefNum also appears as the last entry of c.
			d = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("UMstatus"),
										nsoftware.core.j2cs.ibp31d.a("UMerror"),
										nsoftware.core.j2cs.ibp31d.a("UMauthCode"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("UMrefNum"),
										nsoftware.core.j2cs.ibp31d.a("NULL"),
										nsoftware.core.j2cs.ibp31d.a("NULL")};
			e = new nsoftware.core.j2cs.ibp31d[]{};
			f = 0;
			// Two values, in the same positions as AUTH_CAPTURE and CREDIT in the x_ gateways.
			g = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("check"),
										nsoftware.core.j2cs.ibp31d.a("checkcredit")};
			h = new nsoftware.core.j2cs.ibp31d[1];
			// The first slot holds Approved where the x_ gateways hold 1, and the remaining two
			// slots stay null.
			i = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("Approved"),
										null,
										null};
		}
	}
}
