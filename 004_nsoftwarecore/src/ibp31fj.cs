/*
 * Manages one TCP connection that can run through an HTTP CONNECT, SOCKS4, SOCKS4a or SOCKS5
 * proxy, can then be upgraded to SSL, and reports progress to an owner through events. Connecting
 * goes from e(bool) to a(bool, bool), which points r at the proxy or the remote host, sets
 * connectionState to 1 and, when waiting, calls dj() until the state changes. e(ibp31ez) then
 * sends the first proxy request, and e(byte[], bool) routes each reply to the handler for
 * firewallType. Each successful path ends in CompleteConnection, which may run NegotiateSsl as gw
 * directs and then calls d(null) to reach state 2. Setters lock base.s, and most proxy and address
 * settings are refused unless connectionState is 0 or 3; callbacks arriving off the thread held in
 * ex are queued on eventDispatcher while the caller blocks in ct.
 */
using System;

namespace nsoftware.core {
	internal class ibp31fj : ibp31ff, ibp31b, ibp31a3, ibp31ax, ibp31d {
		/// <summary>
		/// SOCKS5 address type values; EncodeAddress writes one of them as its first byte.
		/// </summary>
		private static readonly byte AddressTypeIPv4 = 1;
		private static readonly byte AddressTypeDomain = 3;
		private static readonly j2cs.ibp31d HttpVersion = j2cs.ibp31d.a("HTTP/1.0");
		/// <summary>
		/// Indexed directly by the SOCKS5 reply code 0 to 8. Entry 0 stands for success and is
		/// never shown in an error; codes above 8 fall out of range and are reported as Unassigned.
		/// </summary>
		private static readonly j2cs.ibp31d[] Socks5ReplyMessages;
		/// <summary>
		/// Indexed by the SOCKS4 reply code minus 90, so codes 90 to 93 map to entries 0 to 3; any
		/// other code is reported as not known.
		/// </summary>
		private static readonly j2cs.ibp31d[] Socks4ReplyMessages;

		static ibp31fj() {
			Socks5ReplyMessages = new j2cs.ibp31d[9]   {
			  ibp31dh.d, j2cs.ibp31d.a("General SOCKS server failure."), j2cs.ibp31d.a("Connection not allowed by ruleset."), j2cs.ibp31d.a("Network unreachable."), j2cs.ibp31d.a("Host unreachable."), j2cs.ibp31d.a("Connection refused."), j2cs.ibp31d.a("TTL expired."), j2cs.ibp31d.a("Command not supported."), j2cs.ibp31d.a("Address type not supported.")
			};
			Socks4ReplyMessages = new j2cs.ibp31d[4]   {
			  ibp31dh.d, j2cs.ibp31d.a("Request rejected or failed."), j2cs.ibp31d.a("Request rejected because SOCKS server cannot connect to identd on the client."), j2cs.ibp31d.a("Request rejected because the client program and identd report different user-ids.")
			};
		}

		/// <summary>
		/// 1 when a(bool, bool) blocks until connectionState changes, 2 when it returns at once.
		/// Handshake failures reset connectionState to 0 only in mode 1, which is what ends that
		/// wait loop.
		/// </summary>
		private int waitMode;
		private bool singleLineMode;
		private int remotePort;
		private int boundPort;
		private j2cs.ibp31d pendingAddress;
		protected internal ibp31f3 r;
		private bool acceptData = true;
		private byte[] eolBytes = ibp31dh.b;
		private int maxLineLength = 2048;
		private j2cs.ibp31d remoteHost = ibp31dh.d;
		private j2cs.ibp31d boundHost = ibp31dh.d;
		/// <summary>
		/// 0 direct, 1 HTTP CONNECT tunnel, 2 SOCKS4, 3 SOCKS5, 4 SOCKS4a, as dispatched in
		/// e(ibp31ez) and e(byte[], bool).
		/// </summary>
		private int firewallType = 0;
		private int firewallPort;
		private j2cs.ibp31d firewallHost = ibp31dh.d;
		private j2cs.ibp31d firewallUser = ibp31dh.d;
		private j2cs.ibp31d firewallPassword = ibp31dh.d;
		private j2cs.ibp31d firewallAuthorization = ibp31dh.d;
		private byte[] extraProxyHeaders = ibp31dh.b;
		/// <summary>
		/// Collects fragments of the proxy's first response line; tunnelStatusLine stays null until
		/// a complete line has arrived.
		/// </summary>
		private ibp31bl tunnelResponseBuffer = new ibp31bl();
		private byte[] tunnelStatusLine;
		private ibp31b sslHandler;
		private ibp31a3 certificateHandler;
		private ibp31fm eventSink;
		/// <summary>
		/// 0 disconnected, 1 connecting, 2 connected, 3 disconnecting, as set by a(bool, bool), d
		/// and b. Setters that reject changes accept only 0 and 3.
		/// </summary>
		private int connectionState = 0;
		/// <summary>
		/// SOCKS5 handshake step: 1 awaiting the method choice, 2 awaiting the credential result, 3
		/// awaiting a command reply header, 4 awaiting the rest of the address; 0 after a failure.
		/// </summary>
		private int socks5State = 0;

		private ibp31co eventDispatcher;
		/// <summary>
		/// When set, SOCKS5 sends BIND instead of CONNECT and waits for two replies.
		/// </summary>
		private bool firewallListener = false;
		private bool fireStatusFromMainThread;
		private bool synchronizeEvents = false;
		internal unsafe ibp31ce* ak;
		internal string af = j2cs.ibp31d.a(ibp31dh.d);
		internal string ag = "My";
		internal string ah = j2cs.ibp31d.a(ibp31dh.d);
		internal int ai = 0;
		/// <summary>
		/// An am equal to these bytes makes ValidateServerCertificate accept any server
		/// certificate.
		/// </summary>
		internal byte[] aj = ibp31au.b(j2cs.ibp31d.a("*"));
		private ibp31ef certificateStore = new ibp31ef();
		/// <summary>
		/// am holds certificate bytes compared against the server's; an holds the last accepted
		/// server certificate.
		/// </summary>
		internal byte[] am = ibp31dh.b;
		internal byte[] an = ibp31dh.b;
		internal string gt = j2cs.ibp31d.a(ibp31dh.d);
		/// <summary>
		/// Backing values for the SSLEnabledProtocols (ap) and SSLCipherStrength (aq) options.
		/// </summary>
		internal int ap = 255;
		internal int aq = 40;
		internal string @as = j2cs.ibp31d.a(ibp31dh.d);
		internal int ar;
		private System.AsyncCallback sslCallback;
		/// <summary>
		/// Reset to 0 by aa and e(bool). With gw 2, a value of 1 makes CompleteConnection move it
		/// to 2, which routes incoming data to the virtual a(byte[], bool, byte[][]). It becomes 3
		/// once the SSL callback is handled, ending the wait in NegotiateSsl.
		/// </summary>
		protected internal int gv = 0;
		/// <summary>
		/// Copied into gw by b() at each connect, with 0 turned into 1; the constructor sets 0 when
		/// the owner handles certificates.
		/// </summary>
		private int sslStartMode = 3;
		/// <summary>
		/// 3 means plain, 1 means SSL right after the connection or tunnel is up, and 2 means SSL
		/// only after the gv exchange; CompleteConnection reads it.
		/// </summary>
		protected internal int gw = 3;
		private bool sslClientMode = true;
		private bool useDefaultCredentials = false;
		/// <summary>
		/// When set to null, the next data block received while connected goes to base.q.i instead
		/// of the data event; see e(byte[], bool).
		/// </summary>
		internal j2cs.ibp31d a1 = ibp31dh.d;

		/// <summary>
		/// The owner is tested against two interfaces: ibp31fm makes it the event sink, and ibp31a3
		/// makes it the certificate handler and sets sslStartMode to 0, which b() later turns into
		/// immediate SSL.
		/// </summary>
		public ibp31fj(object owner, System.Net.Sockets.Socket socket, object context)
			: base(context) {
			if (owner is ibp31fm) {
				eventSink = (ibp31fm)owner;
			}
			eventDispatcher = new ibp31co(this);
			sslCallback = new AsyncCallback(OnSslNegotiated);
			if (owner is ibp31a3) {
				certificateHandler = (ibp31a3)owner;
				sslStartMode = 0;
			}
			r = new ibp31el(this, socket, context);
		}

		/// <summary>
		/// option.a() true means a read, which returns the current value appended to ibp31dh.d;
		/// false means a write, which returns ibp31dh.d. Names not matched here go to base.a5.
		/// HF12FireFromMasterThread, MustUseThreadPool and SocketTraceParams are write-only and
		/// read back as ibp31dh.d.
		/// </summary>
		protected internal override j2cs.ibp31d a5(ibp31k option) {
			j2cs.ibp31d result;
			if (option.a(j2cs.ibp31d.a("FirewallListener"))) {
				if (!option.a()) {
					g(option.d());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + c0());
				}
			} else if (option.a(j2cs.ibp31d.a("TcpNoDelay"))) {
				if (!option.a()) {
					i(option.d());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + c8());
				}
			} else if (option.a(j2cs.ibp31d.a("InBufferSize"))) {
				if (!option.a()) {
					z(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + cx());
				}
			} else if (option.a(j2cs.ibp31d.a("OutBufferSize"))) {
				if (!option.a()) {
					y(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + c9());
				}
			} else if (option.a(j2cs.ibp31d.a("MaxLineLength"))) {
				if (!option.a()) {
					t(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + db());
				}
			} else if (option.a(j2cs.ibp31d.a("SocketHandle"))) {
				if (!option.a()) {
					a((object)option.c());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + cz());
				}
			} else if (option.a(j2cs.ibp31d.a("SynchronizeEvents"))) {
				if (!option.a()) {
					j(option.d());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + c4());
				}
			} else if (option.a(j2cs.ibp31d.a("hf13FireConnectionStatusFromMainThread"))) {
				if (!option.a()) {
					fireStatusFromMainThread = option.d();
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + fireStatusFromMainThread);
				}
			} else if (option.a(j2cs.ibp31d.a("LocalHost"))) {
				if (!option.a()) {
					// Goes through a5(j2cs.ibp31d), so it is refused with 1119 unless
					// connectionState is 0 or 3.
					a5(option.f());
					result = ibp31dh.d;
				} else {
					result = cw();
				}
			} else if (option.a(j2cs.ibp31d.a("HF12FireFromMasterThread"))) {
				if (!option.a()) {
					m(option.d());
				}
				result = ibp31dh.d;
			} else if (option.a(j2cs.ibp31d.a("MustUseThreadPool"))) {
				if (!option.a()) {
					r.hw = option.d();
				}
				result = ibp31dh.d;
			} else if (option.a(j2cs.ibp31d.a("SocketTraceParams"))) {
				if (!option.a()) {
					SetSocketTraceParams(j2cs.ibp31d.a(option.f()));
				}
				result = ibp31dh.d;
			} else if (option.a(j2cs.ibp31d.a("Blocking"))) {
				if (option.a()) {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + r.p());
				} else {
					r.c(option.d());
					result = ibp31dh.d;
				}
			} else if (option.a(j2cs.ibp31d.a("SSLProvider"))) {
				if (!option.a()) {
					a9(option.c());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(ibp31dh.d, bb());
				}
			} else if (option.a(j2cs.ibp31d.a("SSLCipherStrength"))) {
				if (!option.a()) {
					bc(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + bd());
				}
			} else if (option.a(j2cs.ibp31d.a("SSLEnabledProtocols"))) {
				if (!option.a()) {
					be(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + bf());
				}
			} else if (option.a(j2cs.ibp31d.a("SSLSecurityFlags"))) {
				if (!option.a()) {
					bg(option.b());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + bh());
				}
			} else if (option.a(j2cs.ibp31d.a("SSLClientMode"))) {
				if (!option.a()) {
					d(option.d());
					result = ibp31dh.d;
				} else {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + a7());
				}
			} else if (option.a(j2cs.ibp31d.a("UseDefaultCredentials"))) {
				if (option.a()) {
					result = j2cs.ibp31d.a(j2cs.ibp31d.a(ibp31dh.d) + a8());
				} else {
					f(option.d());
					result = ibp31dh.d;
				}
			} else {
				result = base.a5(option);
			}
			return result;
		}

		/// <summary>
		/// After the base step, eventDispatcher.b() runs only when ex is null.
		/// </summary>
		internal void ao() {
			base.ao();
			if (ex == null) {
				eventDispatcher.b();
			}
		}

		/// <summary>
		/// Whatever base.a6 does, the finally block on the thread held in ex calls r.o() and
		/// eventDispatcher.b() and rethrows any error stored in ev.
		/// </summary>
		internal override void a6(int timeout) {
			try {
				base.a6(timeout);
			} finally {
				if (System.Threading.Thread.CurrentThread == ex) {
					r.o();
					eventDispatcher.b();
					if (ev != null) {
						throw ev;
					}
				}
			}
		}

		public bool de() {
			bool result = singleLineMode;
			return result;
		}

		/// <summary>
		/// Stored at once, and pushed to r only while connected.
		/// </summary>
		public void h(bool value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				singleLineMode = value;
				if (connectionState == 2) {
					r.a(value);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Refused with error 211 unless connectionState is 0 or 3.
		/// </summary>
		public void g(bool value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallListener = value;
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public bool c0() {
			bool result = firewallListener;
			return result;
		}

		private void SetSocketTraceParams(string parameters) {
			r.c(parameters);
		}

		/// <summary>
		/// Refused with error 212 while connecting or connected (state 1 or 2); the new mode takes
		/// effect at the next connect through b().
		/// </summary>
		public void s(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 1 || connectionState == 2) {
					throw new ibp31c3(212);
				}
				sslStartMode = value;
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int c7() {
			int result = sslStartMode;
			return result;
		}

		/// <summary>
		/// Example: sslStartMode 0 gives gw 1, so SSL starts as soon as CompleteConnection runs; 2
		/// and 3 are copied unchanged.
		/// </summary>
		internal virtual void b() {
			gw = sslStartMode == 0 ? 1 : sslStartMode;
		}

		public bool a7() {
			bool result = sslClientMode;
			return result;
		}

		public void d(bool value) {
			sslClientMode = value;
		}

		public bool a8() {
			bool result = useDefaultCredentials;
			return result;
		}

		public void f(bool value) {
			useDefaultCredentials = value;
		}

		/// <summary>
		/// A value of "*" is replaced by a fixed provider name; any other value is stored after
		/// ibp31au.c.
		/// </summary>
		public void a9(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				@as = j2cs.ibp31d.a(ibp31au.c(value));
				if (@as.Equals("*")) {
					@as = "Microsoft Unified Security Protocol Provider";
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public j2cs.ibp31d bb() {
			j2cs.ibp31d result = j2cs.ibp31d.a(@as);
			return result;
		}

		/// <summary>
		/// Sets am, the bytes ValidateServerCertificate compares with the server's certificate.
		/// </summary>
		public void f(byte[] value) {
			am = ibp31au.g(value);
		}

		public void c(byte[] value, int offset, int length) {
			am = ibp31au.c(value, offset, length);
		}

		public byte[] cs() {
			byte[] result = am;
			return result;
		}

		/// <summary>
		/// Called only after a certificate has been accepted.
		/// </summary>
		private void SetAcceptedCertificate(byte[] certificate) {
			an = certificate;
		}

		public byte[] c5() {
			byte[] result = an;
			return result;
		}

		private void SetAcceptedCertificateStatus(j2cs.ibp31d status) {
			gt = j2cs.ibp31d.a(status);
		}

		public j2cs.ibp31d c1() {
			j2cs.ibp31d result = j2cs.ibp31d.a(gt);
			return result;
		}

		public void bc(int value) {
			aq = value;
		}

		public int bd() {
			int result = aq;
			return result;
		}

		public void be(int value) {
			ap = value;
		}

		public int bf() {
			int result = ap;
			return result;
		}

		public void bg(int value) {
			ar = value;
		}

		public int bh() {
			int result = ar;
			return result;
		}

		public bool bi() {
			bool result = false;
			return result;
		}

		/// <summary>
		/// af is cleared first. Any context held in ak is released with CertFreeCertificateContext
		/// before ak takes a duplicate of the new handle, and null leaves ak null. af is filled
		/// from CertNameToStr, using a 1001-char buffer, only when that call returns nonzero.
		/// </summary>
		public unsafe void bj(object certificateHandle) {
			af = j2cs.ibp31d.a(ibp31dh.d);
			if (ak != null) {
				ibp31ef.CertFreeCertificateContext((System.IntPtr)ak);
			}
			ak = (ibp31ce*)(certificateHandle == null ? null : (void*)(System.IntPtr)ibp31ef.CertDuplicateCertificateContext((System.IntPtr)certificateHandle));
			if (ak != null) {
				char[] nameBuffer = new char[1001];
				fixed(char* name = &nameBuffer[0]) {
					if (ibp31ef.CertNameToStr((*ak).a, ref (*(*ak).d).g, 536870915, name, nameBuffer.Length) != 0) {
						af = new string(name);
					}
				}
			}
		}

		public unsafe object bk() {
			object result = (System.IntPtr)ak;
			return result;
		}

		public void bl(byte[] value) {
			a7(ibp31au.b(value));
		}

		public void b(byte[] value, int offset, int length) {
			a7(ibp31au.b(value, offset, length));
		}

		/// <summary>
		/// A null name falls back to ibp31dh.d. After ag is stored, certificateStore.a is called
		/// with the store name and with af passed by reference.
		/// </summary>
		public void a7(j2cs.ibp31d value) {
			ag = j2cs.ibp31d.a(value == null ? ibp31dh.d : value);
			certificateStore.a((ibp31a8)this, j2cs.ibp31d.a(ag), ref af, true);
		}

		public byte[] bm() {
			byte[] result = ibp31au.b(j2cs.ibp31d.a(ag));
			return result;
		}

		public void a8(j2cs.ibp31d value) {
			ah = j2cs.ibp31d.a(value);
		}

		public j2cs.ibp31d bn() {
			j2cs.ibp31d result = j2cs.ibp31d.a(ah);
			return result;
		}

		public void u(int value) {
			ai = value;
		}

		public int bo() {
			int result = ai;
			return result;
		}

		/// <summary>
		/// Same reload as a7, keyed by the new subject in af.
		/// </summary>
		public void bp(j2cs.ibp31d value) {
			af = j2cs.ibp31d.a(value == null ? ibp31dh.d : value);
			certificateStore.a((ibp31a8)this, j2cs.ibp31d.a(ag), ref af, true);
		}

		public j2cs.ibp31d bq() {
			j2cs.ibp31d result = j2cs.ibp31d.a(af);
			return result;
		}

		/// <summary>
		/// Exports the certificate held in ak through a new ibp31ci; with no certificate the result
		/// is ibp31dh.b.
		/// </summary>
		public byte[] cy() {
			byte[] result;
			if (bk() != null) {
				ibp31ci certificate = new ibp31ci(null, base.s);
				certificate.a(bk());
				result = certificate.k();
			} else {
				result = ibp31dh.b;
			}
			return result;
		}

		public void d(byte[] value) {
			if (value != null) {
				a(value, 0, value.Length);
			} else {
				bj(null);
			}
		}

		/// <summary>
		/// Loads the bytes into an ibp31ci and passes its handle to bj, which duplicates it; a null
		/// value clears the certificate.
		/// </summary>
		public void a(byte[] value, int offset, int length) {
			if (value != null) {
				ibp31ci certificate = new ibp31ci(null, base.s);
				certificate.a(value, offset, length);
				bj(certificate.d());
			} else {
				bj(null);
			}
		}

		/// <summary>
		/// Allowed only in state 0, not 3; error 211 otherwise.
		/// </summary>
		public void a(object socketHandle) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState != 0) {
					throw new ibp31c3(211);
				}
				r.a(socketHandle);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Returns r.i() only while connected, and null in every other state.
		/// </summary>
		public object cz() {
			object result;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				result = connectionState == 2 ? r.i() : null;
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
			return result;
		}

		/// <summary>
		/// Sets remote host and port and then connects; the setters throw 101 or 100 if a
		/// connection is active.
		/// </summary>
		public void b(j2cs.ibp31d host, int port) {
			a2(host);
			x(port);
			e(true);
		}

		public j2cs.ibp31d c6() {
			j2cs.ibp31d result = firewallHost;
			return result;
		}

		public void a6(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallHost = value != null ? value : ibp31dh.d;
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int dc() {
			int result = firewallPort;
			return result;
		}

		public void w(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallPort = value;
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int dg() {
			int result = firewallType;
			return result;
		}

		/// <summary>
		/// A default port is chosen only when none is set: type 1 gives 80, any other type gives
		/// 1080. An existing firewallPort is kept, so changing the type later leaves the port
		/// alone.
		/// </summary>
		public void v(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallType = value;
					if (firewallPort == 0) {
						firewallPort = value == 1 ? 80 : 1080;
					}
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Rebuilt on each user or password change. When both have b() zero it is cleared;
		/// otherwise "user:password" is encoded by ibp31br with fh 1, and the result follows
		/// "Proxy-authorization: basic " in SendHttpConnectRequest. An ibp31ez from encoder.d(4) is
		/// ignored, and whatever l() returns is used.
		/// </summary>
		private void UpdateFirewallAuthorization() {
			if (firewallUser.b() == 0 && firewallPassword.b() == 0) {
				firewallAuthorization = ibp31dh.d;
			} else {
				ibp31br encoder = new ibp31br(null, new object());
				encoder.fh = 1;
				encoder.a(ibp31au.b(j2cs.ibp31d.a(j2cs.ibp31d.a(firewallUser, j2cs.ibp31d.a(":")), firewallPassword)));
				try {
					encoder.d(4);
				} catch (ibp31ez) {
				}
				firewallAuthorization = ibp31au.a(encoder.l());
			}
		}

		public j2cs.ibp31d cv() {
			j2cs.ibp31d result = firewallUser;
			return result;
		}

		public void a4(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallUser = value != null ? value : ibp31dh.d;
					UpdateFirewallAuthorization();
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public j2cs.ibp31d df() {
			j2cs.ibp31d result = firewallPassword;
			return result;
		}

		public void a3(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					firewallPassword = value != null ? value : ibp31dh.d;
					UpdateFirewallAuthorization();
				} else {
					throw new ibp31c3(211);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public void a5(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					r.a(j2cs.ibp31d.a(ibp31au.c(value)));
				} else {
					throw new ibp31c3(1119);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Reports the SOCKS5 bound address when connected and HandleSocks5Address stored one;
		/// otherwise asks r.g().
		/// </summary>
		public j2cs.ibp31d cw() {
			j2cs.ibp31d result;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				result = (connectionState == 2 && boundHost.b() > 0) ? boundHost : r.g();
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
			return result;
		}

		/// <summary>
		/// Stored after ibp31au.c; error 101 while connecting or connected.
		/// </summary>
		public void a2(j2cs.ibp31d value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					remoteHost = ibp31au.c(value);
				} else {
					throw new ibp31c3(101);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public j2cs.ibp31d br() {
			j2cs.ibp31d result = remoteHost;
			return result;
		}

		public void x(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (connectionState == 0 || connectionState == 3) {
					remotePort = value;
				} else {
					throw new ibp31c3(100);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int da() {
			int result = remotePort;
			return result;
		}

		/// <summary>
		/// With synchronizeEvents, the current thread is passed to base.a. gv is reset to 0 in
		/// every case, so a new connection starts its SSL steps afresh.
		/// </summary>
		internal void aa() {
			base.aa();
			if (synchronizeEvents) {
				base.a(System.Threading.Thread.CurrentThread);
			}
			gv = 0;
		}
		protected internal void j(bool value) {
			synchronizeEvents = value;
		}

		protected internal bool c4() {
			bool result = synchronizeEvents;
			return result;
		}

		/// <summary>
		/// A second connect is refused: 1105 while connecting, 104 when connected. startTimer holds
		/// when ew is positive and base.e is zero; aa then runs first, and the finally resets
		/// base.e to 0 and calls ao if synchronizeEvents is set. Any nonzero ew makes a(bool, bool)
		/// wait.
		/// </summary>
		public void e(bool connect) {
			bool startTimer;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				startTimer = (ew > 0 && base.e == 0);
				if (connect) {
					if (connectionState == 1) {
						throw new ibp31c3(1105);
					}
					if (connectionState == 2) {
						throw new ibp31c3(104);
					}
					if (startTimer) {
						aa();
					} else {
						gv = 0;
					}
				}
				try {
					a(connect, !(ew == 0));
				} finally {
					if (startTimer) {
						base.e = 0;
						if (synchronizeEvents) {
							ao();
						}
					}
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Connect: b() refreshes gw, r gets the proxy address when firewallType is nonzero and the
		/// remote one otherwise, and connectionState becomes 1 before r.a starts. Disconnect: from
		/// state 0 it only calls r.a(false, false); otherwise the state becomes 3, and r.o() runs
		/// if data is accepted.
		/// </summary>
		internal void a(bool connect, bool wait) {
			if (connect) {
				b();
				if (firewallType != 0) {
					r.b(j2cs.ibp31d.a(firewallHost));
					r.d(firewallPort);
				} else {
					r.b(j2cs.ibp31d.a(remoteHost));
					r.d(remotePort);
				}
				connectionState = 1;
				base.f(null);
				r.d(true);
			} else {
				if (connectionState == 0) {
					r.a(false, false);
					return;
				}
				connectionState = 3;
				if (acceptData) {
					r.o();
				}
			}
			waitMode = wait ? 1 : 2;
			// previousState is 1 or 3. In wait mode dj() is called until a callback moves
			// connectionState away from it, e.g. 1 to 2 through d(null), or 1 to 0 on a handshake
			// failure.
			int previousState = connectionState;
			try {
				r.a(connect, wait);
			} catch (ibp31ez error) {
				connectionState = 0;
				throw error;
			}
			if (waitMode == 1) {
				while (previousState == connectionState) {
					try {
						dj();
					} catch (ibp31ez error) {
						connectionState = 0;
						r.a(false, false);
						throw error;
					}
				}
			}
		}

		public bool c3() {
			bool result = (connectionState == 2);
			return result;
		}

		public void k(bool value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				acceptData = value;
				if (connectionState == 2) {
					r.d(value);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public bool cu() {
			bool result = acceptData;
			return result;
		}

		public void e(byte[] value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				eolBytes = ibp31au.g(value);
				if (connectionState == 2) {
					r.c(eolBytes);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// acceptData is switched off while end-of-line bytes, maximum length and single-line mode
		/// change, then restored to its earlier value, so that when connected r receives all three
		/// before data is accepted again.
		/// </summary>
		public void a(byte[] eol, int maxLength, bool singleLine) {
			bool previousAcceptData;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				previousAcceptData = cu();
				k(false);
				e(eol);
				t(maxLength);
				h(singleLine);
				k(previousAcceptData);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public byte[] c2() {
			byte[] result = eolBytes;
			return result;
		}

		/// <summary>
		/// Sends count bytes in slices of at most chunkSize, checking before each slice that the
		/// connection is still up (1117 otherwise). Example: 150000 bytes with 65536 gives 65536,
		/// 65536 and 18928; a count of 0 sends nothing.
		/// </summary>
		internal void a(byte[] data, int offset, int count, int options, int chunkSize) {
			int chunk;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				while (count > 0) {
					if (connectionState != 2) {
						throw new ibp31c3(1117);
					}
					chunk = count > chunkSize ? chunkSize : count;
					r.b(data, offset, chunk, options);
					offset += chunk;
					count -= chunk;
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Both wrappers use 65536-byte slices.
		/// </summary>
		internal void b(byte[] data, int options) {
			a(data, 0, data.Length, options, 65536);
		}

		internal void a(byte[] data, int offset, int count, int options) {
			a(data, offset, count, options, 65536);
		}

		/// <summary>
		/// Pushed to r only while connected; CompleteConnection passes maxLineLength to r when the
		/// connection comes up.
		/// </summary>
		public void t(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				maxLineLength = value;
				if (connectionState == 2) {
					r.b(value);
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int db() {
			int result = maxLineLength;
			return result;
		}

		/// <summary>
		/// Passed straight to r in any state.
		/// </summary>
		public void i(bool value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				r.b(value);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public bool c8() {
			bool result = r.h();
			return result;
		}

		public virtual void z(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				r.a(value);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int cx() {
			int result = r.s();
			return result;
		}

		public virtual void y(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				r.c(value);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public int c9() {
			int result = r.k();
			return result;
		}

		/// <summary>
		/// Stores ew, which e(bool) reads to decide on waiting, then calls j2cs.ibp31p.a on the
		/// lock object.
		/// </summary>
		public override void bs(int value) {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				ew = value;
				j2cs.ibp31p.a(base.s);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		public override int bt() {
			int result = ew;
			return result;
		}

		/// <summary>
		/// Builds "CONNECT host:port HTTP/1.0" ending with ibp31dh.g, and adds a
		/// Proxy-authorization line only when firewallAuthorization has b() above zero. It then
		/// writes extraProxyHeaders if any, and finally ibp31dh.k. Example: host example.com with
		/// port 443 gives "CONNECT example.com:443 HTTP/1.0".
		/// </summary>
		private void SendHttpConnectRequest() {
			j2cs.ibp31d target = j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("CONNECT "), remoteHost), j2cs.ibp31d.a(":"));
			j2cs.ibp31d requestLine = j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a(target) + remotePort + " "), HttpVersion), ibp31dh.g);
			j2cs.ibp31d request = j2cs.ibp31d.a(requestLine, firewallAuthorization.b() > 0 ? j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Proxy-authorization: basic "), firewallAuthorization), ibp31dh.g) : ibp31dh.d);
			r.b(ibp31au.b(j2cs.ibp31d.a(request.ToString())));
			if (extraProxyHeaders.Length > 0) {
				r.b(extraProxyHeaders);
			}
			r.b(ibp31dh.k);
		}

		/// <summary>
		/// The first complete line becomes tunnelStatusLine, joined with any fragments buffered
		/// before it and stripped of a trailing byte 13. After that, complete lines are headers
		/// until one is empty or starts with 13. Byte 9 of the status line is the first digit of
		/// the status code, e.g. "HTTP/1.0 200 OK"[9] is '2' (50), so any 2xx completes and
		/// anything else raises 118 quoting the line.
		/// </summary>
		private void HandleTunnelResponse(byte[] line, bool complete) {
			if (tunnelStatusLine == null) {
				if (complete) {
					int length = line.Length;
					if (line[line.Length - 1] == 13) {
						length--;
						tunnelStatusLine = tunnelResponseBuffer.a(line, 0, length).e();
					} else {
						tunnelStatusLine = tunnelResponseBuffer.a() == 0 ? line : tunnelResponseBuffer.c(line).e();
					}
				} else {
					tunnelResponseBuffer.c(line);
				}
			} else {
				if (complete) {
					if (line.Length == 0 || line[0] == 13) {
						try {
							if (tunnelStatusLine[9] == 50) {
								CompleteConnection();
							} else {
								if (tunnelStatusLine[9] != 50) {
									throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. "), ibp31au.e(tunnelStatusLine)), j2cs.ibp31d.a(".")));
								}
							}
						} catch (System.Exception) {
							throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. "), ibp31au.e(tunnelStatusLine)), j2cs.ibp31d.a(".")));
						}
					}
				}
			}
		}

		/// <summary>
		/// SOCKS4 carries only IPv4, so a host name is resolved first and the first address from
		/// Dns.GetHostByName replaces remoteHost. A failed lookup becomes error 118, which
		/// SendSocks4aRequest watches for. Layout: version 4, command 1, port big-endian, four
		/// address bytes, user id, terminating 0. Example: port 8080 becomes 0x1F 0x90, and user
		/// "bob" gives 3 + 9 = 12 bytes.
		/// </summary>
		private void SendSocks4Request() {
			byte[] address = EncodeAddress(remoteHost);
			if (address[0] != AddressTypeIPv4) {
				try {
					remoteHost = j2cs.ibp31d.a(System.Net.Dns.GetHostByName(j2cs.ibp31d.a(remoteHost)).AddressList[0].ToString());
					address = EncodeAddress(remoteHost);
				} catch (System.Exception) {
					throw new ibp31c3(118, j2cs.ibp31d.a("Firewall error. Only resolved ip addresses are accepted."));
				}
			}
			byte[] user = ibp31au.b(firewallUser);
			byte[] request = new byte[user.Length + 9];
			request[0] = 4;
			request[1] = 1;
			request[2] = (byte)(remotePort >> 8);
			request[3] = (byte)(remotePort & 0xff);
			j2cs.ibp31k.a(address, 1, request, 4, 4);
			j2cs.ibp31k.a(user, 0, request, 8, user.Length);
			request[request.Length - 1] = 0;
			r.b(request);
		}

		/// <summary>
		/// Byte 1 is the reply code, and 90 grants the request. Example: 91 reads entry 1, "Request
		/// rejected or failed."; a code outside 90 to 93 indexes out of range and is reported as
		/// not known.
		/// </summary>
		private void HandleSocks4Reply(byte[] reply, bool complete) {
			if (reply[1] == 90) {
				CompleteConnection();
			} else {
				j2cs.ibp31d message;
				try {
					message = j2cs.ibp31d.a(j2cs.ibp31d.a(reply[1] + ": "), Socks4ReplyMessages[reply[1] - 90]);
				} catch (System.Exception) {
					message = j2cs.ibp31d.a(reply[1] + ": <not known>");
				}
				throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. "), message), j2cs.ibp31d.a(".")));
			}
		}

		/// <summary>
		/// Tries plain SOCKS4 first. Only error 118, the code SendSocks4Request raises when the
		/// name can't be resolved, switches to SOCKS4a; other errors pass on.
		/// </summary>
		private void SendSocks4aRequest() {
			try {
				SendSocks4Request();
			} catch (ibp31ez error) {
				if (error.b() == 118) {
					byte[] user = ibp31au.b(firewallUser);
					byte[] address = EncodeAddress(remoteHost);
					int addressLength = address.Length;
					byte[] request = new byte[8 + user.Length + 1 + (addressLength - 2) + 1];
					request[0] = 4;
					request[1] = 1;
					request[2] = (byte)(remotePort >> 8);
					request[3] = (byte)(remotePort & 0xff);
					request[4] = request[5] = request[6] = 0;
					request[7] = 1;
					j2cs.ibp31k.a(user, 0, request, 8, user.Length);
					request[8 + user.Length] = 0;
					j2cs.ibp31k.a(address, 2, request, 9 + user.Length, addressLength - 2);
					request[request.Length - 1] = 0;
					r.b(request);
				} else {
					throw error;
				}
			}
		}

		/// <summary>
		/// Version 5 offering two methods, 0 (no authentication) and 2 (user name and password);
		/// the proxy's 2-byte choice is handled in socks5State 1.
		/// </summary>
		private void SendSocks5Greeting() {
			byte[] greeting = new byte[4];
			greeting[0] = 5;
			greeting[1] = 2;
			greeting[2] = 0;
			greeting[3] = 2;
			r.b(greeting);
		}

		/// <summary>
		/// Username/password sub-negotiation: version 1, then one length byte and the user name,
		/// then one length byte and the password; each length is cast to a byte.
		/// </summary>
		private void SendSocks5Credentials() {
			byte[] user = ibp31au.b(firewallUser);
			byte[] password = ibp31au.b(firewallPassword);
			byte[] request = new byte[3 + user.Length + password.Length];
			request[0] = 1;
			request[1] = (byte)user.Length;
			j2cs.ibp31k.a(user, 0, request, 2, user.Length);
			request[2 + user.Length] = (byte)password.Length;
			j2cs.ibp31k.a(password, 0, request, 3 + user.Length, password.Length);
			r.b(request);
		}

		private byte[] EncodeAddress(j2cs.ibp31d host) {
			j2cs.ibp31a tokens = new j2cs.ibp31a(host, j2cs.ibp31d.a("."));
			byte[] result = new byte[5];
			result[0] = AddressTypeIPv4;
			int index = 1;
			while (tokens.c()) {
				try {
					if (index > 4) {
						index = 6;
						break;
					}
					result[index++] = (byte)int.Parse(j2cs.ibp31d.a(tokens.b()));
				} catch (System.FormatException) {
					index = 6;
				}
			}
			if (index == 1 || index == 6) {
				byte length = (byte)host.b();
				result = new byte[length + 2];
				result[0] = AddressTypeDomain;
				result[1] = length;
				j2cs.ibp31k.a(ibp31au.b(host), 0, result, 2, length);
			}
			return result;
		}

		/// <summary>
		/// 5 covers a reply's version, reply code, reserved byte, address type and first address
		/// byte, which HandleSocks5AddressType needs to size the rest. In listener mode the bound
		/// and remote endpoints are cleared, because HandleSocks5Address tells the first BIND reply
		/// from the second by boundHost being empty.
		/// </summary>
		private void SendSocks5Command() {
			pendingAddress = null;
			r.b(5);
			if (firewallListener) {
				boundHost = ibp31dh.d;
				boundPort = 0;
				remoteHost = ibp31dh.d;
				remotePort = 0;
				SendSocks5Bind();
			} else {
				SendSocks5Connect();
			}
		}

		private void SendSocks5Connect() {
			byte[] address = EncodeAddress(remoteHost);
			int length = address.Length;
			byte[] request = new byte[length + 5];
			request[0] = 5;
			request[1] = 1;
			request[2] = 0;
			j2cs.ibp31k.a(address, 0, request, 3, length);
			request[3 + length] = (byte)(remotePort >> 8);
			request[4 + length] = (byte)(remotePort & 0xff);
			r.b(request);
		}

		/// <summary>
		/// Command 2 (bind), with the address encoded from ibp31dh.d and port 0.
		/// </summary>
		private void SendSocks5Bind() {
			byte[] address = EncodeAddress(ibp31dh.d);
			int length = address.Length;
			byte[] request = new byte[length + 5];
			request[0] = 5;
			request[1] = 2;
			request[2] = 0;
			j2cs.ibp31k.a(address, 0, request, 3, length);
			request[3 + length] = 0;
			request[4 + length] = 0;
			r.b(request);
		}

		/// <summary>
		/// addressType and firstByte are reply bytes 3 and 4, and remaining is what is left of the
		/// address plus 2 port bytes. IPv4 (1): 3 more octets + 2 = 5. Domain (3): firstByte is the
		/// name length, so 11 gives 13. IPv6 (4): 15 more bytes + 2 = 17. The partial address is
		/// kept only in listener mode, and socks5State 4 routes the next read to
		/// HandleSocks5Address.
		/// </summary>
		private void HandleSocks5AddressType(byte addressType, byte firstByte) {
			int remaining;
			j2cs.ibp31d address;
			switch (addressType) {
				case 1:
					address = j2cs.ibp31d.a((firstByte & 0xff) + ".");
					remaining = 5;
					break;
				case 3:
					address = ibp31dh.d;
					remaining = (byte)(firstByte + 2);
					break;
				case 4:
					address = j2cs.ibp31d.a(ibp31au.b((int)firstByte), j2cs.ibp31d.a(":"));
					remaining = 17;
					break;
				default:
					throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. "), ibp31au.e(tunnelStatusLine)), j2cs.ibp31d.a(".")));
			}
			if (firewallListener) {
				pendingAddress = address;
			}
			socks5State = 4;
			r.b(remaining);
		}
		private void HandleSocks5Address(byte[] data) {
			if (pendingAddress == null) {
				CompleteConnection();
			} else {
				int port;
				try {
					int offset;
					if (pendingAddress.b(".")) {
						offset = 3;
						object[] parts = new object[5];
						parts[0] = data[0] & 0xff;
						parts[1] = ".";
						parts[2] = data[1] & 0xff;
						parts[3] = ".";
						parts[4] = data[2] & 0xff;
						pendingAddress = j2cs.ibp31d.a(pendingAddress, j2cs.ibp31d.a(string.Concat(parts)));
					} else {
						// Domain case, where HandleSocks5AddressType left pendingAddress with
						// length 0: all but the last 2 bytes are the name.
						if (pendingAddress.b() == 0) {
							offset = data.Length - 2;
							pendingAddress = ibp31au.a(data, 0, offset);
						} else {
							offset = 0;
							for (; offset < 15; offset++) {
								pendingAddress = j2cs.ibp31d.a(pendingAddress, ibp31au.b((int)data[offset]));
								if (offset < (15 - 1)) {
									pendingAddress = j2cs.ibp31d.a(pendingAddress, j2cs.ibp31d.a(":"));
								}
							}
						}
					}
					// Big-endian port; an index error from a short reply becomes firewall error
					// 118.
					port = ((data[offset] & 0xff) << 8) | (data[offset + 1] & 0xff);
				} catch (System.Exception) {
					throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. "), ibp31au.e(tunnelStatusLine)), j2cs.ibp31d.a(".")));
				}
				if (boundHost.b() == 0) {
					boundHost = pendingAddress;
					boundPort = port;
					socks5State = 3;
				} else {
					remoteHost = pendingAddress;
					remotePort = port;
					CompleteConnection();
				}
				pendingAddress = null;
			}
		}

		/// <summary>
		/// State 1 reads the method choice (2 sends credentials, 0 sends the command, anything else
		/// is an error). State 2 reads the credential status (0 sends the command). State 3 reads a
		/// command reply (0 parses the address type), and state 4 takes the address bytes.
		/// </summary>
		private void HandleSocks5Reply(byte[] reply, bool complete) {
			switch (socks5State) {
				case 1:
					if (reply[1] == 2) {
						socks5State = 2;
						SendSocks5Credentials();
					} else {
						if (reply[1] == 0) {
							socks5State = 3;
							SendSocks5Command();
						} else {
							if (reply[1] == 255) {
								socks5State = 0;
								throw new ibp31c3(118, j2cs.ibp31d.a("Firewall error. Authentication method not accepted by server."));
							} else {
								throw new ibp31c3(118, j2cs.ibp31d.a("Firewall error. Authentication method not accepted by server."));
							}
						}
					}
					break;
				case 2:
					if (reply[1] == 0) {
						socks5State = 3;
						SendSocks5Command();
					} else {
						socks5State = 0;
						throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error. User "), firewallUser), j2cs.ibp31d.a(" not accepted.")));
					}
					break;
				case 3:
					if (reply[1] == 0) {
						HandleSocks5AddressType(reply[3], reply[4]);
					} else {
						j2cs.ibp31d message;
						try {
							// Example: reply code 5 reads "Connection refused."; codes above 8
							// fall out of range and become Unassigned.
							message = j2cs.ibp31d.a(j2cs.ibp31d.a(reply[1] + ": "), Socks5ReplyMessages[reply[1]]);
						} catch (System.Exception) {
							message = j2cs.ibp31d.a(reply[1] + ": Unassigned");
						}
						socks5State = 0;
						throw new ibp31c3(118, j2cs.ibp31d.a(j2cs.ibp31d.a(j2cs.ibp31d.a("Firewall error."), message), j2cs.ibp31d.a(".")));
					}
					break;
				case 4:
					HandleSocks5Address(reply);
					break;
			}
		}

		/// <summary>
		/// On error a "Connection status" event is raised, the error is stored with base.f, and
		/// d(ev) reports the failure. On success the handshake for firewallType starts: direct
		/// connections complete at once, HTTP resets the status-line state, SOCKS4 and 4a expect an
		/// 8-byte reply, and SOCKS5 expects a 2-byte method choice.
		/// </summary>
		internal void e(ibp31ez error) {
			if (error != null) {
				a(j2cs.ibp31d.a("Connection status"), error);
				base.f(error);
				d(ev);
			} else {
				if (firewallType != 0) {
					a(j2cs.ibp31d.a("Firewall connection status"), (ibp31ez)null);
				}
				try {
					switch (firewallType) {
						case 0:
							CompleteConnection();
							break;
						case 1:
							r.c(ibp31dh.j);
							tunnelResponseBuffer.b();
							tunnelStatusLine = null;
							SendHttpConnectRequest();
							break;
						case 2:
							r.b(8);
							SendSocks4Request();
							break;
						case 4:
							r.b(8);
							SendSocks4aRequest();
							break;
						case 3:
							socks5State = 1;
							r.b(2);
							SendSocks5Greeting();
							break;
					}
				} catch (ibp31ez failure) {
					base.f(failure);
					if (waitMode == 1) {
						connectionState = 0;
					}
					try {
						r.a(false, false);
					} catch (ibp31ez) {
					}
				}
			}
		}

		/// <summary>
		/// Ignored once ev holds an error. When connected, data goes to the data event, unless a1
		/// is null; then the block goes to base.q.i once and acceptData is turned off. Before the
		/// connection is up, gv 2 sends the block through the virtual a(byte[], bool, byte[][]),
		/// writes any response it returns, and completes when it returns true; otherwise the
		/// handler for firewallType takes it.
		/// </summary>
		internal void e(byte[] data, bool complete) {
			if (ev != null) {
			} else {
				if (connectionState == 2) {
					if (a1 == null) {
						a1 = base.q.i(data);
						k(false);
					} else {
						c(data, complete);
					}
				} else {
					try {
						if (gv == 2) {
							byte[][] response = new byte[1][];
							bool startSsl = a(data, complete, response);
							if (response[0] != null) {
								r.b(response[0]);
							}
							if (startSsl) {
								CompleteConnection();
							}
							return;
						}
						switch (firewallType) {
							// Data arriving before a direct connection is marked connected:
							// j2cs.ibp31p.a(base.s, 100) is called repeatedly until
							// connectionState reaches 2, and the block is then re-dispatched. The
							// loop stops without delivery if r.j() changes or a disconnect (state
							// 3) starts.
							case 0:
								object transport = r.j();
								while (transport == (object)r.j() && connectionState != 3) {
									j2cs.ibp31p.a(base.s, 100);
									if (connectionState == 2) {
										e(data, complete);
										break;
									}
								}
								break;
							case 1:
								HandleTunnelResponse(data, complete);
								break;
							case 2: 	// fallthrough
							case 4:
								HandleSocks4Reply(data, complete);
								break;
							case 3:
								HandleSocks5Reply(data, complete);
								break;
						}
					} catch (ibp31ez failure) {
						base.f(failure);
						if (waitMode == 1) {
							connectionState = 0;
						}
						try {
							r.a(false, false);
						} catch (ibp31ez) {
						}
					}
				}
			}
		}

		/// <summary>
		/// In state 1 the failure is reported as a connect failure through d, using ev or a new
		/// ibp31ez. In state 2 or 3 it is reported as a disconnect through b, and in state 0
		/// nothing is raised.
		/// </summary>
		internal void c(ibp31ez error) {
			if (error != null) {
				base.f(error);
			}
			if (connectionState == 1) {
				d(ev == null ? (new ibp31ez()) : ev);
			} else {
				if (connectionState != 0) {
					b(ev);
				}
			}
		}

		/// <summary>
		/// Errors and the e() event are raised only while connected.
		/// </summary>
		internal void a(ibp31ez error) {
			if (connectionState == 2) {
				ay(error);
			}
		}

		internal void dd() {
			if (connectionState == 2) {
				e();
			}
		}

		/// <summary>
		/// Default pre-SSL step: no response and true, so with gw 2 the first block received in gv
		/// 2 starts SSL.
		/// </summary>
		internal virtual bool a(byte[] data, bool complete, byte[][] response) {
			bool result = true;
			return result;
		}

		/// <summary>
		/// Returns true at once if r.gz reports so through a(), or if the transport is already an
		/// ibp31x. Otherwise the state goes back to 1, the transport is wrapped in a new ibp31x
		/// with sslHandler (this instance by default), r switches to it, and negotiation starts
		/// with sslCallback. dj() then runs until gv is 3, failing with 201 past 20000 unless
		/// noTimeout. The result is whether r's transport, unwrapped from ibp31ek, is that ibp31x.
		/// </summary>
		private bool NegotiateSsl(bool noTimeout) {
			bool result;
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				if (r.gz != null && r.gz.a()) {
					result = true;
				} else {
					connectionState = 1;
					ibp31di transport = r.j();
					if (transport is ibp31x) {
						result = true;
					} else {
						if (sslHandler == null) {
							sslHandler = this;
						}
						ibp31x sslTransport = new ibp31x(transport, sslHandler, this, base.s);
						sslTransport.a((ibp31a3)new ibp31al(this));
						if (dh()) {
							sslTransport.a((ibp31d)this);
						}
						r.a(sslTransport);
						try {
							sslTransport.s(null, sslCallback, sslTransport);
						} catch (System.Exception error) {
							throw new ibp31ez(error);
						}
						long start = noTimeout ? 0 : j2cs.ibp31k.a();
						while (gv != 3) {
							if (!noTimeout)
								if ((j2cs.ibp31k.a() - start) > 20000)
									throw new ibp31ez(201);

							dj();
						}
						// A 0 set during the wait is kept; any other state becomes 2.
						connectionState = connectionState != 0 ? 2 : 0;
						object current = r.j();
						if (current is ibp31ek) {
							current = ((ibp31ek)current).a;
						}
						result = (object)sslTransport == current;
					}
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
			return result;
		}

		/// <summary>
		/// Ends the asynchronous negotiation, and an exception from t is stored with base.f. socket
		/// is read before t so that a(ev, socket, transport) can compare it with r.i() and ignore a
		/// result for a socket r no longer uses.
		/// </summary>
		private void OnSslNegotiated(System.IAsyncResult asyncResult) {
			object socket, lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				ibp31x sslTransport = (ibp31x)asyncResult.AsyncState;
				socket = ((ibp31di)sslTransport).b;
				try {
					sslTransport.t(asyncResult);
				} catch (System.Exception error) {
					base.f(new ibp31ez(error));
				}
				a(ev, socket, (object)sslTransport);
				j2cs.ibp31p.a(base.s);
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}
		/// <summary>
		/// Raises the plain status event, calls r.d(false), then follows gw: 3 skips SSL and 1
		/// negotiates now. With 2, the path depends on gv: 0 skips SSL, 1 moves to 2 and returns so
		/// the pre-SSL exchange runs on incoming data, and 2 negotiates. When ready, r gets the
		/// line settings, d(null) marks the connection up and raises the connected event, and
		/// acceptData is applied. Failures are stored and reported through d, and r is closed.
		/// </summary>
		private void CompleteConnection() {
			a(j2cs.ibp31d.a("Plain connection status"), (ibp31ez)null);
			try {
				r.d(false);
				bool ready = true;
				switch (gw) {
					case 3:
						break;
					case 1:
						ready = NegotiateSsl(true);
						break;
					case 2:
						switch (gv) {
							case 0:
								break;
							case 1:
								gv = 2;
								r.c(ibp31dh.k);
								r.d(true);
								return;
							case 2:
								ready = NegotiateSsl(true);
								break;
						}
						break;
				}

				if (ready) {
					r.a(eolBytes, maxLineLength, acceptData);
					d((ibp31ez)null);
					k(acceptData);
				}
			} catch (ibp31ez error) {
				base.f(error);
				d(error);
				try {
					r.a(false, false);
				} catch (ibp31ez) {
				}
			}
		}

		/// <summary>
		/// Called after a callback is queued on eventDispatcher: calls j2cs.ibp31p.a on the lock,
		/// then repeats it with 100 until ev is set or eventDispatcher.a() is true.
		/// </summary>
		internal void ct() {
			j2cs.ibp31p.a(base.s);
			while (ev == null && !eventDispatcher.a()) {
				j2cs.ibp31p.a(base.s, 100);
			}
		}

		/// <summary>
		/// After base.bu, disconnects and ignores any error from that.
		/// </summary>
		internal override void bu() {
			object lockObject;
			System.Threading.Monitor.Enter(lockObject = base.s);
			try {
				base.bu();
				try {
					a(false, false);
				} catch (ibp31ez) {
				}
			} finally {
				System.Threading.Monitor.Exit(lockObject);
			}
		}

		/// <summary>
		/// Releases the certificate context held in ak through bj(null).
		/// </summary>
		internal override void bv(bool disposing) {
			base.bv(disposing);
			bj(null);
		}

		/// <summary>
		/// This is the hand-off used by the callbacks below. When ex is set and the caller runs on
		/// another thread, the call is queued on eventDispatcher and ct blocks until it is handled;
		/// otherwise the virtual handler runs directly.
		/// </summary>
		internal void ba(j2cs.ibp31d message) {
			if (ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.a(message);
				ct();
			} else {
				bw(message);
			}
		}

		public virtual void bw(j2cs.ibp31d message) {
			if (certificateHandler != null) {
				certificateHandler.bw(message);
			}
		}

		internal void a(byte[] certificate, j2cs.ibp31d subject, j2cs.ibp31d issuer, j2cs.ibp31d status, bool[] accept) {
			if (ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.a(certificate, subject, issuer, status, accept);
				ct();
			} else {
				ValidateServerCertificate(certificate, j2cs.ibp31d.a(subject), j2cs.ibp31d.a(issuer), j2cs.ibp31d.a(status), accept);
			}
		}

		/// <summary>
		/// If the certificate is not already accepted and am is set, it is accepted when its bytes
		/// equal am, or when am equals aj, the "*" bytes, which accept any certificate. bx may then
		/// change the decision, and only an accepted certificate and its status are recorded in an
		/// and gt.
		/// </summary>
		private void ValidateServerCertificate(byte[] certificate, string subject, string issuer, string status, bool[] accept) {
			if (!accept[0] && am.Length > 0) {
				bool accepted;
				if (ibp31au.a(am, certificate)) {
					accepted = true;
				} else {
					accepted = ibp31au.a(am, aj);
				}
				accept[0] = accepted;
			}
			bx(certificate, j2cs.ibp31d.a(subject), j2cs.ibp31d.a(issuer), j2cs.ibp31d.a(status), accept);
			if (accept[0]) {
				SetAcceptedCertificate(certificate);
				SetAcceptedCertificateStatus(j2cs.ibp31d.a(status));
			}
		}

		public virtual void bx(byte[] certificate, j2cs.ibp31d subject, j2cs.ibp31d issuer, j2cs.ibp31d status, bool[] accept) {
			if (certificateHandler != null) {
				certificateHandler.bx(certificate, subject, issuer, status, accept);
			}
		}

		/// <summary>
		/// Ignored when r now uses a different socket. On success r switches to the SSL transport
		/// and r.m() runs; on failure the connection is closed. gv becomes 3 either way, which ends
		/// the wait in NegotiateSsl.
		/// </summary>
		internal void a(ibp31ez error, object socket, object transport) {
			if (ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.a(error, socket, transport);
				ct();
			} else {
				if (r.i() == socket) {
					if (error != null) {
						base.f(error);
					}
					a(j2cs.ibp31d.a("SSL connection status"), ev);
					if (ev == null) {
						ibp31di sslTransport = (ibp31di)transport;
						r.a(sslTransport, false);
						r.a(sslTransport);
						r.ac = true;
						r.m();
					} else {
						try {
							a(false, false);
						} catch (ibp31ez) {
						}
					}
					gv = 3;
				}
			}

		}

		/// <summary>
		/// Queued only when fireStatusFromMainThread is set; a null error is reported as code 0 and
		/// "OK".
		/// </summary>
		public void a(j2cs.ibp31d description, ibp31ez error) {
			if (fireStatusFromMainThread && ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.a(description, error);
				ct();
			} else if (error == null) {
				av(description, 0, j2cs.ibp31d.a("OK"), ibp31dh.d);
			} else {
				av(description, error.b(), error.ap(), ibp31dh.d);
			}
		}

		/// <summary>
		/// Connected event: null sets connectionState to 2 and reports 0 "OK"; an error sets 0 and
		/// reports the error's code and text.
		/// </summary>
		public virtual void d(ibp31ez error) {
			if (ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.a(error);
				ct();
			} else {
				connectionState = (error == null) ? 2 : 0;
				if (error != null) {
					au(error.b(), error.ap());
				} else {
					au(0, j2cs.ibp31d.a("OK"));
				}
			}
		}

		/// <summary>
		/// Disconnected event: the state becomes 0 before ax runs, with 0 "OK" for a null error.
		/// </summary>
		public virtual void b(ibp31ez error) {
			if (ex != null && System.Threading.Thread.CurrentThread != ex) {
				eventDispatcher.b(error);
				ct();
			} else {
				connectionState = 0;
				if (error != null) {
					ax(error.b(), error.ap());
				} else {
					ax(0, j2cs.ibp31d.a("OK"));
				}
			}
		}

		/// <summary>
		/// These event methods forward to eventSink when the owner implements ibp31fm; otherwise
		/// they do nothing.
		/// </summary>
		public virtual void au(int code, j2cs.ibp31d description) {
			if (eventSink != null) {
				eventSink.a(code, description);
			}
		}

		public virtual void av(j2cs.ibp31d connectionEvent, int code, j2cs.ibp31d description, j2cs.ibp31d extra) {
			if (eventSink != null) {
				eventSink.a(connectionEvent, code, description);
			}
		}

		public virtual void c(byte[] data, bool complete) {
			if (eventSink != null) {
				eventSink.a(data, complete);
			}
		}

		public virtual void d(int code, byte[] data) {
		}

		public virtual void ay(ibp31ez error) {
			if (eventSink != null) {
				eventSink.c(error.b(), error.ap());
			}
		}

		public virtual void e() {
			if (eventSink != null) {
				eventSink.a();
			}
		}

		public virtual void ax(int code, j2cs.ibp31d description) {
			if (eventSink != null) {
				eventSink.b(code, description);
			}
		}
	}
}
