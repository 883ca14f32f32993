/*
 * Sets up an ibp31ev subclass whose constructor fills every inherited setting it assigns with a
 * placeholder. It uses a negative type code and an empty name. Its request and response field
 * lists contain only the literal text (null). Its pay type and encoding arrays are either empty or
 * hold only null references. The constructor is the only code in the class, so these values matter
 * only to whatever reads the ibp31ev members.
 */
namespace nsoftware.core {

internal class ibp31ak : ibp31ev {
	public ibp31ak() {
		// -1 here contrasts with the positive code 33 that ibp31w assigns.
		ProviderType = -1;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("");
		// Every request slot is a real ibp31d object built from the text (null), so the array
		// holds no null references. These entries share only their positions with the named slots
		// in ibp31w.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		// A zero-length array, so any indexed read of it is out of range. ibp31w gives it two
		// entries instead.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{};
		RequestFieldDefault = 0;
		// These three arrays have fixed lengths 1, 1 and 3. C# fills their elements with null
		// references, so only their lengths carry information.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[1];
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[3];
	}
}
}
