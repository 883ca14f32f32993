/*
 * Gives an ibp31ev subclass placeholder settings only: type code -1, an empty name, request and
 * response name lists filled with the literal text (null), and pay type and encoding arrays that
 * are empty or contain only nulls. There are no methods beyond the constructor, and it does the
 * same assignments as ibp31ak.
 */
namespace nsoftware.core {

internal class ibp31aq : ibp31ev {
	public ibp31aq() {
		// Negative, unlike the 33 set by ibp31w.
		ProviderType = -1;
		ProviderName = nsoftware.core.j2cs.ibp31d.a("");
		// Each slot holds a non-null ibp31d made from the text (null). By contrast, ibp31w puts
		// field names at these same indexes.
		RequestFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		ResponseFieldNameStrings = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)"), nsoftware.core.j2cs.ibp31d.a("(null)")};
		// PayTypeStrings has no elements, so reading any index would be out of range.
		PayTypeStrings = new nsoftware.core.j2cs.ibp31d[]{};
		// ibp31w sets 1 here instead of 0.
		RequestFieldDefault = 0;
		// new with a length only, so each of these arrays (1, 1 and 3 elements) starts with every
		// element null. C# initialises reference-type array elements that way.
		PayTypeMethods = new nsoftware.core.j2cs.ibp31d[1];
		RequestEncodingStrings = new nsoftware.core.j2cs.ibp31d[1];
		ResponseEncodingStrings = new nsoftware.core.j2cs.ibp31d[3];
	}
}
}
