/*
 * Supplies constant tables for a gateway given the value 54, stored by the constructor in fields
 * inherited from ibp31dk. Request names follow the shared 23-slot layout, but the response slots
 * hold numbers instead of field names. Those numbers line up with positions in the comma-separated
 * literalResult template set among the fixed pairs in e.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class WorldPayGateway : ibp31dk
	{
		public WorldPayGateway()
		{
			base.a = 54;
			base.b = ibp31d.a("https://select.worldpay.com/wcc/itransaction");
			// Slots 15 to 20 add cartId, instId, authPW, amount, desc and authMode, while slots 5,
			// 10, 11, 13, 21 and 22 hold NULL.
			ibp31d[] array = new ibp31d[23];
			array[0] = ibp31d.a("cardExpMonth");
			array[1] = ibp31d.a("cardExpYear");
			array[2] = ibp31d.a("cardNo");
			array[3] = ibp31d.a("cardCVV");
			array[4] = ibp31d.a("address");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("country");
			array[7] = ibp31d.a("email");
			array[8] = ibp31d.a("fax");
			array[9] = ibp31d.a("cardName");
			array[10] = ibp31d.a("NULL");
			array[11] = ibp31d.a("NULL");
			array[12] = ibp31d.a("tel");
			array[13] = ibp31d.a("NULL");
			array[14] = ibp31d.a("postcode");
			array[15] = ibp31d.a("cartId");
			array[16] = ibp31d.a("instId");
			array[17] = ibp31d.a("authPW");
			array[18] = ibp31d.a("amount");
			array[19] = ibp31d.a("desc");
			array[20] = ibp31d.a("authMode");
			array[21] = ibp31d.a("NULL");
			array[22] = ibp31d.a("NULL");
			base.c = array;
			// Each value matches a zero-based position in the literalResult template: slot 3 holds
			// 3, the fourth item AVS, and slot 4 holds 1, the second item transId. Slots 2 and 6
			// hold -1, which matches no position.
			array = new ibp31d[7];
			array[0] = ibp31d.a("0");
			array[1] = ibp31d.a("2");
			array[2] = ibp31d.a("-1");
			array[3] = ibp31d.a("3");
			array[4] = ibp31d.a("1");
			array[5] = ibp31d.a("4");
			array[6] = ibp31d.a("-1");
			base.d = array;
			// Two pairs: currency fixed to USD, and literalResult, a template of six
			// comma-separated placeholders in which transId falls back to -1.
			array = new ibp31d[4];
			array[0] = ibp31d.a("currency");
			array[1] = ibp31d.a("USD");
			array[2] = ibp31d.a("literalResult");
			array[3] = ibp31d.a("<wpdisplay item=rawAuthCode>,<wpdisplay item=transId default='-1'>,<wpdisplay item=rawAuthMessage>,<wpdisplay item=AVS>,<wpdisplay item=cartId>,<wpdisplay item=countryMatch>");
			base.e = array;
			// 2 is the pair count of e, four entries divided by 2.
			base.f = 2;
			array = new ibp31d[7];
			array[0] = ibp31d.a("A");
			array[1] = ibp31d.a("E");
			array[2] = ibp31d.a("NULL");
			array[3] = ibp31d.a("NULL");
			array[4] = ibp31d.a("NULL");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("NULL");
			base.g = array;
			array = new ibp31d[1];
			base.h = array;
			// Only the first of three slots is set, to A, the same text as the first entry of g.
			array = new ibp31d[3];
			array[0] = ibp31d.a("A");
			base.i = array;
		}
	}
}
