/*
 * Sets up constant tables for one payment gateway by storing the value 53, a posting endpoint and
 * several string arrays in fields inherited from ibp31dk. The arrays are positional and use the
 * same slot layout as the other gateway classes here, so a given index holds the same kind of
 * value in each.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ITransactGateway : ibp31dk
	{
		public ITransactGateway()
		{
			base.a = 53;
			base.b = ibp31d.a("https://secure.paymentclearing.com/cgi-bin/rc/ord.cgi");
			// Request field names in 23 fixed slots: slot 0 is card month, 1 year, 2 number, and
			// 18 holds 1_cost where another layout puts amount. Slots with no named field hold the
			// literal text NULL.
			ibp31d[] array = new ibp31d[23];
			array[0] = ibp31d.a("ccmo");
			array[1] = ibp31d.a("ccyr");
			array[2] = ibp31d.a("ccnum");
			array[3] = ibp31d.a("NULL");
			array[4] = ibp31d.a("address");
			array[5] = ibp31d.a("city");
			array[6] = ibp31d.a("country");
			array[7] = ibp31d.a("email");
			array[8] = ibp31d.a("NULL");
			array[9] = ibp31d.a("first_name");
			array[10] = ibp31d.a("NULL");
			array[11] = ibp31d.a("last_name");
			array[12] = ibp31d.a("phone");
			array[13] = ibp31d.a("state");
			array[14] = ibp31d.a("zip");
			array[15] = ibp31d.a("NULL");
			array[16] = ibp31d.a("vendor_id");
			array[17] = ibp31d.a("NULL");
			array[18] = ibp31d.a("1_cost");
			array[19] = ibp31d.a("NULL");
			array[20] = ibp31d.a("NULL");
			array[21] = ibp31d.a("NULL");
			array[22] = ibp31d.a("NULL");
			base.c = array;
			// Slots 1 to 4 name err, authcode, avs_response and xid, in the same response slot
			// order the other gateways use.
			array = new ibp31d[7];
			array[0] = ibp31d.a("NULL");
			array[1] = ibp31d.a("err");
			array[2] = ibp31d.a("authcode");
			array[3] = ibp31d.a("avs_response");
			array[4] = ibp31d.a("xid");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("NULL");
			base.d = array;
			// Fixed name/value pairs, with the name at an even index and its value at the next odd
			// index. Four pairs share the name lookup, each paired with a different response
			// field.
			array = new ibp31d[20];
			array[0] = ibp31d.a("home_page");
			array[1] = ibp31d.a("http://www.itransact.com");
			array[2] = ibp31d.a("ret_addr");
			array[3] = ibp31d.a("https://secure.itransact.com/cgi-bin/mas/nvpairs.cgi");
			array[4] = ibp31d.a("ret_mode");
			array[5] = ibp31d.a("post");
			array[6] = ibp31d.a("post_back_on_error");
			array[7] = ibp31d.a("1");
			array[8] = ibp31d.a("1_qty");
			array[9] = ibp31d.a("1");
			array[10] = ibp31d.a("lookup");
			array[11] = ibp31d.a("xid");
			array[12] = ibp31d.a("lookup");
			array[13] = ibp31d.a("authcode");
			array[14] = ibp31d.a("lookup");
			array[15] = ibp31d.a("avs_response");
			array[16] = ibp31d.a("lookup");
			array[17] = ibp31d.a("cvv2_response");
			array[18] = ibp31d.a("1_desc");
			array[19] = ibp31d.a("Total");
			base.e = array;
			// 10 is the pair count of e (20 entries / 2), as 2 is for four entries and 0 for none
			// in the other gateways.
			base.f = 10;
			array = new ibp31d[7];
			array[0] = ibp31d.a("NULL");
			array[1] = ibp31d.a("NULL");
			array[2] = ibp31d.a("NULL");
			array[3] = ibp31d.a("NULL");
			array[4] = ibp31d.a("NULL");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("NULL");
			base.g = array;
			// A one-slot array whose only element stays null.
			array = new ibp31d[1];
			base.h = array;
			// Only the first of three slots is set, to 0; the other two stay null.
			array = new ibp31d[3];
			array[0] = ibp31d.a("0");
			base.i = array;
		}
	}
}
