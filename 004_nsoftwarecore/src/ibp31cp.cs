/*
 * Assigns placeholder values to the ibp31ev settings. It uses type -1 and an empty name, and its
 * request and response name lists hold only the literal (null) text. PayTypeStrings is empty, and
 * the method and encoding arrays consist of null elements. The class adds nothing beyond this
 * constructor, whose body is identical to those of ibp31ak, ibp31aq and ibp31bk.
 */
namespace nsoftware.core {

internal class ibp31cp : ibp31ev {
	public ibp31cp() {
		// -1, against the 33 that ibp31w uses.
		ProviderType = -1;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("");
		// The request list repeats the ibp31d for the text (null) in every position. Unlike
		// ibp31w, it has no NULL gaps between named fields.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		// Zero length, so there is no element to read at index 0 or beyond.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{};
		// The value is 0 here but 1 in ibp31w.
		RequestFieldDefault = 0;
		// Allocating by length leaves every element null. That gives one null method entry, one
		// null request encoding and three null response encodings.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[1];
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[3];
	}
}
}
