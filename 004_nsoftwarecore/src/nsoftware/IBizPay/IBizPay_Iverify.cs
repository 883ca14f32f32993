/*
 * Wraps an ibp31c4 instance (obj) in a designer-friendly Component that sets up and sends a
 * card-verification transaction. Each public property and method forwards to obj, converts values
 * through the j2cs helpers, and turns ibp31ez errors into IBizPayIverifyException. The constructor
 * first fills obj with defaults and then checks a license. It uses an init string, skips the check
 * for local-host web requests, or otherwise calls LicenseManager, which uses IverifyExtraValues to
 * find a saved key or a license.dat file next to the assembly. The ibp31a3 members raise the SSL
 * events, marshalled to the InvokeThrough control's thread when needed, and disposal releases the
 * license before obj.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Web;
using System.Net;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.IBizPay {
	/// <summary>
  /// The Iverify component allows a merchant to verify a credit card number with PreCharge.
	/// </summary>
	[DefaultEvent("OnSSLStatus")]
	[LicenseProvider(typeof(IverifyExtraValues))]
	public class Iverify : System.ComponentModel.Component, ibp31cl {

		// The getHttpContextxxx() helpers determine whether we're in an ASP context,
		// guarding against HttpContext NullReferenceExceptions.
		private static object GetHttpContextBase() {
			// HttpContext.Current is null outside a web request, so callers read a null result as
			// "not serving a request".
			return HttpContext.Current;
		}
		/// <summary>
		/// Turns any exception into null so callers can test for a web request with a plain null
		/// check. Because HttpContext is referenced only inside GetHttpContextBase, a failure there
		/// surfaces at this call and is caught.
		/// </summary>
		private static object GetHttpContext() {
			try {
			return GetHttpContextBase();
			}
			catch (Exception) {
				return null;
			}
		}

		private static bool FromLocalHostBase() {
			object httpCtx = GetHttpContext();
			if (httpCtx != null) {
				try {
					HttpContext ctx = (HttpContext)httpCtx;
					// Only AddressList[0] is compared, so a machine with several addresses matches
					// a client only on its first one.
					string myIPAddress = Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString();
					if (ctx.Request.UserHostAddress.Equals(myIPAddress)) {
						return true;
					}
					if (ctx.Request.UserHostAddress.StartsWith("127.0.0.")) {
						return true;
					}
				}
				catch (Exception ) { }
			}
			return false;
		}

		/// <summary>
		/// A second guard, so the constructor can call this without a try block and gets false on
		/// any failure.
		/// </summary>
		private static bool FromLocalHost() {
			try {
				return FromLocalHostBase();
			}
			catch (Exception ) {
				return false;
			}
		}


		/// <summary>
		/// Holds every property value and performs every action; all members below forward to it.
		/// It is created in the constructor and disposed in MyDispose.
		/// </summary>
		internal ibp31c4 obj;
		
		/// <summary>
		/// The three shorter constructors all pass through to the two-argument one, filling in null
		/// for the missing container or init string.
		/// </summary>
		public Iverify() : this(null, null) {		
		}
		public Iverify(IContainer container) : this(container, null) {		
		}
		public Iverify(String initstr) : this(null, initstr) {		
		}
    /// <summary>
    /// The order is fixed: register with the container, build obj and fill in its defaults, then
    /// check the license.
    /// </summary>
    public Iverify(IContainer container, String initstr) {
			String initString = initstr;
			if (container != null) {
				// Once added, disposing the container also disposes this component, which runs
				// MyDispose.
				container.Add(this);
			}
			// An ibp31ez from any of these setters stops the seeding at that call and is dropped,
			// so the constructor still goes on to the license check.
			try {
        // This component is passed for both arguments; because the class implements ibp31cl, it
        // can serve as obj's callback target.
        obj = new ibp31c4(this, this);
				// The defaults go through the same obj setters the public properties call
				// (CardExpMonth's setter calls obj.x, for example). These values therefore match
				// the DefaultValue attributes below: "01", "00", "USD", "US" and false.
				obj.x(j2cs.ibp31d.a("01")); //cardExpMonth
        obj.t(j2cs.ibp31d.a("00")); //cardExpYear
        obj.h(j2cs.ibp31d.a("")); //cardNumber
        obj.s(j2cs.ibp31d.a("USD")); //currencyCode
        obj.o(j2cs.ibp31d.a("")); //customerAddress1
        obj.l(j2cs.ibp31d.a("")); //customerAddress2
        obj.c(j2cs.ibp31d.a("")); //customerCity
        obj.g(j2cs.ibp31d.a("US")); //customerCountry
        obj.p(j2cs.ibp31d.a("")); //customerEmail
        obj.w(j2cs.ibp31d.a("")); //customerFirstName
        obj.n(j2cs.ibp31d.a("")); //customerIP
        obj.e(j2cs.ibp31d.a("")); //customerLastName
        obj.r(j2cs.ibp31d.a("")); //customerPhone
        obj.k(j2cs.ibp31d.a("")); //customerState
        obj.u(j2cs.ibp31d.a("")); //customerZip
        obj.m(j2cs.ibp31d.a("")); //description
        obj.d(j2cs.ibp31d.a("")); //invoiceNumber
        obj.v(j2cs.ibp31d.a("")); //merchantClientId
        obj.q(j2cs.ibp31d.a("")); //merchantId
        obj.j(j2cs.ibp31d.a("")); //securityCode1
        obj.i(j2cs.ibp31d.a("")); //securityCode2
				// The default store name is converted with ibp31au.b, whereas the SSLCertStore
				// setter converts with ibp31n.a.
				obj.bl(ibp31au.b(j2cs.ibp31d.a("MY"))); //sslCertStore
        obj.a8(j2cs.ibp31d.a("")); //sslCertStorePassword
        ((ibp31fj)obj).u(0); //sslCertStoreType
        obj.bp(j2cs.ibp31d.a("")); //sslCertSubject
				obj.a(false); //testMode
        obj.f(j2cs.ibp31d.a("")); //transactionAmount
			} catch (ibp31ez) { }
			// There are three license paths. An init string goes to ibp31a7.a. A local-host web
			// request gets no check. Everything else goes through LicenseManager.
			if (initString != null) {
				ibp31a7.a(46, typeof(Iverify), initString);			
			}
			else if (!FromLocalHost())
			{
				// This branch is taken only while serving a web request at runtime; design time
				// and non-web hosts take the plain Validate below.
				if (GetHttpContext() != null
					&& System.ComponentModel.LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime)
				{
					// Locking on typeof(LicenseManager) keeps two constructors from swapping
					// CurrentContext at the same time. The finally block puts the previous context
					// back before the lock is released.
					lock (typeof(LicenseManager))
					{
						LicenseContext prev = System.ComponentModel.LicenseManager.CurrentContext;
						try
						{
							// While this context is current, IverifyExtraValues.GetLicense reads
							// and saves keys through it, because it uses
							// LicenseManager.CurrentContext rather than its context argument.
							System.ComponentModel.LicenseManager.CurrentContext = new ibp31d7();
							// LockContext stops other code from replacing CurrentContext during
							// Validate; UnlockContext must receive this same object.
							System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
							// The License returned here is not stored, so on this path lob stays
							// null and MyDispose has no license to release.
							System.ComponentModel.LicenseManager.Validate(typeof(Iverify), this);
						}
						catch (Exception) {
							// A validation failure is not rethrown; it is handed to ibp31a7.a with
							// a zero result instead.
							int result = 0;
							ibp31a7.a(46, typeof(Iverify), ref result);
						}
						finally
						{
							System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
							System.ComponentModel.LicenseManager.CurrentContext = prev;
						}
					}
				}
				else
				{
					// LicenseManager finds IverifyExtraValues through the class's LicenseProvider
					// attribute. The license is kept in lob so MyDispose can release it.
					lob = System.ComponentModel.LicenseManager.Validate(typeof(Iverify), this);
				}
			}

		}

		/// <summary>
		/// Releases the license before obj. Setting lob to null makes a second call skip the
		/// license, but obj.Dispose runs again on every call.
		/// </summary>
		private void MyDispose() {
			//detach license
			if (lob != null) {
				lob.Dispose();
				lob = null;
			}

			//detach component
			obj.Dispose();
		}

		/// <summary>
		/// MyDispose runs whatever value disposing has. The finally block ensures base.Dispose,
		/// which detaches the component from its container, still runs if MyDispose throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose(); }
			finally { base.Dispose(disposing); }
		}
		

		[EditorAttribute(typeof(AboutIverifyTypeEditor), typeof(UITypeEditor))]
		[ParenthesizePropertyName(true)]
    public string About 
  	{ 
  		// Always returns an empty string, and the setter discards its input; the property exists
  		// only as a slot for AboutIverifyTypeEditor in the property grid.
  		get {
        String tmpString = "";
        return tmpString; }
			set {}
		
    }

    /// <summary>
    /// Shared by all instances and used only as the key for LockContext and UnlockContext.
    /// </summary>
    private static readonly object licenseManagerLock = new object();

    /// <summary>
    /// Set only by the non-web Validate branch of the constructor; null otherwise.
    /// </summary>
    private License lob;

    /// <summary>
    /// The handler list is changed only through the synchronized add and remove accessors below.
    /// </summary>
    public delegate void OnErrorHandler(object sender, IverifyErrorEventArgs e);
		private OnErrorHandler errorHandlers = null;

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError {
			// Synchronized on an instance accessor locks this, which is the same monitor the
			// cross-thread dispatch code waits on.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { errorHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { errorHandlers -= value; }
		}

	
    public delegate void OnSSLServerAuthenticationHandler(object sender, IverifySSLServerAuthenticationEventArgs e);
		private OnSSLServerAuthenticationHandler sslServerAuthenticationHandlers = null;

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslServerAuthenticationHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslServerAuthenticationHandlers -= value; }
		}

	
    public delegate void OnSSLStatusHandler(object sender, IverifySSLStatusEventArgs e);
		private OnSSLStatusHandler sslStatusHandlers = null;

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { sslStatusHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { sslStatusHandlers -= value; }
		}

		/// <summary>
		/// When null, or when InvokeRequired is false, handlers run on whichever thread raises the
		/// event.
		/// </summary>
		private Control invoker = null;
		[Browsable(true), Description("If set to a valid Control, all event calls are synchronized through it.")]
		public Control InvokeThrough {
			get { return invoker; }
			set { invoker = value; }
		}

		/// <summary>
		/// Builds the event arguments only when at least one handler is attached, then dispatches
		/// them the same way as the SSL events.
		/// </summary>
		private void __n5d52b240aef253446ed2e7b0(int errorCode, j2cs.ibp31d description) {
			if (errorHandlers != null) {
				IverifyErrorEventArgs e = new IverifyErrorEventArgs();
				e._ErrorCode = errorCode;
				e._Description =  j2cs.ibp31d.a(description);
				// Any exception from a handler or from marshalling is wrapped in ibp31ez. It
				// reaches the caller only when obj.@do() returns false; otherwise it is dropped.
				try {
				// For cross-thread calls, BeginInvoke queues the handlers on the control's thread.
				// This thread then checks IsCompleted every 10 ms, and Monitor.Wait releases the
				// lock on this between checks. EndInvoke then rethrows any handler exception into
				// the catch.
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult iar = (IAsyncResult)invoker.BeginInvoke(errorHandlers, new Object[] {this, e});
					Object sync = this;
					lock (sync) {
						while (!iar.IsCompleted) {
							System.Threading.Monitor.Wait(sync, 10);
						}
					}
					invoker.EndInvoke(iar);
				}
				else { errorHandlers(this, e); }
        } catch (Exception ex) { ibp31ez cex = new ibp31ez(ex); if (!obj.@do()) {throw cex;} }
			}
		}


		/// <summary>
		/// accept is a one-element array that works as an in/out flag. Handlers see accept[0] as
		/// the starting Accept value, and whatever they leave in Accept is written back. For
		/// example, if accept[0] is false and a handler sets Accept to true, accept[0] becomes
		/// true. With no handlers attached, accept[0] is left unchanged.
		/// </summary>
		void ibp31a3.bx(byte[] certEncoded, j2cs.ibp31d certSubject, j2cs.ibp31d certIssuer, j2cs.ibp31d status, bool[] accept) {
			if (sslServerAuthenticationHandlers != null) {
				IverifySSLServerAuthenticationEventArgs e = new IverifySSLServerAuthenticationEventArgs();
				e._CertEncodedB = certEncoded;
				e._CertSubject =  j2cs.ibp31d.a(certSubject);
				e._CertIssuer =  j2cs.ibp31d.a(certIssuer);
				e._Status =  j2cs.ibp31d.a(status);
				e._Accept = accept[0];
				try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult iar = (IAsyncResult)invoker.BeginInvoke(sslServerAuthenticationHandlers, new Object[] {this, e});
					Object sync = this;
					lock (sync) {
						while (!iar.IsCompleted) {
							System.Threading.Monitor.Wait(sync, 10);
						}
					}
					invoker.EndInvoke(iar);
				}
				else { sslServerAuthenticationHandlers(this, e); }
        } catch (Exception ex) { ibp31ez cex = new ibp31ez(ex); if (!obj.@do()) {throw cex;} }
				// This runs after the catch, so the write-back also happens when a handler
				// exception was dropped; it is skipped when the exception is rethrown.
				accept[0] = e._Accept;
			}
		}


		/// <summary>
		/// Raises OnSSLStatus with a single message, using the same marshalling and exception rules
		/// as the other events.
		/// </summary>
		void ibp31a3.bw(j2cs.ibp31d message) {
			if (sslStatusHandlers != null) {
				IverifySSLStatusEventArgs e = new IverifySSLStatusEventArgs();
				e._Message =  j2cs.ibp31d.a(message);
				try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult iar = (IAsyncResult)invoker.BeginInvoke(sslStatusHandlers, new Object[] {this, e});
					Object sync = this;
					lock (sync) {
						while (!iar.IsCompleted) {
							System.Threading.Monitor.Wait(sync, 10);
						}
					}
					invoker.EndInvoke(iar);
				}
				else { sslStatusHandlers(this, e); }
        } catch (Exception ex) { ibp31ez cex = new ibp31ez(ex); if (!obj.@do()) {throw cex;} }
			}
		}

		///<summary>Expiration month of the credit card specified in CardNumber .</summary>
    [DescriptionAttribute("Expiration month of the credit card specified in CardNumber .")]
		[DefaultValue("01")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CardExpMonth {
			// The getter and setter use differently named obj members (j here, x in the setter),
			// and this mismatch holds for most properties, so check each side separately before
			// changing one. Every setter wraps ibp31ez in IBizPayIverifyException; getters do not
			// wrap anything.
			get { return j2cs.ibp31d.a(obj.j()); }
			set {
				try {
				obj.x(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Expiration year of the credit card specified in CardNumber .</summary>
    [DescriptionAttribute("Expiration year of the credit card specified in CardNumber .")]
		[DefaultValue("00")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CardExpYear {
			get { return j2cs.ibp31d.a(obj.ab()); }
			set {
				try {
				obj.t(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>The credit card number that the customer is using.</summary>
    [DescriptionAttribute("Customer's credit card number for this transaction.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CardNumber {
			get { return j2cs.ibp31d.a(obj.i()); }
			set {
				try {
				obj.h(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Currency code for the transaction.</summary>
    [DescriptionAttribute("Indicates the currency of the transaction.")]
		[DefaultValue("USD")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CurrencyCode {
			get { return j2cs.ibp31d.a(obj.w()); }
			set {
				try {
				obj.s(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>First line of the customer's street address.</summary>
    [DescriptionAttribute("First line of a customer's street address.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerAddress1 {
			get { return j2cs.ibp31d.a(obj.c()); }
			set {
				try {
				obj.o(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Second line of the customer's street address.</summary>
    [DescriptionAttribute("Second line of a customer's street address.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerAddress2 {
			get { return j2cs.ibp31d.a(obj.a()); }
			set {
				try {
				obj.l(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's city.</summary>
    [DescriptionAttribute("Customer's city.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerCity {
			get { return j2cs.ibp31d.a(obj.z()); }
			set {
				try {
				obj.c(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's Country</summary>
    [DescriptionAttribute("Customer's country.")]
		[DefaultValue("US")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerCountry {
			get { return j2cs.ibp31d.a(obj.m()); }
			set {
				try {
				obj.g(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's email address.</summary>
    [DescriptionAttribute("Customer's email address.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerEmail {
			get { return j2cs.ibp31d.a(obj.q()); }
			set {
				try {
				obj.p(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's first name.</summary>
    [DescriptionAttribute("Customer's first name.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerFirstName {
			get { return j2cs.ibp31d.a(obj.v()); }
			set {
				try {
				obj.w(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's IP Address</summary>
    [DescriptionAttribute("Customer's IP Address")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerIP {
			get { return j2cs.ibp31d.a(obj.ad()); }
			set {
				try {
				obj.n(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's last name.</summary>
    [DescriptionAttribute("Customer's last name.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerLastName {
			get { return j2cs.ibp31d.a(obj.ae()); }
			set {
				try {
				obj.e(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's phone number.</summary>
    [DescriptionAttribute("Customer's phone number.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerPhone {
			get { return j2cs.ibp31d.a(obj.t()); }
			set {
				try {
				obj.r(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's State or Province.</summary>
    [DescriptionAttribute("Customer's state or province.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerState {
			get { return j2cs.ibp31d.a(obj.o()); }
			set {
				try {
				obj.k(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Customer's postal code.</summary>
    [DescriptionAttribute("Customer's postal code.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string CustomerZip {
			get { return j2cs.ibp31d.a(obj.n()); }
			set {
				try {
				obj.u(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>A description of the transaction.</summary>
    [DescriptionAttribute("Description of goods purchased.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string Description {
			get { return j2cs.ibp31d.a(obj.g()); }
			set {
				try {
				obj.m(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Returns the fraud score of the transaction.  </summary>
    [DescriptionAttribute("Indicates the likelihood that this transaction is fradulent.")]
		[DefaultValue("")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string FraudScore {
			// Read-only and marked Hidden, so the designer never writes it into generated code;
			// its value comes only from obj.d().
			get { return j2cs.ibp31d.a(obj.d()); }
		}

		///<summary>An invoice number to be assigned to the transaction.</summary>
    [DescriptionAttribute("Merchant-generated invoice number.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string InvoiceNumber {
			get { return j2cs.ibp31d.a(obj.h()); }
			set {
				try {
				obj.d(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Merchant's Client ID</summary>
    [DescriptionAttribute("Merchant's client identification number.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string MerchantClientId {
			get { return j2cs.ibp31d.a(obj.y()); }
			set {
				try {
				obj.v(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Merchant Id obtained from PreCharge.</summary>
    [DescriptionAttribute("Merchant Id number supplied by PreCharge.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string MerchantId {
			get { return j2cs.ibp31d.a(obj.s()); }
			set {
				try {
				obj.q(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Credit card security code #1.</summary>
    [DescriptionAttribute("Security Code #1")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string SecurityCode1 {
			get { return j2cs.ibp31d.a(obj.r()); }
			set {
				try {
				obj.j(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Credit card security code #2.</summary>
    [DescriptionAttribute("Security Code #2")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string SecurityCode2 {
			get { return j2cs.ibp31d.a(obj.u()); }
			set {
				try {
				obj.i(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    /// <summary>
    /// The byte and string forms both read obj.cs() and write through ((ibp31fj)obj).f, so setting
    /// either one changes what the other returns. The string form converts with ibp31n.a in both
    /// directions.
    /// </summary>
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
    [CategoryAttribute("IVerify")]
		public byte[] SSLAcceptServerCertB {
			get { return obj.cs(); }
			set {
				try {
					((ibp31fj)obj).f(value);
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string SSLAcceptServerCert {
			get { return j2cs.ibp31n.a(obj.cs()); }
			set {
				try {
					((ibp31fj)obj).f(j2cs.ibp31n.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}
		/// <summary>
		/// Sets the certificate from length bytes of value starting at offset, rather than from the
		/// whole array.
		/// </summary>
		public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
			try {
					obj.c(value, offset, length);
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

    /// <summary>
    /// Same pairing as SSLAcceptServerCert: both forms share obj.cy() and ((ibp31fj)obj).d.
    /// </summary>
    [Description("The SSL certificate (PEM/base64 encoded).")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[CategoryAttribute("SSL")]
		public byte[] SSLCertEncodedB {
			get { return obj.cy(); }
			set {
				try {
					((ibp31fj)obj).d(value);
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    [Description("The SSL certificate (PEM/base64 encoded).")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string SSLCertEncoded {
			get { return j2cs.ibp31n.a(obj.cy()); }
			set {
				try {
					((ibp31fj)obj).d(j2cs.ibp31n.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}
		/// <summary>
		/// Slice variant of the SSLCertEncoded setter, using offset and length into value.
		/// </summary>
		public void SetSSLCertEncoded(byte[] value, int offset, int length) {
			try {
					((ibp31fj)obj).a(value, offset, length);
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

    /// <summary>
    /// The byte and string forms share obj.bm() and obj.bl; the constructor seeds this storage with
    /// a default.
    /// </summary>
    [Description("The name of the certificate store for the client certificate.")]
		[Browsable(false)]
		[CategoryAttribute("SSL")]
		public byte[] SSLCertStoreB {
			get { return obj.bm(); }
			set {
				try {
					obj.bl(value);
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    [Description("The name of the certificate store for the client certificate.")]
		[Browsable(true)]
		public string SSLCertStore {
			get { return j2cs.ibp31n.a(obj.bm()); }
			set {
				try {
					obj.bl(j2cs.ibp31n.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}
		/// <summary>
		/// Slice variant of the SSLCertStore setter, using offset and length into value.
		/// </summary>
		public void SetSSLCertStore(byte[] value, int offset, int length) {
			try {
					obj.b(value, offset, length);
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

    [Description("The password for the certificate store (if any).")]
		[DefaultValue("")]
		[Browsable(true)]
		[CategoryAttribute("SSL")]
		public string SSLCertStorePassword {
			get { return j2cs.ibp31d.a(obj.bn()); }
			set {
				try {
					obj.a8(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    [Description("The type of certificate store for the client certificate.")]
		[DefaultValue(IverifySSLCertStoreTypes.sslctUser)]
		[Browsable(true)]
		[CategoryAttribute("IVerify")]
		public IverifySSLCertStoreTypes SSLCertStoreType {
			// The stored int is cast to the enum as is; C# allows a cast from an int outside the
			// defined members without error.
			get { return (IverifySSLCertStoreTypes)obj.bo(); }
			set {
				try {
					((ibp31fj)obj).u((int)value);
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>The subject of the certificate used for client authentication.</summary>
    [DescriptionAttribute("The subject of the certificate used for client authentication.")]
		[DefaultValue("")]
		[CategoryAttribute("SSL")]
		[Browsable(true)]
		public string SSLCertSubject {
			get { return j2cs.ibp31d.a(obj.bq()); }
			set {
				try {
				obj.bp(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

    /// <summary>
    /// Read-only; both SSLServerCertB and SSLServerCert read obj.c5(), with the string form
    /// converted through ibp31n.a.
    /// </summary>
    [Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[CategoryAttribute("IVerify")]
		public byte[] SSLServerCertB {
			get { return obj.c5(); }
		}

    [Description("The server certificate for the last established connection.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		public string SSLServerCert {
			get { return j2cs.ibp31n.a(obj.c5()); }
		}

    [Description("The verification status of the server certificate for the last established connection.")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(true)]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		public string SSLServerCertStatus {
			// Read-only and not settable by callers; the value comes only from obj.c1().
			get { return j2cs.ibp31d.a(obj.c1()); }
		}

    /// <summary>Indicates whether this is a test or live transaction.</summary>
    [Description("Indicates whether this is a test or live transaction.")]
    [DefaultValue(false)]
    [CategoryAttribute("IVerify")]
		[Browsable(true)]
		public bool TestMode {
			// Passed straight through with no string conversion, unlike the text properties.
			get { return obj.ac(); }
			set {
				try {
				obj.a(value);
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Transaction Amount: Purchase amount for the transaction. </summary>
    [DescriptionAttribute("Purchase amount for the transaction.")]
		[DefaultValue("")]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string TransactionAmount {
			get { return j2cs.ibp31d.a(obj.x()); }
			set {
				try {
				obj.f(j2cs.ibp31d.a(value));
				} catch (ibp31ez e) {
					throw new IBizPayIverifyException(e);
				}
			}
		}

		///<summary>Transaction Id: Transaction id returned from PreCharge.</summary>
    [DescriptionAttribute("Transaction Id returned from PreCharge.")]
		[DefaultValue("")]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[CategoryAttribute("IVerify")]
		[Browsable(true)]
		public string TransactionId {
			// Read-only; the value comes only from obj.k() and has no setter.
			get { return j2cs.ibp31d.a(obj.k()); }
		}

		/// <summary>Sets an optional configuration setting.</summary>
		public string Config(string configurationString) {
			// Converts the argument with ibp31d.a, passes it to obj.bc, and converts obj.bc's
			// result back before returning it.
			try {
    		return j2cs.ibp31d.a(obj.bc(j2cs.ibp31d.a(configurationString)));
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

		/// <summary> Interrupt the current action.</summary>
		public void Interrupt() {
			try {
				// Forwards to obj.bw; an ibp31ez raised there is rethrown as
				// IBizPayIverifyException.
				obj.bw();
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

		/// <summary> Reset the IVerify object to its initial values.</summary>
		public void Reset() {
			try {
				// Forwards to obj.an with the same exception wrapping as the other actions.
				obj.an();
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

		/// <summary> Sends the transaction to PreCharge for authorization. </summary>
		public void Send() {
			try {
				// Forwards to obj.p; an ibp31ez raised there reaches the caller as
				// IBizPayIverifyException with the same code and message.
				obj.p();
			} catch (ibp31ez e) {
				throw new IBizPayIverifyException(e);
			}
		}

	}

	public class IverifyExtraValues : LicenseProvider {
		/// <summary>
		/// Tries three sources in order: a key already saved in LicenseManager.CurrentContext, then
		/// a license.dat file next to a non-.exe assembly, then a license with no key. Every path
		/// either returns a license or throws.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, Object instance, Boolean allowExceptions) {
			IverifyLicense lic;
			String licString = null;
			// Reads from LicenseManager.CurrentContext, not the context parameter, so inside the
			// constructor's web branch this is the ibp31d7 context.
			if ((licString = LicenseManager.CurrentContext.GetSavedLicenseKey(type, null)) != null) {
				return new IverifyLicense(instance, licString);
			}

			else if (!type.Assembly.Location.ToLower().EndsWith(".exe")) {
				// This branch is skipped when the assembly path ends in ".exe" in any letter case.
				String loc = type.Module.Assembly.Location;
				// Cuts the file name from the assembly path and appends the new name. For example,
				// "bin\Lib.dll" loses "Lib.dll" (7 characters) and becomes "bin\license.dat".
				loc = loc.Substring(0, loc.Length - (Path.GetFileName(loc).Length)) + "license.dat";
				try {
					if (File.Exists(loc)) {
						StreamReader sr = new StreamReader((Stream)new FileStream(loc, FileMode.Open));
						licString = sr.ReadToEnd();
			 			lic = new IverifyLicense(instance, licString);
						// Saves the file contents as the key so later calls can take the first
						// branch in a context that keeps saved keys.
						LicenseManager.CurrentContext.SetSavedLicenseKey(type, licString);
						sr.Close();
                        return lic;
					}
				}
				catch (IBizPayIverifyException e) { throw e; }
				catch (Exception ) { }
			}

				// Reached when no saved key or readable license.dat was found. Any exception other
				// than IBizPayIverifyException in the file branch also ends up here.
				LicenseManager.CurrentContext.SetSavedLicenseKey(type, "");
				lic = new IverifyLicense(instance);

				return lic;
		}

	}



	/// <summary> The exception that is thrown when a component of IBizPay Component Suite encounters an error.</summary>
	public class IBizPayIverifyException : System.Exception {
		/// <summary>
		/// Stays 0 unless one of the constructors supplies a code.
		/// </summary>
		private int code = 0;
		public int Code { get { return code; } }

		public IBizPayIverifyException(int code, String message) : base(message) {
			this.code = code;
		}

		/// <summary>
		/// Copies both the message and the numeric code from the ibp31ez, so callers can read the
		/// code through Code.
		/// </summary>
		public IBizPayIverifyException(ibp31ez e) : base(e.getMessage()) {
			this.code = e.getCode();
		}
	}

}
