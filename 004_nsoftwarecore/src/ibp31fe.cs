/*
 * Builds an ibp31ev with every field filled in. a is 25 and b comes from a fixed URL string. c and
 * d map their 29 and 7 slots to lowercase name strings or the text "NULL". e, g and i carry short
 * fixed word lists, with f set to 1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ibp31fe : ibp31ev
	{
		public ibp31fe()
		{
			this.a = 25;
			this.b = ibp31d.a("https://vault.trustcommerce.com/trans/");
			ibp31fe target = this;
			ibp31d[] array = new ibp31d[29];
			// Slots set to "NULL" carry no name; "name" appears at both 4 and 16, so two slots
			// share one string.
			array[0] = ibp31d.a("routing");
			array[1] = ibp31d.a("account");
			array[2] = ibp31d.a("NULL");
			array[3] = ibp31d.a("NULL");
			array[4] = ibp31d.a("name");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("NULL");
			array[7] = ibp31d.a("NULL");
			array[8] = ibp31d.a("NULL");
			array[9] = ibp31d.a("NULL");
			array[10] = ibp31d.a("NULL");
			array[11] = ibp31d.a("address1");
			array[12] = ibp31d.a("city");
			array[13] = ibp31d.a("country");
			array[14] = ibp31d.a("email");
			array[15] = ibp31d.a("NULL");
			array[16] = ibp31d.a("name");
			array[17] = ibp31d.a("NULL");
			array[18] = ibp31d.a("NULL");
			array[19] = ibp31d.a("phone");
			array[20] = ibp31d.a("state");
			array[21] = ibp31d.a("zip");
			array[22] = ibp31d.a("ticket");
			array[23] = ibp31d.a("custid");
			array[24] = ibp31d.a("password");
			array[25] = ibp31d.a("amount");
			array[26] = ibp31d.a("NULL");
			array[27] = ibp31d.a("action");
			array[28] = ibp31d.a("transid");
			target.c = array;
			ibp31fe target2 = this;
			ibp31d[] array2 = new ibp31d[7];
			// Only slots 0, 1 and 4 of d are named; the rest are "NULL".
			array2[0] = ibp31d.a("status");
			array2[1] = ibp31d.a("declinetype");
			array2[2] = ibp31d.a("NULL");
			array2[3] = ibp31d.a("NULL");
			array2[4] = ibp31d.a("transid");
			array2[5] = ibp31d.a("NULL");
			array2[6] = ibp31d.a("NULL");
			target2.d = array2;
			ibp31fe target3 = this;
			// e gets two entries here, and f becomes 1 instead of the 0 used with an empty e in
			// the other classes.
			ibp31d[] array3 = new ibp31d[2];
			array3[0] = ibp31d.a("media");
			array3[1] = ibp31d.a("ach");
			target3.e = array3;
			this.f = 1;
			ibp31fe target4 = this;
			ibp31d[] array4 = new ibp31d[2];
			array4[0] = ibp31d.a("sale");
			array4[1] = ibp31d.a("credit");
			target4.g = array4;
			ibp31fe target5 = this;
			ibp31d[] array5 = new ibp31d[1];
			// The single slot of h stays null, as in the other constructors.
			target5.h = array5;
			ibp31fe target6 = this;
			// i has three slots but only 0 and 1 are written, so index 2 stays null.
			ibp31d[] array6 = new ibp31d[3];
			array6[0] = ibp31d.a("accepted");
			array6[1] = ibp31d.a("approved");
			target6.i = array6;
		}
	}
}
