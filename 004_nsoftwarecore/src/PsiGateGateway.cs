/*
 * Fills the inherited ibp31dk fields with constant tables for a gateway given the value 52 and an
 * endpoint on port 7934. Unlike the form field names of the other gateways, its response slots
 * hold paths under /Result. Its request names and h slots are all empty strings, and e carries no
 * fixed pairs.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class PsiGateGateway : ibp31dk
	{
		public PsiGateGateway()
		{
			base.a = 52;
			base.b = ibp31d.a("https://secure.psigate.com:7934/Messenger/XMLMessenger");
			// All 23 request slots, in the layout shared with the other gateways, hold an empty
			// string.
			ibp31d[] array = new ibp31d[23];
			array[0] = ibp31d.a("");
			array[1] = ibp31d.a("");
			array[2] = ibp31d.a("");
			array[3] = ibp31d.a("");
			array[4] = ibp31d.a("");
			array[5] = ibp31d.a("");
			array[6] = ibp31d.a("");
			array[7] = ibp31d.a("");
			array[8] = ibp31d.a("");
			array[9] = ibp31d.a("");
			array[10] = ibp31d.a("");
			array[11] = ibp31d.a("");
			array[12] = ibp31d.a("");
			array[13] = ibp31d.a("");
			array[14] = ibp31d.a("");
			array[15] = ibp31d.a("");
			array[16] = ibp31d.a("");
			array[17] = ibp31d.a("");
			array[18] = ibp31d.a("");
			array[19] = ibp31d.a("");
			array[20] = ibp31d.a("");
			array[21] = ibp31d.a("");
			array[22] = ibp31d.a("");
			base.c = array;
			// Each response slot is a path below /Result, in the shared slot order: 1 error
			// message, 2 card auth number, 3 AVS result, 4 transaction reference.
			array = new ibp31d[7];
			array[0] = ibp31d.a("/Result/Approved");
			array[1] = ibp31d.a("/Result/ErrMsg");
			array[2] = ibp31d.a("/Result/CardAuthNumber");
			array[3] = ibp31d.a("/Result/AVSResult");
			array[4] = ibp31d.a("/Result/TransRefNumber");
			array[5] = ibp31d.a("/Result/OrderID");
			array[6] = ibp31d.a("/Result/CardIDResult");
			base.d = array;
			array = new ibp31d[0];
			base.e = array;
			// Zero pairs, matching the empty e above.
			base.f = 0;
			// Seven entries, one per response slot; the last holds NULL rather than a digit.
			array = new ibp31d[7];
			array[0] = ibp31d.a("0");
			array[1] = ibp31d.a("1");
			array[2] = ibp31d.a("2");
			array[3] = ibp31d.a("3");
			array[4] = ibp31d.a("9");
			array[5] = ibp31d.a("4");
			array[6] = ibp31d.a("NULL");
			base.g = array;
			array = new ibp31d[8];
			array[0] = ibp31d.a("");
			array[1] = ibp31d.a("");
			array[2] = ibp31d.a("");
			array[3] = ibp31d.a("");
			array[4] = ibp31d.a("");
			array[5] = ibp31d.a("");
			array[6] = ibp31d.a("");
			array[7] = ibp31d.a("");
			base.h = array;
			// Only the first slot is set, to APPROVED; the other two stay null.
			array = new ibp31d[3];
			array[0] = ibp31d.a("APPROVED");
			base.i = array;
		}
	}
}
