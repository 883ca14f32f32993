/*
 * Populates the inherited ibp31ev members with placeholder data only. It sets type code -1 and an
 * empty name, request and response name lists made entirely of the literal (null), an empty pay
 * type list, and method and encoding arrays whose elements are all null. The constructor performs
 * exactly the same assignments as the other placeholder classes in this namespace.
 */
namespace nsoftware.core {

internal class ibp31dx : ibp31ev {
	public ibp31dx() {
		// The type code is negative here. The single provider-specific class shown, ibp31w, uses
		// 33.
		ProviderType = -1;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("");
		// All entries are non-null ibp31d objects wrapping (null). A null check on an element
		// therefore never matches here.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		// No elements, so indexing PayTypeStrings is always out of range.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{};
		RequestFieldDefault = 0;
		// Each array is created with only a length, so its one, one or three slots stay null.
		// ibp31w instead supplies literal codes for PayTypeMethods and ResponseEncodingStrings.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[1];
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[3];
	}
}
}
