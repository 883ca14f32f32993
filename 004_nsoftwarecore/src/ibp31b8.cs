/*
 * Builds an ibp31ev whose inherited fields get fixed starting values. Integer a is -1 and b comes
 * from an empty string. c and d hold 29 and 7 entries made from the text "(null)". e is empty with
 * f at 0, and g, h and i are left with null elements.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ibp31b8 : ibp31ev
	{
		public ibp31b8()
		{
			// A value of -1 here contrasts with the 25 that ibp31fe stores in a.
			this.a = (-1);
			this.b = ibp31d.a("");
			ibp31b8 target = this;
			ibp31d[] array = new ibp31d[29];
			// Each slot is built from the literal text "(null)" rather than left as a C# null
			// reference.
			array[0] = ibp31d.a("(null)");
			array[1] = ibp31d.a("(null)");
			array[2] = ibp31d.a("(null)");
			array[3] = ibp31d.a("(null)");
			array[4] = ibp31d.a("(null)");
			array[5] = ibp31d.a("(null)");
			array[6] = ibp31d.a("(null)");
			array[7] = ibp31d.a("(null)");
			array[8] = ibp31d.a("(null)");
			array[9] = ibp31d.a("(null)");
			array[10] = ibp31d.a("(null)");
			array[11] = ibp31d.a("(null)");
			array[12] = ibp31d.a("(null)");
			array[13] = ibp31d.a("(null)");
			array[14] = ibp31d.a("(null)");
			array[15] = ibp31d.a("(null)");
			array[16] = ibp31d.a("(null)");
			array[17] = ibp31d.a("(null)");
			array[18] = ibp31d.a("(null)");
			array[19] = ibp31d.a("(null)");
			array[20] = ibp31d.a("(null)");
			array[21] = ibp31d.a("(null)");
			array[22] = ibp31d.a("(null)");
			array[23] = ibp31d.a("(null)");
			array[24] = ibp31d.a("(null)");
			array[25] = ibp31d.a("(null)");
			array[26] = ibp31d.a("(null)");
			array[27] = ibp31d.a("(null)");
			array[28] = ibp31d.a("(null)");
			target.c = array;
			ibp31b8 target2 = this;
			ibp31d[] array2 = new ibp31d[7];
			array2[0] = ibp31d.a("(null)");
			array2[1] = ibp31d.a("(null)");
			array2[2] = ibp31d.a("(null)");
			array2[3] = ibp31d.a("(null)");
			array2[4] = ibp31d.a("(null)");
			array2[5] = ibp31d.a("(null)");
			array2[6] = ibp31d.a("(null)");
			target2.d = array2;
			ibp31b8 target3 = this;
			// With e of length zero, any loop over it does nothing.
			ibp31d[] array3 = new ibp31d[0];
			target3.e = array3;
			this.f = 0;
			ibp31b8 target4 = this;
			// The single element of g, like that of h, is never assigned and stays null.
			ibp31d[] array4 = new ibp31d[1];
			target4.g = array4;
			ibp31b8 target5 = this;
			ibp31d[] array5 = new ibp31d[1];
			target5.h = array5;
			ibp31b8 target6 = this;
			ibp31d[] array6 = new ibp31d[3];
			target6.i = array6;
		}
	}
}
