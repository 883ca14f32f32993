/*
 * Sets every ibp31ev member it touches to a placeholder. It uses type -1, an empty name, request
 * and response field lists where every entry is the literal text (null), an empty pay type list,
 * and null-only method and encoding arrays. The class has no other members, and its constructor
 * duplicates the assignments made in ibp31ak.
 */
namespace nsoftware.core {

internal class ibp31ex : ibp31ev {
	public ibp31ex() {
		// This contrasts with ibp31w, which is the only class here that stores a positive code.
		ProviderType = -1;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("");
		// The request list holds ibp31d objects for the text (null) at every index rather than
		// null references. ibp31w places names at these indexes.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		// A zero-length pay type list means there is no valid index into it.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{};
		// 0 here; ibp31w uses 1.
		RequestFieldDefault = 0;
		// new with a size fills each slot with null. This gives arrays of length 1, 1 and 3 that
		// carry no codes.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[1];
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[3];
	}
}
}
