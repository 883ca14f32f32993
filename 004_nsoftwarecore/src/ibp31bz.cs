/*
 * Error type whose ap() returns a message for the codes this code knows, building it only on first
 * use and caching it in es; codes without a case here fall through to the base class message
 * lookup.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core{
	internal class ibp31bz : ibp31c3{
		
		
		internal ibp31bz(int A_0, ibp31d A_1) : base(A_0, A_1) {
		}

		internal ibp31bz(int A_0) : base(A_0, null) {
		}

		public override ibp31d ap() {
			if(es == null) {
				switch(er) {
					default: {
						// Any code without its own case, including ones not listed above, is
						// handed to ibp31c3 to fill es.
						base.ap();
						break;
				}
					case 151: {
						es = ibp31d.a("HTTP protocol error.");
						break;
				}
					case 152: {
						es = ibp31d.a("No server specified in URL.");
						break;
				}
					case 153: {
						es = ibp31d.a("Specified URLScheme is invalid.");
						break;
				}
					case 143: {
						es = ibp31d.a("Busy performing other action.");
						break;
				}
					case 155: {
						es = ibp31d.a("Range operation is not supported by server. Set range to empty to retrieve the entire page.");
						break;
				}
					case 156: {
						es = ibp31d.a("Invalid cookie index.");
						break;
				}
				}
			}
			return es;
		}
	}
}
