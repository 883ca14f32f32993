/*
 * Gives ibp31ev an unconfigured variant: a is -1, b wraps an empty string, c and d contain only
 * "(null)" strings, and e is empty with f at 0. Its values are the same as those set by ibp31a0
 * and ibp31dv.
 */
using nsoftware.core.j2cs;
using System.Windows.Forms;

using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using System.Security.Cryptography;
using System.Security.Authentication;

namespace nsoftware.core
{
	internal class ibp31dt : ibp31ev
	{
		public ibp31dt()
		{
			a = -1;
			b = ibp31d.a("");
			c = new ibp31d[29] {
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")
			};
			d = new ibp31d[7] {
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), 
				ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)")
			};
			e = new ibp31d[0];
			f = 0;
			// g and h each hold one null element and i holds three. Only i has the same length as
			// in the configured variants, which use two-entry g and h arrays.
			g = new ibp31d[1];
			h = new ibp31d[1];
			i = new ibp31d[3];
		}
	}
}
