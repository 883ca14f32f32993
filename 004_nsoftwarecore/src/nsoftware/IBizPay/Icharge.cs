/*
 * Wraps a payment-gateway engine object held in obj as a designer-friendly Component. The
 * constructor creates obj, sets default values through it and then checks a license. Most
 * properties and every operation method forward to a member of obj, converting strings or byte
 * arrays on the way, and an ibp31ez from a setter or method is rethrown as
 * IBizPayIchargeException. Three explicit interface methods raise OnError,
 * OnSSLServerAuthentication and OnSSLStatus, optionally marshalled onto a Control's thread. The
 * two nested indexers share the same obj, and Dispose releases the license object before obj.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Net;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using nsoftware.core;
using nsoftware.core.j2cs;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Web;

namespace nsoftware.IBizPay{
/// <summary>The Icharge component provides access to the ICharge secure Gateway Service.</summary>
[LicenseProviderAttribute(typeof(nsoftware.IBizPay.IchargeExtraValues))][DefaultEvent("OnSSLStatus")]
public class Icharge : Component, core.ibp31en {

	/// <summary>
	/// Returns HttpContext.Current typed as object, which is null outside an ASP.NET request.
	/// Keeping the System.Web reference in this small method lets GetHttpContext catch a failure
	/// that only appears when this method is compiled or run.
	/// </summary>
	static private object GetHttpContextBase()
	{
		object hcon = HttpContext.Current;
		return hcon;
	}

	/// <summary>
	/// Any exception from reading the HTTP context, including one caused by System.Web being
	/// unusable in this process, becomes null, so callers treat it the same as having no current
	/// request.
	/// </summary>
	static private object GetHttpContext()
	{
#pragma warning disable 168
		try
		{
			return GetHttpContextBase();
		}
		catch(Exception ex)
		{
			return null;
		}
#pragma warning restore 168
	}

	static private bool FromLocalHostBase()
	{
		object hcon = GetHttpContext();
		if (hcon != null)
		{
			try
			{
				HttpContext hc = (HttpContext) hcon;
				// Only AddressList[0] is compared, so on a host with several addresses, a request
				// arriving on another of them fails this particular test.
				string localHost = Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString();
				if (hc.Request.UserHostAddress.Equals(localHost)) return true;
				else if (hc.Request.UserHostAddress.StartsWith("127.0.0.")) return true;
			}
			catch (Exception ex)
			{}
		}
		return false;
	}

	/// <summary>
	/// Outer guard so that nothing thrown while evaluating the local-host test escapes into the
	/// constructor; any failure counts as not local.
	/// </summary>
	static private bool FromLocalHost()
	{
#pragma warning disable 168
		try
		{
			return FromLocalHostBase();
		}
		catch(Exception ex)
		{
			return false;
		}
#pragma warning restore 168
	}

	/// <summary>
	/// Engine object behind the component's properties and methods; created in the constructor,
	/// shared with both special-field indexers and disposed in MyDispose.
	/// </summary>
	internal core.ibp31cr obj;
	/// <summary>
	/// License returned by LicenseManager.Validate on the non-web path; it stays null on the other
	/// paths and is disposed and cleared in MyDispose.
	/// </summary>
	private License lob;
  
	
	/// <summary>This is the Icharge component constructor.</summary>
	public Icharge() : this((IContainer) null, (string) null) {}
	
	/// <summary>This is the Icharge component constructor.</summary>
	public Icharge(IContainer container) : this(container, (string) null) {}
  
	/// <summary>This is the Icharge component constructor.</summary>
	public Icharge(string initstr) : this((IContainer) null, initstr) {}


	/// <summary>This is the Icharge component constructor.</summary>
	public Icharge(IContainer container, string initstr) {
		// All other constructors funnel here. A non-null initstr is treated as a runtime key and
		// handed to ibp31a7.a instead of LicenseManager; a null one selects the
		// LicenseManager-based checks below.
		string runtimeKey = initstr;
		if (container != null) {
			// Once added, the container's own Dispose also disposes this component.
			container.Add(this);
		}
	  
		// If obj throws ibp31ez while any default is being set, the remaining defaults are
		// skipped, the exception is discarded and construction continues with licensing.
		try {
			// The component passes itself in both parameters; because it implements ibp31en, the
			// explicit callback methods further down are the ones that raise its public events.
			obj = new core.ibp31cr(this, this);
			// The indexers are built over this same obj, so they read and write its live special
			// field data rather than a snapshot.
			SpecialFieldNames = new SpecialFieldNamesIndexer(obj);
			SpecialFieldValues = new SpecialFieldValuesIndexer(obj);

			// initialize property default values
			obj.aa(core.j2cs.ibp31d.a("")); /* CardCVV2Data */
			// These defaults mirror each property's DefaultValueAttribute (01 here, 00 next, 80
			// for ProxyPort, 30 for Timeout, ttVoid for TransactionType, gwAuthorizeDotNet for
			// Gateway). The designer skips serializing a value equal to its attribute, so changing
			// one side without the other makes generated code drop or add assignments.
			obj.ae(core.j2cs.ibp31d.a("01")); /* CardExpMonth */
			obj.ab(core.j2cs.ibp31d.a("00")); /* CardExpYear */
			obj.s(core.j2cs.ibp31d.a("")); /* CardNumber */
			obj.t(core.j2cs.ibp31d.a("")); /* CustomerAddress */
			obj.d(core.j2cs.ibp31d.a("")); /* CustomerCity */
			obj.q(core.j2cs.ibp31d.a("")); /* CustomerCountry */
			obj.x(core.j2cs.ibp31d.a("")); /* CustomerEmail */
			obj.u(core.j2cs.ibp31d.a("")); /* CustomerFax */
			obj.f(core.j2cs.ibp31d.a("")); /* CustomerFirstName */
			obj.r(core.j2cs.ibp31d.a("")); /* CustomerId */
			obj.j(core.j2cs.ibp31d.a("")); /* CustomerLastName */
			obj.y(core.j2cs.ibp31d.a("")); /* CustomerPhone */
			obj.v(core.j2cs.ibp31d.a("")); /* CustomerState */
			obj.ad(core.j2cs.ibp31d.a("")); /* CustomerZip */
			obj.a6(core.j2cs.ibp31d.a("")); /* FirewallHost */
			obj.a3(core.j2cs.ibp31d.a("")); /* FirewallPassword */
			((core.ibp31fj) obj).w(0); /* FirewallPort */
			((core.ibp31fj) obj).v(0); /* FirewallType */
			obj.a4(core.j2cs.ibp31d.a("")); /* FirewallUser */
			obj.c((int) IchargeGateways.gwAuthorizeDotNet); /* Gateway */
			obj.z(core.j2cs.ibp31d.a("")); /* GatewayURL */
			obj.h(core.j2cs.ibp31d.a("")); /* InvoiceNumber */
			obj.g(core.j2cs.ibp31d.a("")); /* MerchantLogin */
			obj.p(core.j2cs.ibp31d.a("")); /* MerchantPassword */
			obj.am(core.j2cs.ibp31d.a("")); /* ProxyPassword */
			((core.ibp31ao) obj).n(80); /* ProxyPort */
			obj.@as(core.j2cs.ibp31d.a("")); /* ProxyServer */
			((core.ibp31ao) obj).r((int) IchargeProxySSLs.psAuto); /* ProxySSL */
			obj.at(core.j2cs.ibp31d.a("")); /* ProxyUser */
			((core.ibp31an) obj).g(0); /* SpecialFieldCount */
			// SSLCertStore is set from the result of ibp31au.b applied to the string. The property
			// has no DefaultValueAttribute, so the designer has no default to compare it with.
			obj.bl(core.ibp31au.b(core.j2cs.ibp31d.a("MY"))); /* SSLCertStore */
			obj.a8(core.j2cs.ibp31d.a("")); /* SSLCertStorePassword */
			((core.ibp31fj) obj).u((int) IchargeSSLCertStoreTypes.sstUser); /* SSLCertStoreType */
			obj.bp(core.j2cs.ibp31d.a("")); /* SSLCertSubject */
			// Timeout is an int and goes in without any string conversion.
			obj.bs(30); /* Timeout */
			obj.m(core.j2cs.ibp31d.a("")); /* TransactionAmount */
			obj.i(core.j2cs.ibp31d.a("")); /* TransactionDesc */
			obj.l(core.j2cs.ibp31d.a("")); /* TransactionId */
			obj.d((int) IchargeTransactionTypes.ttVoid); /* TransactionType */
		} catch (core.ibp31ez ex) {
		}
	  
		// With no runtime key, requests from this machine skip the check entirely. Otherwise, a
		// web request at run time validates under a temporary license context, and every other
		// case calls LicenseManager.Validate directly.
		if (runtimeKey == null) {

			// Use runtime licensing.
			if (!FromLocalHost()) {
				// Both conditions are required: a current HTTP request and LicenseManager
				// reporting run-time use. Design-time use inside a web host falls through to the
				// plain Validate branch.
				if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
					// Locking on typeof(LicenseManager) serialises the swap of the process-wide
					// CurrentContext among threads running this block, so one constructor cannot
					// restore the context while another is mid-validation.
					lock (typeof(LicenseManager)) {
						// The previous context is saved so the finally block can put it back
						// whether validation succeeds or throws.
						LicenseContext currentContext = LicenseManager.CurrentContext;
						try {
							try {
								// Validation runs under a context of type ibp31d7 instead of
								// whatever context the caller had.
								LicenseManager.CurrentContext = new core.ibp31d7();
								// LockContext stops other code from replacing CurrentContext until
								// UnlockContext is called with the same licenseManagerLock object.
								LicenseManager.LockContext(licenseManagerLock);
								// The License returned here is not stored, so lob stays null on
								// this path.
								LicenseManager.Validate(typeof(Icharge), this);
							}
							catch (Exception) {
								// A failed Validate does not end construction here; instead,
								// ibp31a7.a is called with a zeroed ref int.
								int temp_0 = 0;
								core.ibp31a7.a(24, typeof(Icharge), ref temp_0);
							}
						}
						finally {
							// Unlocking has to come before restoring CurrentContext, because
							// LicenseManager refuses to change a locked context and would throw
							// from this finally block.
							LicenseManager.UnlockContext(licenseManagerLock);
							LicenseManager.CurrentContext = currentContext;
						}
					}
				}
				else {
					// Outside a web request, or at design time, LicenseManager.Validate throws
					// LicenseException when no valid license is granted, which aborts the
					// constructor. The License it returns is kept so MyDispose can release it.
					lob = LicenseManager.Validate(typeof(Icharge), this);
				}
			}
		}
		else {
			// With an explicit key, the check is delegated to ibp31a7.a, and the local-host and
			// HTTP tests are not run at all.
			core.ibp31a7.a(24, typeof(Icharge), runtimeKey);
		}
	}
  
	/// <summary>
	/// Static token for LockContext and UnlockContext. As a static readonly field, it is
	/// initialised before the first instance constructor runs, even though it is declared after it.
	/// </summary>
	private static readonly object licenseManagerLock = new Object();

	/// <summary>
	/// Releases the License first and clears lob, so a repeated call does not dispose it twice. obj
	/// is not cleared, so every call reaches obj.Dispose.
	/// </summary>
	private void MyDispose() {
	
		if (lob != null) {
			lob.Dispose();
			lob = null;
		}
		obj.Dispose();
	}

	/// <summary>
	/// MyDispose runs whatever the value of disposing. The finally makes Component's own disposal,
	/// such as removal from its container and the Disposed event, happen even if releasing obj
	/// throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
		try {
			MyDispose();
		}
		finally {
			base.Dispose(disposing);
		}
	}
  
	
	/// <summary>
	/// Design-time hook only: the EditorAttribute attaches AboutIchargeTypeEditor in the property
	/// grid, the getter yields an empty string and assignments have no effect.
	/// </summary>
	[
	ParenthesizePropertyNameAttribute(true)
	]
	[EditorAttribute(typeof(nsoftware.IBizPay.AboutIchargeTypeEditor), typeof(UITypeEditor))]
	public string About {
	get {
			
			string propval = "";
			return propval;
		}
	set { }
	}


	// OnError event
	/// <summary>Information about errors during data delivery.</summary>
	[DescriptionAttribute("Information about errors during data delivery.")]public event OnErrorHandler OnError;
	public delegate void OnErrorHandler(object sender, IchargeErrorEventArgs e);


	// OnSSLServerAuthentication event
	/// <summary>Fired after the server presents its certificate to the client.</summary>
	[DescriptionAttribute("Fired after the server presents its certificate to the client.")]public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
	/// <summary>
	/// Handlers can change the event arguments' _Accept, which the ibp31a3.bx callback copies back
	/// to its caller after the handler returns.
	/// </summary>
	public delegate void OnSSLServerAuthenticationHandler(object sender, IchargeSSLServerAuthenticationEventArgs e);


	// OnSSLStatus event
	/// <summary>Shows the progress of the secure connection.</summary>
	[DescriptionAttribute("Shows the progress of the secure connection.")]public event OnSSLStatusHandler OnSSLStatus;
	public delegate void OnSSLStatusHandler(object sender, IchargeSSLStatusEventArgs e);

	/// <summary>
	/// Target Control for marshalling events; when null, handlers run on whichever thread calls the
	/// callback.
	/// </summary>
	private Control invoker;

	/// <summary>If set to a valid Control, all event calls are synchronized through it.</summary>
	[DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it.")]
	[BrowsableAttribute(true)]
	public Control InvokeThrough { get { return invoker; } set { invoker = value; } }
	


	/// <summary>
	/// Raises OnError. When InvokeThrough is set and the current thread is not the control's
	/// thread, the handler is queued with BeginInvoke and this thread blocks until it finishes;
	/// otherwise the handler runs inline. Nothing is built when no handler is attached.
	/// </summary>
	void core.ibp31en.bx(int errorCode, core.j2cs.ibp31d description){
		if (OnError != null) {
			IchargeErrorEventArgs e = new IchargeErrorEventArgs();
		
			e._ErrorCode = errorCode;
			// description is converted through ibp31d.a into the string the handler sees.
			e._Description = core.j2cs.ibp31d.a(description);
			try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult asyncRes;
					asyncRes = invoker.BeginInvoke(OnError, new object[] {this, e});
					// The lock on this exists because Monitor.Wait requires holding the monitor.
					// Wait returns after at most 10 ms, so IsCompleted is rechecked roughly every
					// 10 ms. The control's thread must keep processing its message queue, or this
					// loop does not end.
					object asyncLock = this;
					while (!asyncRes.IsCompleted) {
						lock (asyncLock) {
							Monitor.Wait(asyncLock, 10);
						}
					}
					// EndInvoke rethrows any exception the handler threw on the control's thread,
					// so it reaches the catch below just like a failure of an inline handler.
					invoker.EndInvoke(asyncRes);
				}
				else OnError(this, e);
			}
			catch (Exception ie) {
				// Handler exceptions are wrapped in ibp31ez and rethrown only when obj.@do()
				// returns false; otherwise they are dropped and the callback returns normally.
				core.ibp31ez x = new core.ibp31ez(ie);
				if (!obj.@do()) {
					throw x;
				}
			}
			
		}
	}

	/// <summary>
	/// Lets handlers inspect the server certificate and decide whether to accept it. accept is a
	/// one-element array used as an in/out flag: its value seeds e._Accept, and the handler's
	/// possibly changed value is written back for the caller.
	/// </summary>
	void core.ibp31a3.bx(byte[] certEncoded, core.j2cs.ibp31d certSubject, core.j2cs.ibp31d certIssuer, core.j2cs.ibp31d status, bool[] accept){
		if (OnSSLServerAuthentication != null) {
			IchargeSSLServerAuthenticationEventArgs e = new IchargeSSLServerAuthenticationEventArgs();
		
			// The certificate array is assigned by reference, so the handler sees the same array
			// object the caller passed.
			e._CertEncodedB = certEncoded;
			e._CertSubject = core.j2cs.ibp31d.a(certSubject);
			e._CertIssuer = core.j2cs.ibp31d.a(certIssuer);
			e._Status = core.j2cs.ibp31d.a(status);
			e._Accept = accept[0];
			try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult asyncRes;
					asyncRes = invoker.BeginInvoke(OnSSLServerAuthentication, new object[] {this, e});
					object asyncLock = this;
					while (!asyncRes.IsCompleted) {
						lock (asyncLock) {
							Monitor.Wait(asyncLock, 10);
						}
					}
					invoker.EndInvoke(asyncRes);
				}
				else OnSSLServerAuthentication(this, e);
			}
			catch (Exception ie) {
				core.ibp31ez x = new core.ibp31ez(ie);
				if (!obj.@do()) {
					throw x;
				}
			}
			
			// The write-back also happens when a handler exception was swallowed, keeping whatever
			// e._Accept held then. When the exception is rethrown, this line is skipped and
			// accept[0] keeps its incoming value.
			accept[0] = e._Accept;
		}
	}

	/// <summary>
	/// Raises OnSSLStatus with the progress message, using the same marshalling and exception rules
	/// as the OnError callback.
	/// </summary>
	void core.ibp31a3.bw(core.j2cs.ibp31d message){
		if (OnSSLStatus != null) {
			IchargeSSLStatusEventArgs e = new IchargeSSLStatusEventArgs();
		
			e._Message = core.j2cs.ibp31d.a(message);
			try {
				if (invoker != null && invoker.InvokeRequired) {
					IAsyncResult asyncRes;
					asyncRes = invoker.BeginInvoke(OnSSLStatus, new object[] {this, e});
					object asyncLock = this;
					while (!asyncRes.IsCompleted) {
						lock (asyncLock) {
							Monitor.Wait(asyncLock, 10);
						}
					}
					invoker.EndInvoke(asyncRes);
				}
				else OnSSLStatus(this, e);
			}
			catch (Exception ie) {
				core.ibp31ez x = new core.ibp31ez(ie);
				if (!obj.@do()) {
					throw x;
				}
			}
			
		}
	}

  
	
	/// <summary>A three digit security code located on the back of many credit cards (optional).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("A three digit security code located on the back of many credit cards (optional).")		]
	public string CardCVV2Data {
		get {
			// Getters have no try/catch, so an ibp31ez from a read escapes unwrapped. Reads use
			// obj.ab() and writes use obj.aa(string), while obj.ab(string) is the CardExpYear
			// setter: member names on obj are reused across unrelated properties, and the argument
			// list decides which one is hit.
			string propval = core.j2cs.ibp31d.a(obj.ab());return propval;
		}
		set {
			// Engine errors from the setter surface as IBizPayIchargeException wrapping the
			// original ibp31ez; the same wrapping is used by every obj-backed setter and method
			// below.
			try {
				obj.aa(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Expiration month of the credit card specified in CardNumber .</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute("01"),
	DescriptionAttribute("Expiration month of the credit card specified in CardNumber .")		]
	public string CardExpMonth {
		get {
			// obj.ae() with no argument returns CustomerZip; only the string overload
			// obj.ae(string) writes this month.
			string propval = core.j2cs.ibp31d.a(obj.ac());return propval;
		}
		set {
			try {
				obj.ae(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Expiration year of the credit card specified in CardNumber .</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute("00"),
	DescriptionAttribute("Expiration year of the credit card specified in CardNumber .")		]
	public string CardExpYear {
		get {
			// Read through obj.u(), whereas obj.u(string) is the CustomerFax setter.
			string propval = core.j2cs.ibp31d.a(obj.u());return propval;
		}
		set {
			try {
				obj.ab(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's credit card number for this transaction.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's credit card number for this transaction.")		]
	public string CardNumber {
		get {
			// obj.x() reads the card number, but obj.x(string) writes CustomerEmail; this property
			// is written through obj.s(string).
			string propval = core.j2cs.ibp31d.a(obj.x());return propval;
		}
		set {
			try {
				obj.s(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Type of credit card being used in this transaction.</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(IchargeCardTypes.ctUnknown),
	DescriptionAttribute("Type of credit card being used in this transaction."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public IchargeCardTypes CardType {
		get {
			// The int from obj.ap() is cast to IchargeCardTypes without a range check, so an
			// undefined number shows up as a bare enum value. The constructor sets no default, and
			// the property is hidden from the grid and from designer serialization.
			IchargeCardTypes propval = (IchargeCardTypes) obj.ap();return propval;
		}
		set {
			try {
				// Passes the enum's underlying int. obj.b with two strings is Capture, and with a
				// byte slice it is SetSSLCertStore.
				obj.b((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's street address.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's street address.")		]
	public string CustomerAddress {
		get {
			// obj.r() reads the address, while obj.r(string) writes CustomerId. The address is
			// written through obj.t(string), whose no-argument form returns InvoiceNumber.
			string propval = core.j2cs.ibp31d.a(obj.r());return propval;
		}
		set {
			try {
				obj.t(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's city.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's city.")		]
	public string CustomerCity {
		get {
			// Written through obj.d(string); obj.d(int) sets TransactionType, and obj.d(string,
			// string) adds a special field.
			string propval = core.j2cs.ibp31d.a(obj.ax());return propval;
		}
		set {
			try {
				obj.d(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's country.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's country.")		]
	public string CustomerCountry {
		get {
			// Read through obj.o(); obj.q() without an argument returns MerchantLogin instead.
			string propval = core.j2cs.ibp31d.a(obj.o());return propval;
		}
		set {
			try {
				obj.q(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's email address.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's email address.")		]
	public string CustomerEmail {
		get {
			// Read via obj.aj() and written via obj.x(string), whose no-argument form returns
			// CardNumber.
			string propval = core.j2cs.ibp31d.a(obj.aj());return propval;
		}
		set {
			try {
				obj.x(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's fax number.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's fax number.")		]
	public string CustomerFax {
		get {
			// obj.y() reads the fax, while obj.y(string) writes CustomerPhone.
			string propval = core.j2cs.ibp31d.a(obj.y());return propval;
		}
		set {
			try {
				obj.u(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's first name.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's first name.")		]
	public string CustomerFirstName {
		get {
			// obj.at() reads this value, but obj.at(string) writes ProxyUser. Writes here go to
			// obj.f(string), and obj.f() returns GatewayURL.
			string propval = core.j2cs.ibp31d.a(obj.at());return propval;
		}
		set {
			try {
				obj.f(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Merchant-generated customer Id.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Merchant-generated customer Id.")		]
	public string CustomerId {
		get {
			// obj.@as() reads it, while obj.@as(string) writes ProxyServer. The @ prefix lets the
			// C# keyword as be used as a member name.
			string propval = core.j2cs.ibp31d.a(obj.@as());return propval;
		}
		set {
			try {
				obj.r(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's last name.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's last name.")		]
	public string CustomerLastName {
		get {
			string propval = core.j2cs.ibp31d.a(obj.az());return propval;
		}
		set {
			try {
				obj.j(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's phone number.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's phone number.")		]
	public string CustomerPhone {
		get {
			string propval = core.j2cs.ibp31d.a(obj.ar());return propval;
		}
		set {
			try {
				obj.y(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's state.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's state.")		]
	public string CustomerState {
		get {
			string propval = core.j2cs.ibp31d.a(obj.ag());return propval;
		}
		set {
			try {
				// obj.v(string) writes this value, obj.v() with no argument is what ResetData
				// calls, and v(int) on the ibp31fj cast sets FirewallType.
				obj.v(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Customer's zip code (or postal code if outside of the USA).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Customer's zip code (or postal code if outside of the USA).")		]
	public string CustomerZip {
		get {
			// obj.ae() reads the zip. Writes go to obj.ad(string), whose no-argument form returns
			// TransactionApproved.
			string propval = core.j2cs.ibp31d.a(obj.ae());return propval;
		}
		set {
			try {
				obj.ad(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Name or IP address of firewall (optional).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Firewall"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Name or IP address of firewall (optional).")		]
	public string FirewallHost {
		get {
			// obj.c6() reads it. Writes go to obj.a6(string), while obj.a6() with no argument
			// returns ResponseAVS.
			string propval = core.j2cs.ibp31d.a(obj.c6());return propval;
		}
		set {
			try {
				obj.a6(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>A password if authentication is to be used when connecting through the firewall.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Firewall"),
	DefaultValueAttribute(""),
	DescriptionAttribute("A password if authentication is to be used when connecting through the firewall.")		]
	public string FirewallPassword {
		get {
			// obj.a3(string) writes the password, while obj.a3() reads ResponseApprovalCode.
			string propval = core.j2cs.ibp31d.a(obj.df());return propval;
		}
		set {
			try {
				obj.a3(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Port of the firewall to connect to.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Firewall"),
	DefaultValueAttribute(0),
	DescriptionAttribute("Port of the firewall to connect to.")		]
	public int FirewallPort {
		get {
			// Read directly from obj.dc() but written through the ibp31fj cast, the same route the
			// constructor uses for its 0 default. obj.w() without the cast is PreAuthorize.
			int propval = obj.dc();return propval;
		}
		set {
			try {
				((core.ibp31fj) obj).w(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Determines the type of firewall to connect through.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Firewall"),
	DefaultValueAttribute(IchargeFirewallTypes.ftNone),
	DescriptionAttribute("Determines the type of firewall to connect through.")		]
	public IchargeFirewallTypes FirewallType {
		get {
			// The int from obj.dg() is cast to IchargeFirewallTypes without a range check.
			IchargeFirewallTypes propval = (IchargeFirewallTypes) obj.dg();return propval;
		}
		set {
			try {
				((core.ibp31fj) obj).v((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>A user name if authentication is to be used connecting through a firewall.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Firewall"),
	DefaultValueAttribute(""),
	DescriptionAttribute("A user name if authentication is to be used connecting through a firewall.")		]
	public string FirewallUser {
		get {
			// obj.a4(string) writes the user, while obj.a4() reads ResponseCode.
			string propval = core.j2cs.ibp31d.a(obj.cv());return propval;
		}
		set {
			try {
				obj.a4(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Gateway to process transactions with.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(IchargeGateways.gwAuthorizeDotNet),
	DescriptionAttribute("Gateway to process transactions with.")		]
	public IchargeGateways Gateway {
		get {
			// obj.au() yields the gateway number, whereas obj.au(string) writes
			// ProxyAuthorization. The write goes through obj.c(int).
			IchargeGateways propval = (IchargeGateways) obj.au();return propval;
		}
		set {
			try {
				obj.c((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Default URL for a specific Gateway .</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Default URL for a specific Gateway .")		]
	public string GatewayURL {
		get {
			// obj.f() reads the URL. Writes use obj.z(string), and obj.z() with no argument is
			// ResetSpecialFields.
			string propval = core.j2cs.ibp31d.a(obj.f());return propval;
		}
		set {
			try {
				obj.z(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Merchant-generated invoice number.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Merchant-generated invoice number.")		]
	public string InvoiceNumber {
		get {
			// Read via obj.t(), whose string overload writes CustomerAddress; written via
			// obj.h(string).
			string propval = core.j2cs.ibp31d.a(obj.t());return propval;
		}
		set {
			try {
				obj.h(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Merchant's Gateway login.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Merchant's Gateway login.")		]
	public string MerchantLogin {
		get {
			// obj.q() reads the login, while obj.q(string) writes CustomerCountry.
			string propval = core.j2cs.ibp31d.a(obj.q());return propval;
		}
		set {
			try {
				obj.g(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Merchant's Gateway password.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Merchant's Gateway password.")		]
	public string MerchantPassword {
		get {
			// Written through obj.p(string); obj.p() with no argument is Authorize.
			string propval = core.j2cs.ibp31d.a(obj.ah());return propval;
		}
		set {
			try {
				obj.p(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Similar to the Authorization property, but for proxy authorization.</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Similar to the Authorization property, but for proxy authorization."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ProxyAuthorization {
		// Hidden from the property grid and from designer serialization. It is read via obj.ce()
		// and written via obj.au(string).
		get {
			string propval = core.j2cs.ibp31d.a(obj.ce());return propval;
		}
		set {
			try {
				obj.au(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>A password if Basic authentication is to be used for the proxy.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(""),
	DescriptionAttribute("A password if Basic authentication is to be used for the proxy.")		]
	public string ProxyPassword {
		get {
			string propval = core.j2cs.ibp31d.a(obj.ci());return propval;
		}
		set {
			try {
				obj.am(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Port for the proxy server (default 80).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(80),
	DescriptionAttribute("Port for the proxy server (default 80).")		]
	public int ProxyPort {
		get {
			// obj.bx() here is a member of the engine object and is separate from the bx callbacks
			// the component itself implements for ibp31en and ibp31a3.
			int propval = obj.bx();return propval;
		}
		set {
			// Written through the ibp31ao cast, as in the constructor's default of 80.
			try {
				((core.ibp31ao) obj).n(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Name or IP address of a proxy server (optional).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Name or IP address of a proxy server (optional).")		]
	public string ProxyServer {
		get {
			// Written through obj.@as(string), whose no-argument form returns CustomerId.
			string propval = core.j2cs.ibp31d.a(obj.b6());return propval;
		}
		set {
			try {
				obj.@as(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Determines when to use SSL for the connection to the proxy.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(IchargeProxySSLs.psAuto),
	DescriptionAttribute("Determines when to use SSL for the connection to the proxy.")		]
	public IchargeProxySSLs ProxySSL {
		get {
			// The int from obj.by() is cast without a range check; writes go through the ibp31ao
			// cast.
			IchargeProxySSLs propval = (IchargeProxySSLs) obj.by();return propval;
		}
		set {
			try {
				((core.ibp31ao) obj).r((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>A user name if Basic authentication is to be used for the proxy.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("Proxy"),
	DefaultValueAttribute(""),
	DescriptionAttribute("A user name if Basic authentication is to be used for the proxy.")		]
	public string ProxyUser {
		get {
			string propval = core.j2cs.ibp31d.a(obj.ch());return propval;
		}
		set {
			try {
				obj.at(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Contains an authorization code when a transaction has been approved.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Contains an authorization code when a transaction has been approved."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseApprovalCode {
		// The Response properties have only getters and are hidden from designer serialization, so
		// they cannot be assigned from code or saved with a form. Each one converts its value from
		// obj through ibp31d.a on every read.
		get {
			string propval = core.j2cs.ibp31d.a(obj.a3());return propval;
		}
	}


	
	/// <summary>Contains the Address Verification System result code.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Contains the Address Verification System result code."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseAVS {
		get {
			string propval = core.j2cs.ibp31d.a(obj.a6());return propval;
		}
	}


	
	/// <summary>Indicates the status of the authorization request.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Indicates the status of the authorization request."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseCode {
		get {
			string propval = core.j2cs.ibp31d.a(obj.a4());return propval;
		}
	}


	
	/// <summary>Contains the returned CVV2 result code if it was requested.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Contains the returned CVV2 result code if it was requested."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseCVV2 {
		get {
			// Read via obj.bl(), whose byte[] overload writes SSLCertStore.
			string propval = core.j2cs.ibp31d.a(obj.bl());return propval;
		}
	}


	
	/// <summary>The entire response returned from the gateway processor.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("The entire response returned from the gateway processor."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseData {
		get {
			string propval = core.j2cs.ibp31d.a(obj.a5());return propval;
		}
	}


	
	/// <summary>Invoice number submitted in authorization request (if applicable).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Invoice number submitted in authorization request (if applicable)."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseInvoiceNumber {
		get {
			// obj.bc() with no argument reads this value, while obj.bc(string) is what Config
			// calls.
			string propval = core.j2cs.ibp31d.a(obj.bc());return propval;
		}
	}


	
	/// <summary>Text information that describes each response code.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Text information that describes each response code."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseText {
		get {
			string propval = core.j2cs.ibp31d.a(obj.be());return propval;
		}
	}


	
	/// <summary>Contains the Visa Transaction Identifier or MasterCard Reference Number.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Contains the Visa Transaction Identifier or MasterCard Reference Number."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string ResponseTransactionId {
		get {
			string propval = core.j2cs.ibp31d.a(obj.a1());return propval;
		}
	}


	
	/// <summary>Number of special gateway configuration fields to include in the transaction.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(0),
	DescriptionAttribute("Number of special gateway configuration fields to include in the transaction.")		]
	public int SpecialFieldCount {
		get {
			// Read from obj.bj() and written through the ibp31an cast, which is the same cast type
			// the indexers use for their reads and writes.
			int propval = obj.bj();return propval;
		}
		set {
			try {
				((core.ibp31an) obj).g(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}

	/// <summary>The name of a special field.</summary>
	public SpecialFieldNamesIndexer SpecialFieldNames {
		// Returns the indexer created in the constructor; it holds no field data itself and goes
		// to obj on every access.
		get { return _SpecialFieldNames; }
		// The setter swaps in another indexer instance and leaves obj unchanged.
		set { _SpecialFieldNames = value; }
	}
	private SpecialFieldNamesIndexer _SpecialFieldNames;
  
	/// <summary>The value of a special field.</summary>
	public SpecialFieldValuesIndexer SpecialFieldValues {
		get { return _SpecialFieldValues; }
		set { _SpecialFieldValues = value; }
	}
	private SpecialFieldValuesIndexer _SpecialFieldValues;

	
	/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("ICharge"),
	DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public byte[] SSLAcceptServerCertB {
		get {
			// The byte form passes the array straight to and from obj. The string form below
			// converts through ibp31n.a in both directions, and SetSSLAcceptServerCert passes a
			// slice.
			return obj.cs();
		}
		set {
			try {
				((core.ibp31fj) obj).f(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}

	/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
	[BrowsableAttribute(true),
	DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string SSLAcceptServerCert {
		get {
			return core.j2cs.ibp31n.a(obj.cs());
		}
		set {
			try {
				((core.ibp31fj) obj).f(core.j2cs.ibp31n.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}
	/// <summary>
	/// Hands obj.c the array with offset and length; no bounds are checked in this method.
	/// obj.c(int) is the Gateway setter, and obj.c(string, string) is Credit.
	/// </summary>
	public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
		try {
			obj.c(value, offset, length);
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	
	/// <summary>The SSL certificate (PEM/base64 encoded).</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("SSL"),
	DescriptionAttribute("The SSL certificate (PEM/base64 encoded)."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public byte[] SSLCertEncodedB {
		get {
			// Both forms read obj.cy(). Writes go through the ibp31fj cast, and SetSSLCertEncoded
			// uses that cast's a(byte[], int, int).
			return obj.cy();
		}
		set {
			try {
				((core.ibp31fj) obj).d(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}

	/// <summary>The SSL certificate (PEM/base64 encoded).</summary>
	[
	BrowsableAttribute(false),
	DescriptionAttribute("The SSL certificate (PEM/base64 encoded)."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string SSLCertEncoded {
		get {
			return core.j2cs.ibp31n.a(obj.cy());
		}
		set {
			try {
				((core.ibp31fj) obj).d(core.j2cs.ibp31n.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}
	public void SetSSLCertEncoded(byte[] value, int offset, int length) {
		try {
			((core.ibp31fj) obj).a(value, offset, length);
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	
	/// <summary>The name of the certificate store for the client certificate.</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("SSL"),
	DescriptionAttribute("The name of the certificate store for the client certificate.")		]
	public byte[] SSLCertStoreB {
		get {
			// Read via obj.bm() and written via obj.bl(byte[]), the member the constructor uses
			// for its default, while obj.bl() reads ResponseCVV2. Unlike the other two byte
			// properties, this setter is called without a cast.
			return obj.bm();
		}
		set {
			try {
				obj.bl(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}

	/// <summary>The name of the certificate store for the client certificate.</summary>
	[BrowsableAttribute(true),
	DescriptionAttribute("The name of the certificate store for the client certificate.")		]
	public string SSLCertStore {
		get {
			return core.j2cs.ibp31n.a(obj.bm());
		}
		set {
			try {
				obj.bl(core.j2cs.ibp31n.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}
	/// <summary>
	/// Slice setter through obj.b(byte[], int, int), with offset and length passed on unchecked.
	/// </summary>
	public void SetSSLCertStore(byte[] value, int offset, int length) {
		try {
			obj.b(value, offset, length);
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	
	/// <summary>The password for the certificate store (if any).</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("SSL"),
	DefaultValueAttribute(""),
	DescriptionAttribute("The password for the certificate store (if any).")		]
	public string SSLCertStorePassword {
		get {
			string propval = core.j2cs.ibp31d.a(obj.bn());return propval;
		}
		set {
			try {
				obj.a8(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>The type of certificate store for the client certificate.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(IchargeSSLCertStoreTypes.sstUser),
	DescriptionAttribute("The type of certificate store for the client certificate.")		]
	public IchargeSSLCertStoreTypes SSLCertStoreType {
		get {
			// The int from obj.bo() is cast without a range check. Writes go through the ibp31fj
			// cast, and the constructor starts it at sstUser.
			IchargeSSLCertStoreTypes propval = (IchargeSSLCertStoreTypes) obj.bo();return propval;
		}
		set {
			try {
				((core.ibp31fj) obj).u((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>The subject of the certificate used for client authentication.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("SSL"),
	DefaultValueAttribute(""),
	DescriptionAttribute("The subject of the certificate used for client authentication.")		]
	public string SSLCertSubject {
		get {
			string propval = core.j2cs.ibp31d.a(obj.bq());return propval;
		}
		set {
			try {
				obj.bp(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>The server certificate for the last established connection.</summary>
	[
	BrowsableAttribute(false),
	CategoryAttribute("ICharge"),
	DescriptionAttribute("The server certificate for the last established connection."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public byte[] SSLServerCertB {
		get {
			// Read-only. Both forms return obj.c5(), the string one after ibp31n.a conversion.
			return obj.c5();
		}
	}

	/// <summary>The server certificate for the last established connection.</summary>
	[BrowsableAttribute(true),
	DescriptionAttribute("The server certificate for the last established connection."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string SSLServerCert {
		get {
			return core.j2cs.ibp31n.a(obj.c5());
		}
	}
	
	/// <summary>The verification status of the server certificate for the last established connection.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("The verification status of the server certificate for the last established connection."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public string SSLServerCertStatus {
		get {
			string propval = core.j2cs.ibp31d.a(obj.c1());return propval;
		}
	}


	
	/// <summary>A timeout for the component.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(30),
	DescriptionAttribute("A timeout for the component.")		]
	public int Timeout {
		get {
			// A plain int passed straight through obj.bt() and obj.bs(int); the constructor's 30
			// matches the attribute default.
			int propval = obj.bt();return propval;
		}
		set {
			try {
				obj.bs(value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Purchase amount for an authorization transaction.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Purchase amount for an authorization transaction.")		]
	public string TransactionAmount {
		get {
			// The amount is held as a string, so no numeric parsing or rounding happens in this
			// class before obj.m(string) receives it.
			string propval = core.j2cs.ibp31d.a(obj.av());return propval;
		}
		set {
			try {
				obj.m(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Indicates the status of the last transaction.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(false),
	DescriptionAttribute("Indicates the status of the last transaction."),
	DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)		]
	public bool TransactionApproved {
		get {
			// Read-only bool taken straight from obj.ad(), whose string overload writes
			// CustomerZip.
			bool propval = obj.ad();return propval;
		}
	}


	
	/// <summary>Description of goods purchased.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Description of goods purchased.")		]
	public string TransactionDesc {
		get {
			string propval = core.j2cs.ibp31d.a(obj.aq());return propval;
		}
		set {
			try {
				obj.i(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Transaction Id used for Capture, Credit, and Void transactions.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(""),
	DescriptionAttribute("Transaction Id used for Capture, Credit, and Void transactions.")		]
	public string TransactionId {
		get {
			// Capture, Credit and VoidTransaction take their own transactionId argument, so this
			// property is not what those methods pass in this class.
			string propval = core.j2cs.ibp31d.a(obj.al());return propval;
		}
		set {
			try {
				obj.l(core.j2cs.ibp31d.a(value));
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}


	
	/// <summary>Specifies the type of transaction to process.</summary>
	[
	BrowsableAttribute(true),
	CategoryAttribute("ICharge"),
	DefaultValueAttribute(IchargeTransactionTypes.ttVoid),
	DescriptionAttribute("Specifies the type of transaction to process.")		]
	public IchargeTransactionTypes TransactionType {
		get {
			// The int from obj.ai() is cast without a range check. obj.d(int) writes it, sharing
			// the name d with the CustomerCity setter and AddSpecialField.
			IchargeTransactionTypes propval = (IchargeTransactionTypes) obj.ai();return propval;
		}
		set {
			try {
				obj.d((int) value);
			}
			catch (core.ibp31ez ex) {
				throw new IBizPayIchargeException(ex);
			}
		}
	}
	



	/// <summary>
	/// Round trip: the argument is converted through ibp31d.a into obj.bc(string), and the reply is
	/// converted back the same way.
	/// </summary>
	public string Config(string configurationString) {
		try {
			return core.j2cs.ibp31d.a(obj.bc(core.j2cs.ibp31d.a(configurationString)));
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	/// <summary>
	/// Name and value are converted separately and passed together to obj.d(string, string) without
	/// the ibp31an cast that the count and indexers use.
	/// </summary>
	public void AddSpecialField(string name, string val) {
		try {
			obj.d(core.j2cs.ibp31d.a(name), core.j2cs.ibp31d.a(val));
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	/// <summary>
	/// obj.p() receives no arguments from this method; it returns nothing here, and an ibp31ez is
	/// rethrown wrapped.
	/// </summary>
	public void Authorize() {
		try {
			obj.p();
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	/// <summary>
	/// Both strings go through ibp31d.a before reaching obj.b(string, string); the TransactionId
	/// property is not read here.
	/// </summary>
	public void Capture(string transactionId, string captureAmount) {
		try {
			obj.b(core.j2cs.ibp31d.a(transactionId), core.j2cs.ibp31d.a(captureAmount));
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	/// <summary>
	/// Same shape as Capture, through obj.c(string, string).
	/// </summary>
	public void Credit(string transactionId, string creditAmount) {
		try {
			obj.c(core.j2cs.ibp31d.a(transactionId), core.j2cs.ibp31d.a(creditAmount));
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	public string GetQBAggregate() {
		try {
			return core.j2cs.ibp31d.a(obj.af());
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	public void Interrupt() {
		try {
			obj.bw();
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	public void PreAuthorize() {
		try {
			obj.w();
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	public void ResetData() {
		try {
			obj.v();
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	public void ResetSpecialFields() {
		try {
			obj.z();
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	/// <summary>
	/// Takes its own transactionId and passes it to obj.e(string), the only single-string call to e
	/// in this class.
	/// </summary>
	public void VoidTransaction(string transactionId) {
		try {
			obj.e(core.j2cs.ibp31d.a(transactionId));
		}
		catch (core.ibp31ez ex) {
			throw new IBizPayIchargeException(ex);
		}
	}
	
	
	/// <summary>The name of a special field.</summary>
	public class SpecialFieldNamesIndexer {
		/// <summary>
		/// The same engine object as the component's obj, received through the internal
		/// constructor.
		/// </summary>
		private core.ibp31cr obj;
		/// <summary>
		/// Accepts object and casts it to core.ibp31cr, so any other type throws
		/// InvalidCastException when the indexer is built.
		/// </summary>
		internal SpecialFieldNamesIndexer(object obj) {
			this.obj = (core.ibp31cr) obj;
		}
		/// <summary>
		/// index goes to obj unchanged, so obj decides what an out-of-range index does; an ibp31ez
		/// it raises is rethrown as IBizPayIchargeException.
		/// </summary>
		public string this[int index] {
			get {
				try {
					// Reads through h(int) on the ibp31an cast; names are written with a(int,
					// string) on the same cast.
					return core.j2cs.ibp31d.a(((core.ibp31an) obj).h(index));
				}
				catch (core.ibp31ez ex) {
					throw new IBizPayIchargeException(ex);
				}
			}
			set {
				try {
					((core.ibp31an) obj).a(index, core.j2cs.ibp31d.a(value));
				}
				catch (core.ibp31ez ex) {
					throw new IBizPayIchargeException(ex);
				}
			}
		}
	}
  
	/// <summary>The value of a special field.</summary>
	public class SpecialFieldValuesIndexer {
		private core.ibp31cr obj;
		internal SpecialFieldValuesIndexer(object obj) {
			this.obj = (core.ibp31cr) obj;
		}
		/// <summary>
		/// Same pattern as the names indexer, using f(int) to read and b(int, string) to write on
		/// the ibp31an cast.
		/// </summary>
		public string this[int index] {
			get {
				try {
					return core.j2cs.ibp31d.a(((core.ibp31an) obj).f(index));
				}
				catch (core.ibp31ez ex) {
					throw new IBizPayIchargeException(ex);
				}
			}
			set {
				try {
					((core.ibp31an) obj).b(index, core.j2cs.ibp31d.a(value));
				}
				catch (core.ibp31ez ex) {
					throw new IBizPayIchargeException(ex);
				}
			}
		}
	}
}

}
