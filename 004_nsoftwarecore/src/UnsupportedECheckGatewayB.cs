/*
 * Builds the same placeholder configuration as UnsupportedECheckGatewayA and C. a is -1, b is
 * built from an empty string, e holds no pairs and f is 0. Only the array lengths carry over from
 * the supported classes, since every entry is either the text (null) or an unset element.
 */
namespace nsoftware.core
{
	class UnsupportedECheckGatewayB : ibp31ev
	{
		public UnsupportedECheckGatewayB()
		{
			a = -1;
			b = nsoftware.core.j2cs.ibp31d.a("");
			// Twenty-nine slots, the length of every c array here, each holding the text (null)
			// rather than a field name.
			c = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)")};
			// Seven slots of (null), the same count as the numeric or named d entries in the
			// supported classes.
			d = new nsoftware.core.j2cs.ibp31d[]{nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)"),
										nsoftware.core.j2cs.ibp31d.a("(null)")};
			e = new nsoftware.core.j2cs.ibp31d[]{};
			f = 0;
			// g and h get one slot and i gets three, all left null by C#. The length of i matches
			// every other i here, and the length of h matches UsaEpayECheckGateway's.
			g = new nsoftware.core.j2cs.ibp31d[1];
			h = new nsoftware.core.j2cs.ibp31d[1];
			i = new nsoftware.core.j2cs.ibp31d[3];
		}
	}
}
