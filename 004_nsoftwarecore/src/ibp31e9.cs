/*
 * Submits name/value pairs as a form, using the code set by l as postMode to choose the encoding.
 * Names and values sit in two parallel lists. e/doAction run one action at a time under lock(s),
 * with busyAction marking the running action. Events from the base class go to an optional ibp31ec
 * listener.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	internal class ibp31e9 : ibp31ao {
		private ibp31ec listener;
		private ibp31cv multipart;
		private int busyAction=0;
		private int postMode=0;
		/// <summary>
		/// Kept parallel with values: entry n here pairs with entry n there, and j/i read them
		/// 1-based.
		/// </summary>
		private ibp31h names = new ibp31h();
		private ibp31h values = new ibp31h();

		public ibp31e9(object A_0, object A_1) : base(A_0, A_1) {
			if(A_0 is ibp31ec) {
				listener = (ibp31ec) A_0;
			}
			multipart = new ibp31cv(null, A_1);
		}
		
		public void e(ibp31d A_0, ibp31d A_1) {
			names.e(A_0);
			values.e(A_1);
		}
		
		public void bw() {
			e(0);
		}

		public void an() {
			e(2);
		}

		public void bv() {
			e(1);
		}

		/// <summary>
		/// Passes A_0 to an, the same call mode 2 uses for its full URL, then submits.
		/// </summary>
		public void aj(ibp31d A_0) {
			an(A_0);
			e(1);
		}
		
		/// <summary>
		/// Joins pairs as name=value with '&amp;' only between them, each side passed through
		/// ibp31j.a; for example names [a,b] and values [1,2] give a=1&amp;b=2, and an empty list
		/// gives an empty result.
		/// </summary>
		private ibp31d buildQuery() {
			ibp31m builder = new ibp31m();
			for(int index = 0; index < names.c(); index++) {
				builder.a(ibp31j.a(ibp31d.a(j(index + 1))));
				builder.a('=');
				builder.a(ibp31j.a(ibp31d.a(i(index + 1))));
				if(index < names.c() - 1) {
					builder.a('&');
				}
			}
			ibp31d result = builder.b();
			return result;
		}

		public void e(int A_0) {
			doAction(A_0);
		}
		
		private void doAction(int A_0) {
			// Action 0 calls bu directly, skipping the busy check and cleanup.
			if(A_0 == 0) {
				bu();
			}
			else {
				lock(s) {
					// A second action started while one runs fails with code 143.
					if(busyAction != 0) {
						throw new ibp31bz(143);
					}
					aa();
					busyAction = A_0;
				}

				try {
					if(A_0 == 2) {
						// Action 2 resets: it empties both lists, restores mode 0 with its
						// urlencoded type, then calls base.e(4).
						k(0);
						l(0);
						base.e(4);
					}
					else {
						int index;
						switch(postMode) {
							case 0:
								b(ibp31au.b(buildQuery()));
								base.e(2);
								break;
							case 1:
								multipart.o(5);
								multipart.p(bs());
								for(index = 0; index < names.c(); index++) {
									multipart.a(index, ibp31au.b(i(index + 1)));
									multipart.b(index, 0);
									multipart.a(index, ibp31d.a(ibp31d.a(ibp31d.a(ibp31d.a("Content-Disposition: form-data; name=\""), j(index + 1)), ibp31d.a("\"")), ibp31dh.g));
								}
								// Sets the part count to at least 2 before the boundary and body
								// are read.
								if(multipart.k() < 2) {
									multipart.p(2);
								}
								multipart.o(4);
								ar(ibp31d.a(ibp31d.a(ibp31d.a("multipart/form-data; boundary=\""), multipart.j()), ibp31d.a("\"")));
								b(multipart.i());
								base.e(2);
								break;
							case 2:
								// Mode 2 sends no body: the query is appended to the URL after
								// "?".
								an(ibp31d.a(ibp31d.a(ck(), ibp31d.a("?")), buildQuery()));
								base.e(1);
								break;
						}
					}
				}
				catch(ibp31ez ec) {
					f(ec);
				}
				finally {

					// Runs on success and failure alike, so busyAction is always cleared; an error
					// kept in ev is rethrown after cleanup.
					lock(s) {
						busyAction = 0;
						ao();
						if(ev != null) {
							throw ev;
						}
					}
				}
			}
		}

		public void l(int A_0) {
			postMode = A_0;
			// Mode values outside 0 to 2 are stored but leave the content type as it was, and
			// doAction's switch sends nothing for them.
			switch(postMode) {
				case 0:
					ar(ibp31d.a("application/x-www-form-urlencoded"));
					break;
				case 1:
					ar(ibp31d.a("multipart/form-data"));
					break;
				case 2:
					ar(ibp31d.a(""));
					break;
			}
		}

		/// <summary>
		/// Gives both lists the same count so pairs stay aligned.
		/// </summary>
		public void k(int A_0) {
			names.c(A_0);
			values.c(A_0);
		}

		public int bs() {
			int count = names.c();
			return count;
		}

		public ibp31d j(int A_0) {
			ibp31d name = (ibp31d) names.b(A_0 - 1);
			return name;
		}

		public ibp31d i(int A_0) {
			ibp31d value = (ibp31d) values.b(A_0 - 1);
			return value;
		}
		
		public override void au(int A_0, ibp31d A_1) {
			if(listener != null) {
				listener.a(A_0, A_1);
			}
		}

		public override void av(ibp31d A_0, int A_1, ibp31d A_2, ibp31d A_3) {
			if(listener != null) {
				listener.a(A_0, A_1, A_2);
			}
		}

		public override void aw(ibp31d A_0, bool[] A_1) {
			if(listener != null) {
				listener.a(A_0, A_1);
			}
		}
		
		public override void ax(int A_0, ibp31d A_1) {
			base.ax(A_0, A_1);
			if(listener != null) {
				listener.b(A_0, A_1);
			}
		}

		public override void ay(ibp31ez A_0) {
			if(listener != null) {
				listener.c(A_0.b(), A_0.ap());
			}
		}

		public override void az(ibp31d A_0, ibp31d A_1) {
			if(listener != null) {
				listener.a(A_0, A_1);
			}
		}

		public override void a0(ibp31d A_0, ibp31d A_1, ibp31d A_2, ibp31d A_3, ibp31d A_4, bool A_5) {
			if(listener != null) {
				listener.a(A_0, A_1, A_2, A_3, A_4, A_5);
			}
		}

		public override void a1(int A_0) {
			// These three callbacks reach the listener only when A_0 is 1 and no error is pending
			// in ev.
			if(A_0 == 1 && listener != null && ev == null) {
				listener.b();
			}
		}
		
		public override void a2(int A_0, long A_1, byte[] A_2) {
			if(A_0 == 1 && listener != null && ev == null) {
				listener.a(A_1, A_2);
			}
		}

		public override void a3(int A_0) {
			if(A_0 == 1 && listener != null && ev == null) {
				listener.a();
			}
		}
	}
}
