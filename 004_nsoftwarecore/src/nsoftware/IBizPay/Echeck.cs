/*
 * Collects the fields of an electronic-check payment and forwards them to one internal ibp31c6
 * instance held in obj. The fields cover the bank account, the customer, the merchant login, the
 * gateway, firewall, proxy and SSL settings. Public property getters read from obj, setters write
 * into it, and the operations Authorize, Credit, Interrupt and the resets each call a single
 * member of it. The constructor builds obj, seeds its defaults, then runs licence validation. obj
 * calls back through the ibp31ew and ibp31a3 members, which raise OnError,
 * OnSSLServerAuthentication and OnSSLStatus, marshalled through a Control when one is set. Dispose
 * releases the licence, then obj.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using nsoftware.core;
using j2cs = nsoftware.core.j2cs;

namespace nsoftware.IBizPay {
/// <summary>
/// The licence provider named here is the one LicenseManager.Validate consults in the constructor,
/// and OnSSLStatus is the event a designer selects by default.
/// </summary>
[LicenseProviderAttribute(typeof(EcheckExtraValues)), DefaultEventAttribute("OnSSLStatus")]
public class Echeck : System.ComponentModel.Component, ibp31ew {
   /// <summary>
   /// The only store of component state: every property, both indexers and every operation route
   /// through this one instance, and Dispose disposes it.
   /// </summary>
   internal ibp31c6 obj;
   /// <summary>
   /// Holds the licence only when the final else branch of the constructor runs; the init-string,
   /// local-host and web-runtime paths leave it null, and MyDispose checks for that.
   /// </summary>
   private System.ComponentModel.License lob;


   #region FromLocalHost

   /// <summary>
   /// Keeping the System.Web reference in its own method means a failure to resolve it surfaces at
   /// the call inside GetHttpContext's try block rather than in the caller's own body.
   /// </summary>
   private static object GetHttpContextBase() {
      object context = System.Web.HttpContext.Current;
      return context;
   }

   /// <summary>
   /// Returns null both outside a web request and when reaching the context throws, so callers
   /// treat null as "not running under a web request".
   /// </summary>
   private static object GetHttpContext() {
      try {
         return GetHttpContextBase();
      }
      catch {
         return null;
      }
   }

   private static bool FromLocalHostBase() {
      object context = GetHttpContext();
      if (context != null) {
         try {
            System.Web.HttpContext HttpContext = (System.Web.HttpContext)context;
            // Only AddressList[0] is compared, so a client using another of this host's addresses
            // does not count as local here.
            string serverIP = System.Net.Dns.Resolve(System.Net.Dns.GetHostName()).AddressList[0].ToString();
            if (HttpContext.Request.UserHostAddress.Equals(serverIP))
               return true;
            else if (HttpContext.Request.UserHostAddress.StartsWith("127.0.0."))
               return true;
         }
         catch (System.Exception) {
         }
      }
      return false;
   }

   /// <summary>
   /// Second catch-all around the check so that nothing thrown while probing the request can escape
   /// the constructor; the answer then falls back to false.
   /// </summary>
   private static bool FromLocalHost() {
      try {
         return FromLocalHostBase();
      } catch {}
      return false;
   }

   #endregion

   /// <summary>
   /// The three shorter constructors all chain into the two-argument one with nulls for the missing
   /// arguments, so every instance runs the same setup and licence steps.
   /// </summary>
   public Echeck() : this(null, null) {
   }
   public Echeck(System.ComponentModel.IContainer container) : this(container, null) {
   }

   public Echeck(string initstr) : this(null, initstr) {
   }

   /// <summary>
   /// Order matters: the component joins the container first, obj and the indexers are built and
   /// seeded next, and the licence step runs last, so a licence failure still leaves a constructed
   /// obj behind.
   /// </summary>
   public Echeck(System.ComponentModel.IContainer container, string initstr) {
      string initString = initstr;
      if (container != null)
         container.Add((System.ComponentModel.IComponent)this);

      // Seeds obj with defaults: string settings start from ibp31d.a(""), integer settings from 0,
      // except the proxy port (80) and the timeout (30), which match the DefaultValue attributes
      // on ProxyPort and Timeout. The casts to ibp31fj, ibp31ao and ibp31an reach members declared
      // on those interfaces.
      try {
         obj = new ibp31c6(this, this);
         // Created immediately after obj so both indexers wrap the very same instance that the
         // properties use.
         this.SpecialFieldNames = new SpecialFieldNamesIndexer(obj);
         this.SpecialFieldValues = new SpecialFieldValuesIndexer(obj);
         obj.v(j2cs.ibp31d.a(""));
         obj.y(j2cs.ibp31d.a(""));
         obj.b(0);
         obj.ab(j2cs.ibp31d.a(""));
         obj.n(j2cs.ibp31d.a(""));
         obj.d(j2cs.ibp31d.a(""));
         obj.q(j2cs.ibp31d.a(""));
         obj.a(j2cs.ibp31d.a(""));
         obj.l(j2cs.ibp31d.a(""));
         obj.u(j2cs.ibp31d.a(""));
         obj.s(j2cs.ibp31d.a(""));
         obj.c(j2cs.ibp31d.a(""));
         obj.m(j2cs.ibp31d.a(""));
         obj.h(j2cs.ibp31d.a(""));
         obj.b(j2cs.ibp31d.a(""));
         obj.o(j2cs.ibp31d.a(""));
         obj.z(j2cs.ibp31d.a(""));
         obj.w(j2cs.ibp31d.a(""));
         obj.p(j2cs.ibp31d.a(""));
         obj.t(j2cs.ibp31d.a(""));
         obj.aa(j2cs.ibp31d.a(""));
         obj.a6(j2cs.ibp31d.a(""));
         obj.a3(j2cs.ibp31d.a(""));
         ((ibp31fj)obj).w(0);
         ((ibp31fj)obj).v(0);
         obj.a4(j2cs.ibp31d.a(""));
         obj.c(0);
         obj.x(j2cs.ibp31d.a(""));
         obj.f(j2cs.ibp31d.a(""));
         obj.e(j2cs.ibp31d.a(""));
         obj.k(j2cs.ibp31d.a(""));
         obj.am(j2cs.ibp31d.a(""));
         ((ibp31ao)obj).n(80);
         obj.@as(j2cs.ibp31d.a(""));
         ((ibp31ao)obj).r(0);
         obj.at(j2cs.ibp31d.a(""));
         ((ibp31an)obj).g(0);
         // Unlike the other string settings, the certificate store starts from the string "MY"
         // passed through ibp31au.b, the same setter SSLCertStore and SSLCertStoreB use.
         obj.bl(ibp31au.b(j2cs.ibp31d.a("MY")));
         obj.a8(j2cs.ibp31d.a(""));
         ((ibp31fj)obj).u(0);
         obj.bp(j2cs.ibp31d.a(""));
         // 30 matches the DefaultValue attribute on Timeout.
         obj.bs(30);
         obj.j(j2cs.ibp31d.a(""));
         obj.g(j2cs.ibp31d.a(""));
      }
      catch (ibp31ez) {
   }

      // The empty catch just above means an ibp31ez thrown during seeding is dropped and
      // construction carries on to this licence step. A non-null init string is handed to
      // ibp31a7.a together with the number 30 and this type, and the constructor returns without
      // consulting LicenseManager, so lob stays null.
      if (initString != null) {
         ibp31a7.a(30, typeof(Echeck), initString);
         return;
      }

      // A request coming from this machine returns before any validation, again leaving lob null.
      if (FromLocalHost()) return; //look the other way for local web DevProjects
      
      // Inside a web request at run time, validation uses an ibp31d7 licence context, its result
      // is discarded and a failure is passed to ibp31a7.a by reference instead of propagating.
      // Outside a web request, or at design time, the plain Validate call in the else branch runs,
      // can throw out of the constructor, and its licence is kept in lob.
      if ((GetHttpContext() != null) && (System.ComponentModel.LicenseManager.CurrentContext.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)) {
   
         // CurrentContext is process-wide, so the lock keeps two components under construction
         // from interleaving their swap and restore; LockContext additionally makes any other
         // attempt to change the context fail while the swap is active.
         lock (typeof(System.ComponentModel.LicenseManager)) {
            System.ComponentModel.LicenseContext oldContext = System.ComponentModel.LicenseManager.CurrentContext;
            try {
               System.ComponentModel.LicenseManager.CurrentContext = new ibp31d7();
               System.ComponentModel.LicenseManager.LockContext(licenseManagerLock);
               System.ComponentModel.LicenseManager.Validate(typeof(Echeck), this);
            } catch(Exception) {
               // i starts at 0 and goes to ibp31a7.a by reference together with the same number 30
               // used on the init-string path.
               int i = 0;
               ibp31a7.a(30, typeof(Echeck), ref i);
            } finally {
               // Unlocking must come first: LicenseManager rejects assignments to CurrentContext
               // while it is locked, so restoring oldContext before UnlockContext would throw
               // inside the finally block.
               System.ComponentModel.LicenseManager.UnlockContext(licenseManagerLock);
               System.ComponentModel.LicenseManager.CurrentContext = oldContext;
            }
         }

      }
      else
         lob = System.ComponentModel.LicenseManager.Validate(typeof(Echeck), this);
   }

   /// <summary>
   /// The key passed to both LockContext and UnlockContext; the two calls must receive the same
   /// object, and being static it is shared by every Echeck.
   /// </summary>
   private static readonly object licenseManagerLock = new object();

   /// <summary>
   /// Carries the designer editor attribute only; the getter always yields an empty string and the
   /// setter discards whatever it is given.
   /// </summary>
   [EditorAttribute(typeof(AboutEcheckTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), ParenthesizePropertyName(true)]
   public string About {
      get {
         string about = "";
         return about;
      }
      set {
      }
   }

   /// <summary>
   /// lob is disposed and nulled once, so a second call skips it; obj is disposed on every call.
   /// </summary>
   private void MyDispose() {
      if (lob!=null) {
         lob.Dispose();
         lob = null;
      }
      obj.Dispose();
   }

   /// <summary>
   /// The finally block guarantees base.Dispose still runs, and the component leaves its container,
   /// even when disposing obj throws.
   /// </summary>
   protected override void Dispose(bool disposing) {
      try {
         MyDispose();
      }
      finally {
         base.Dispose(disposing);
      }
   }

   //events
   public delegate void OnErrorHandler(object sender, EcheckErrorEventArgs e);
   
   public delegate void OnSSLServerAuthenticationHandler(object sender, EcheckSSLServerAuthenticationEventArgs e);
   
   public delegate void OnSSLStatusHandler(object sender, EcheckSSLStatusEventArgs e);
   
   /// <summary>
   /// The Synchronized attribute makes these add and remove accessors lock on this instance, the
   /// same object the raise methods lock while they wait for a marshalled handler. Monitor.Wait
   /// releases that lock during each wait, so subscriptions can still change meanwhile.
   /// </summary>
   private OnErrorHandler onErrorDelegate;
   ///<summary>Information about errors during data delivery.</summary>
   [Description("Information about errors during data delivery.")]
   public event OnErrorHandler OnError {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onErrorDelegate = (OnErrorHandler)System.Delegate.Combine(onErrorDelegate, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onErrorDelegate = (OnErrorHandler)System.Delegate.Remove(onErrorDelegate, value); }
   }

   private OnSSLServerAuthenticationHandler onSSLServerAuthenticationDelegate;
   ///<summary>Fired after the server presents its certificate to the client.</summary>
   [Description("Fired after the server presents its certificate to the client.")]
   public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onSSLServerAuthenticationDelegate = (OnSSLServerAuthenticationHandler)System.Delegate.Combine(onSSLServerAuthenticationDelegate, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onSSLServerAuthenticationDelegate = (OnSSLServerAuthenticationHandler)System.Delegate.Remove(onSSLServerAuthenticationDelegate, value); }
   }

   private OnSSLStatusHandler onSSLStatusDelegate;
   ///<summary>Shows the progress of the secure connection.</summary>
   [Description("Shows the progress of the secure connection.")]
   public event OnSSLStatusHandler OnSSLStatus {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { onSSLStatusDelegate = (OnSSLStatusHandler)System.Delegate.Combine(onSSLStatusDelegate, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { onSSLStatusDelegate = (OnSSLStatusHandler)System.Delegate.Remove(onSSLStatusDelegate, value); }
   }
   
   /// <summary>
   /// When null, or when the caller is already on the control's thread, handlers run directly on
   /// whatever thread obj raises them from.
   /// </summary>
   private System.Windows.Forms.Control invoker;

   ///<summary>If set to a valid Control, all event calls are synchronized through it.</summary>
   [DescriptionAttribute("If set to a valid Control, all event calls are synchronized through it."),
    BrowsableAttribute(true)]
   public System.Windows.Forms.Control InvokeThrough {
      get { return invoker; }
      set { invoker = value; }
   }

   /// <summary>
   /// Raises OnError for obj: nothing is built when no handler is attached. The code and the
   /// description, passed through ibp31d.a, go into the event args, and the handler runs either
   /// through the invoker or directly. An exception from the handler is wrapped in ibp31ez and
   /// rethrown unless obj.@do() returns true.
   /// </summary>
   void ibp31ew.dr(int errorCode, j2cs.ibp31d description) {
      if (onErrorDelegate!=null) {
         EcheckErrorEventArgs e = new EcheckErrorEventArgs();
         e._ErrorCode = errorCode;
         e._Description = j2cs.ibp31d.a(description);
         try {
            if ((invoker != null) && invoker.InvokeRequired) {
               // BeginInvoke queues the handler on the control's thread and the loop below waits
               // in slices of at most 10 ms until it has finished. The call therefore completes
               // synchronously, provided the control's thread is pumping messages.
               IAsyncResult async = invoker.BeginInvoke(onErrorDelegate, new Object[] {this, e});
               object thisLock = this;
            	lock (thisLock) { 
                  while (!async.IsCompleted)
                  	System.Threading.Monitor.Wait(thisLock, 10);
               }
               // EndInvoke rethrows any exception the handler threw on the control's thread, which
               // sends it into the same catch as the direct call.
               invoker.EndInvoke(async);
            }
            else
               onErrorDelegate(this, e);
         } catch(Exception exc) {
            ibp31ez ex = new ibp31ez(exc);
            if (!obj.@do()) throw ex;
         }
      }
   }

   /// <summary>
   /// Raises OnSSLServerAuthentication. accept is a one-element array that carries the decision in
   /// both directions: its current value is exposed as Accept, and afterwards whatever the handler
   /// left there is written back for obj to read.
   /// </summary>
   void ibp31a3.bx(byte[] certEncoded, j2cs.ibp31d certSubject, j2cs.ibp31d certIssuer, j2cs.ibp31d status, bool[] accept) {
      if (onSSLServerAuthenticationDelegate!=null) {
         EcheckSSLServerAuthenticationEventArgs e = new EcheckSSLServerAuthenticationEventArgs();
         e._CertEncodedB = certEncoded;
         e._CertSubject = j2cs.ibp31d.a(certSubject);
         e._CertIssuer = j2cs.ibp31d.a(certIssuer);
         e._Status = j2cs.ibp31d.a(status);
         // Only element 0 is read or written; the handler sees obj's current decision and may flip
         // it.
         e._Accept = accept[0];
         try {
            if ((invoker != null) && invoker.InvokeRequired) {
               IAsyncResult async = invoker.BeginInvoke(onSSLServerAuthenticationDelegate, new Object[] {this, e});
               object thisLock = this;
            	lock (thisLock) { 
                  while (!async.IsCompleted)
                  	System.Threading.Monitor.Wait(thisLock, 10);
               }
               invoker.EndInvoke(async);
            }
            else
               onSSLServerAuthenticationDelegate(this, e);
         } catch(Exception exc) {
            ibp31ez ex = new ibp31ez(exc);
            if (!obj.@do()) throw ex;
         }
         // This runs after the catch, so the handler's Accept is copied back even when its
         // exception was swallowed. When the wrapped exception is rethrown, accept keeps its
         // original value.
         accept[0] = e._Accept;
      }
   }

   /// <summary>
   /// Raises OnSSLStatus with the message passed through ibp31d.a, using the same
   /// direct-or-marshalled dispatch and exception handling as the other two events.
   /// </summary>
   void ibp31a3.bw(j2cs.ibp31d message) {
      if (onSSLStatusDelegate!=null) {
         EcheckSSLStatusEventArgs e = new EcheckSSLStatusEventArgs();
         e._Message = j2cs.ibp31d.a(message);
         try {
            if ((invoker != null) && invoker.InvokeRequired) {
               IAsyncResult async = invoker.BeginInvoke(onSSLStatusDelegate, new Object[] {this, e});
               object thisLock = this;
            	lock (thisLock) { 
                  while (!async.IsCompleted)
                  	System.Threading.Monitor.Wait(thisLock, 10);
               }
               invoker.EndInvoke(async);
            }
            else
               onSSLStatusDelegate(this, e);
         } catch(Exception exc) {
            ibp31ez ex = new ibp31ez(exc);
            if (!obj.@do()) throw ex;
         }
      }
   }

   /// <summary>
   /// Indexed view of the special field names in obj. The index is not checked here but goes
   /// straight to obj, and any ibp31ez it throws surfaces as IBizPayEcheckException.
   /// </summary>
   public class SpecialFieldNamesIndexer {
      private ibp31c6 obj;
      /// <summary>
      /// The argument is typed object but is cast at once, so anything other than an ibp31c6 fails
      /// here with an InvalidCastException.
      /// </summary>
      internal SpecialFieldNamesIndexer(object obj) {
         this.obj = (ibp31c6)obj;
      }
      /// <summary>
      /// The getter reads through the ibp31an interface view of obj, and the setter passes the
      /// index and the value converted by ibp31d.a to ibp31an's two-argument member.
      /// </summary>
      public string this[int index] {
         get {
            try { return j2cs.ibp31d.a(((ibp31an)obj).h(index)); }
            catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
         }
         set {
            try { ((ibp31an)obj).a(index, j2cs.ibp31d.a(value)); }
            catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
         }
      }
   }
   /// <summary>
   /// Indexed view of the special field values, with the same index pass-through and exception
   /// wrapping as the names indexer.
   /// </summary>
   public class SpecialFieldValuesIndexer {
      private ibp31c6 obj;
      internal SpecialFieldValuesIndexer(object obj) {
         this.obj = (ibp31c6)obj;
      }
      public string this[int index] {
         get {
            try { return j2cs.ibp31d.a(((ibp31an)obj).f(index)); }
            catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
         }
         set {
            // Unlike the getter, the setter calls obj.b directly rather than through the ibp31an
            // cast.
            try { obj.b(index, j2cs.ibp31d.a(value)); }
            catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
         }
      }
   }

   ///<summary>Account holder's name.</summary>
   [Description("Account holder's name."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string BankAccountName {
      // Getters like this one do not catch anything; only the setter translates an ibp31ez into
      // IBizPayEcheckException. Reading and writing use different members of obj, and this setter
      // is the one the constructor seeds with an empty string.
      get { 
         string value = j2cs.ibp31d.a(obj.o());
         return value; 
      }
      set {
         try { obj.v(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Bank account number for ACH transactions.</summary>
   [Description("Bank account number for ACH transactions."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string BankAccountNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.al());
         return value; 
      }
      set {
         try { obj.y(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Indicates whether a checking or savings account is used for this transaction.</summary>
   [Description("Indicates whether a checking or savings account is used for this transaction."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public EcheckBankAccountTypes BankAccountType {
      get { 
         // The integer from obj is cast to the enum without a range check, so a number with no
         // matching member still comes back as that raw value.
         EcheckBankAccountTypes value = (EcheckBankAccountTypes) obj.aj();
         return value; 
      }
      set {
         // The enum is passed as its integer value; the constructor seeds this same setter with 0,
         // matching DefaultValue(0).
         try { obj.b((int) value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Name of the accountholder's bank.</summary>
   [Description("Name of the accountholder's bank."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string BankName {
      get { 
         string value = j2cs.ibp31d.a(obj.p());
         return value; 
      }
      set {
         try { obj.ab(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Routing number for ACH transactins.</summary>
   [Description("Routing number for ACH transactins."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string BankRoutingNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.q());
         return value; 
      }
      set {
         try { obj.n(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Indicates the check number to use for a transaction.</summary>
   [Description("Indicates the check number to use for a transaction."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CheckNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.n());
         return value; 
      }
      set {
         try { obj.d(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's street address.</summary>
   [Description("Customer's street address."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerAddress {
      get { 
         string value = j2cs.ibp31d.a(obj.i());
         return value; 
      }
      set {
         try { obj.q(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's city.</summary>
   [Description("Customer's city."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerCity {
      get { 
         string value = j2cs.ibp31d.a(obj.ai());
         return value; 
      }
      set {
         try { obj.a(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's country.</summary>
   [Description("Customer's country."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerCountry {
      get { 
         string value = j2cs.ibp31d.a(obj.d());
         return value; 
      }
      set {
         try { obj.l(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's email address.</summary>
   [Description("Customer's email address."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerEmail {
      get { 
         string value = j2cs.ibp31d.a(obj.x());
         return value; 
      }
      set {
         try { obj.u(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's fax number.</summary>
   [Description("Customer's fax number."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerFax {
      get { 
         string value = j2cs.ibp31d.a(obj.m());
         return value; 
      }
      set {
         try { obj.s(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's first name.</summary>
   [Description("Customer's first name."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerFirstName {
      get { 
         string value = j2cs.ibp31d.a(obj.ae());
         return value; 
      }
      set {
         try { obj.c(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Merchant-generated customer Id.</summary>
   [Description("Merchant-generated customer Id."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerId {
      get { 
         string value = j2cs.ibp31d.a(obj.ad());
         return value; 
      }
      set {
         try { obj.m(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's last name.</summary>
   [Description("Customer's last name."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerLastName {
      get { 
         // The getter here calls obj.am(), the same member name that ProxyPassword's setter uses
         // with an argument, so the two are distinct overloads of one name.
         string value = j2cs.ibp31d.a(obj.am());
         return value; 
      }
      set {
         try { obj.h(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's Date of Birth as indicated on his driver's license.</summary>
   [Description("Customer's Date of Birth as indicated on his driver's license."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerLicenseDOB {
      get { 
         string value = j2cs.ibp31d.a(obj.y());
         return value; 
      }
      set {
         // obj.b is reached with a string here, with an int for BankAccountType and with a number
         // of other signatures elsewhere; the argument types alone pick which one runs.
         try { obj.b(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's drivers license number.</summary>
   [Description("Customer's drivers license number."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerLicenseNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.l());
         return value; 
      }
      set {
         try { obj.o(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>State in which customer's drivers license was issued.</summary>
   [Description("State in which customer's drivers license was issued."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerLicenseState {
      get { 
         string value = j2cs.ibp31d.a(obj.w());
         return value; 
      }
      set {
         try { obj.z(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's phone number.</summary>
   [Description("Customer's phone number."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerPhone {
      get { 
         string value = j2cs.ibp31d.a(obj.ab());
         return value; 
      }
      set {
         try { obj.w(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's Social Security Number</summary>
   [Description("Customer's Social Security Number"),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerSSN {
      get { 
         string value = j2cs.ibp31d.a(obj.ah());
         return value; 
      }
      set {
         try { obj.p(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's state.</summary>
   [Description("Customer's state."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerState {
      get { 
         string value = j2cs.ibp31d.a(obj.u());
         return value; 
      }
      set {
         try { obj.t(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Customer's zip code (or postal code if outside of the USA).</summary>
   [Description("Customer's zip code (or postal code if outside of the USA)."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string CustomerZip {
      get { 
         string value = j2cs.ibp31d.a(obj.t());
         return value; 
      }
      set {
         try { obj.aa(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Name or IP address of firewall (optional).</summary>
   [Description("Name or IP address of firewall (optional)."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Firewall")]
   public string FirewallHost {
      get { 
         string value = j2cs.ibp31d.a(obj.c6());
         return value; 
      }
      set {
         try { obj.a6(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>A password if authentication is to be used when connecting through the firewall.</summary>
   [Description("A password if authentication is to be used when connecting through the firewall."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Firewall")]
   public string FirewallPassword {
      get { 
         string value = j2cs.ibp31d.a(obj.df());
         return value; 
      }
      set {
         try { obj.a3(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Port of the firewall to connect to.</summary>
   [Description("Port of the firewall to connect to."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("Firewall")]
   public int FirewallPort {
      get { 
         // The getter reads obj directly while the setter goes through the ibp31fj interface view,
         // the same path the constructor uses to seed the port with 0.
         int value = obj.dc();
         return value; 
      }
      set {
         try { ((ibp31fj)obj).w(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Determines the type of firewall to connect through.</summary>
   [Description("Determines the type of firewall to connect through."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("Firewall")]
   public EcheckFirewallTypes FirewallType {
      get { 
         // Same raw cast as the other enum properties; the setter passes the integer through the
         // ibp31fj view, seeded with 0 in the constructor.
         EcheckFirewallTypes value = (EcheckFirewallTypes) obj.dg();
         return value; 
      }
      set {
         try { ((ibp31fj)obj).v((int) value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>A user name if authentication is to be used connecting through a firewall.</summary>
   [Description("A user name if authentication is to be used connecting through a firewall."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Firewall")]
   public string FirewallUser {
      get { 
         string value = j2cs.ibp31d.a(obj.cv());
         return value; 
      }
      set {
         try { obj.a4(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Gateway to process transactions with.</summary>
   [Description("Gateway to process transactions with."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public EcheckGateways Gateway {
      get { 
         // Gateway selection is a plain integer in obj; the constructor seeds it with 0 through
         // obj.c(0).
         EcheckGateways value = (EcheckGateways) obj.af();
         return value; 
      }
      set {
         try { obj.c((int) value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Default URL for a specific Gateway .</summary>
   [Description("Default URL for a specific Gateway ."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string GatewayURL {
      get { 
         // The URL is an independent stored string, seeded empty; nothing in this class derives it
         // from Gateway.
         string value = j2cs.ibp31d.a(obj.f());
         return value; 
      }
      set {
         try { obj.x(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Merchant-generated invoice number.</summary>
   [Description("Merchant-generated invoice number."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string InvoiceNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.j());
         return value; 
      }
      set {
         try { obj.f(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Merchant's Gateway login.</summary>
   [Description("Merchant's Gateway login."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string MerchantLogin {
      get { 
         string value = j2cs.ibp31d.a(obj.h());
         return value; 
      }
      set {
         try { obj.e(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Merchant's Gateway password.</summary>
   [Description("Merchant's Gateway password."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string MerchantPassword {
      get { 
         string value = j2cs.ibp31d.a(obj.v());
         return value; 
      }
      set {
         try { obj.k(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Similar to the Authorization property, but for proxy authorization.</summary>
   [Description("Similar to the Authorization property, but for proxy authorization."),
    DefaultValueAttribute(""),
    BrowsableAttribute(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("Proxy")]
   public string ProxyAuthorization {
      // Hidden from the property grid and from designer serialisation; its setter is not among the
      // constructor's seeded defaults, so its first value is whatever obj starts with.
      get { 
         string value = j2cs.ibp31d.a(obj.ce());
         return value; 
      }
      set {
         try { obj.au(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>A password if Basic authentication is to be used for the proxy.</summary>
   [Description("A password if Basic authentication is to be used for the proxy."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Proxy")]
   public string ProxyPassword {
      get { 
         string value = j2cs.ibp31d.a(obj.ci());
         return value; 
      }
      set {
         try { obj.am(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Port for the proxy server (default 80).</summary>
   [Description("Port for the proxy server (default 80)."),
    DefaultValueAttribute(80),
    BrowsableAttribute(true),
    CategoryAttribute("Proxy")]
   public int ProxyPort {
      get { 
         // Seeded with 80 by the constructor through the ibp31ao view, which the setter also uses.
         int value = obj.bx();
         return value; 
      }
      set {
         try { ((ibp31ao)obj).n(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Name or IP address of a proxy server (optional).</summary>
   [Description("Name or IP address of a proxy server (optional)."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Proxy")]
   public string ProxyServer {
      get { 
         string value = j2cs.ibp31d.a(obj.b6());
         return value; 
      }
      set {
         try { obj.@as(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Determines when to use SSL for the connection to the proxy.</summary>
   [Description("Determines when to use SSL for the connection to the proxy."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("Proxy")]
   public EcheckProxySSLs ProxySSL {
      get { 
         // The ibp31ao view also carries this setting; it is seeded with 0 in the constructor.
         EcheckProxySSLs value = (EcheckProxySSLs) obj.by();
         return value; 
      }
      set {
         try { ((ibp31ao)obj).r((int) value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>A user name if Basic authentication is to be used for the proxy.</summary>
   [Description("A user name if Basic authentication is to be used for the proxy."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("Proxy")]
   public string ProxyUser {
      get { 
         string value = j2cs.ibp31d.a(obj.ch());
         return value; 
      }
      set {
         try { obj.at(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Contains an authorization code when a transaction has been approved.</summary>
   [Description("Contains an authorization code when a transaction has been approved."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseApprovalCode {
      // This and the other Response properties are read-only and hidden from serialisation; their
      // values come only from obj, with no setter on this class.
      get { 
         string value = j2cs.ibp31d.a(obj.a3());
         return value; 
      }
   }

   ///<summary>Indicates the status of the authorization request.</summary>
   [Description("Indicates the status of the authorization request."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseCode {
      get { 
         string value = j2cs.ibp31d.a(obj.a4());
         return value; 
      }
   }

   ///<summary>The entire response returned from the gateway processor.</summary>
   [Description("The entire response returned from the gateway processor."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseData {
      get { 
         string value = j2cs.ibp31d.a(obj.a5());
         return value; 
      }
   }

   ///<summary>Invoice number submitted in authorization request (if applicable).</summary>
   [Description("Invoice number submitted in authorization request (if applicable)."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseInvoiceNumber {
      get { 
         string value = j2cs.ibp31d.a(obj.bc());
         return value; 
      }
   }

   ///<summary>Text information that describes each response code.</summary>
   [Description("Text information that describes each response code."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseText {
      get { 
         string value = j2cs.ibp31d.a(obj.be());
         return value; 
      }
   }

   ///<summary>Contains the Visa Transaction Identifier or MasterCard Reference Number.</summary>
   [Description("Contains the Visa Transaction Identifier or MasterCard Reference Number."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string ResponseTransactionId {
      get { 
         string value = j2cs.ibp31d.a(obj.a1());
         return value; 
      }
   }

   ///<summary>Number of special gateway configuration fields to include in the transaction.</summary>
   [Description("Number of special gateway configuration fields to include in the transaction."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public int SpecialFieldCount {
      get { 
         // The setter goes through ibp31an, the same view the name indexer uses; it is seeded with
         // 0 in the constructor.
         int value = obj.bj();
         return value; 
      }
      set {
         try { ((ibp31an)obj).g(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   /// <summary>
   /// Assigned once in the constructor; the public setter accepts any instance, so assigning
   /// another component's indexer redirects writes to that component's obj, and null makes later
   /// indexing throw NullReferenceException.
   /// </summary>
   SpecialFieldNamesIndexer _SpecialFieldNames;
   public SpecialFieldNamesIndexer SpecialFieldNames {
      get { return _SpecialFieldNames; }
      set { _SpecialFieldNames = value; }
   }

   /// <summary>
   /// Same arrangement as the names indexer field, paired with SpecialFieldValues.
   /// </summary>
   SpecialFieldValuesIndexer _SpecialFieldValues;
   public SpecialFieldValuesIndexer SpecialFieldValues {
      get { return _SpecialFieldValues; }
      set { _SpecialFieldValues = value; }
   }

   ///<summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
   [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
    BrowsableAttribute(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public byte[] SSLAcceptServerCertB {
      // Byte form of the accepted certificate; it shares storage with SSLAcceptServerCert, because
      // both read obj.cs() and both write through the ibp31fj view's f.
      get { 
         byte[] value = obj.cs();
         return value; 
      }
      set {
         try { ((ibp31fj)obj).f(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }
   ///<summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
   [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate."),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public string SSLAcceptServerCert {
      // The string view converts in each direction with ibp31n.a, so a value set here reads back
      // unchanged in the byte form once converted, and the reverse.
      get { return j2cs.ibp31n.a(obj.cs()); }
      set {
         try { ((ibp31fj)obj).f(j2cs.ibp31n.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   /// <summary>
   /// Stores a slice of the array, value[offset] through value[offset + length - 1], by calling
   /// obj.c with the three arguments; any range checking happens inside obj.
   /// </summary>
   public void SetSSLAcceptServerCert(byte[] value, int offset, int length) {
      try { obj.c(value, offset, length); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }

   ///<summary>The SSL certificate (PEM/base64 encoded).</summary>
   [Description("The SSL certificate (PEM/base64 encoded)."),
    BrowsableAttribute(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("SSL")]
   public byte[] SSLCertEncodedB {
      get { 
         // Shares storage with SSLCertEncoded: both read obj.cy() and write through the ibp31fj
         // view's d.
         byte[] value = obj.cy();
         return value; 
      }
      set {
         try { ((ibp31fj)obj).d(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }
   ///<summary>The SSL certificate (PEM/base64 encoded).</summary>
   [Description("The SSL certificate (PEM/base64 encoded)."),
    BrowsableAttribute(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public string SSLCertEncoded {
      get { return j2cs.ibp31n.a(obj.cy()); }
      set {
         try { ((ibp31fj)obj).d(j2cs.ibp31n.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   public void SetSSLCertEncoded(byte[] value, int offset, int length) {
      // Slice counterpart of the SSLCertEncoded setters, routed through the ibp31fj view's a.
      try { ((ibp31fj)obj).a(value, offset, length); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }

   ///<summary>The name of the certificate store for the client certificate.</summary>
   [Description("The name of the certificate store for the client certificate."),
    BrowsableAttribute(false),
    CategoryAttribute("SSL")]
   public byte[] SSLCertStoreB {
      get { 
         // Both forms of the store name read obj.bm() and write obj.bl, the setter the constructor
         // seeds from "MY".
         byte[] value = obj.bm();
         return value; 
      }
      set {
         try { obj.bl(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }
   ///<summary>The name of the certificate store for the client certificate.</summary>
   [Description("The name of the certificate store for the client certificate."),
    BrowsableAttribute(true)]
   public string SSLCertStore {
      get { return j2cs.ibp31n.a(obj.bm()); }
      set {
         try { obj.bl(j2cs.ibp31n.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   public void SetSSLCertStore(byte[] value, int offset, int length) {
      // Stores the slice of value beginning at offset and running for length bytes through obj.b.
      try { obj.b(value, offset, length); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }

   ///<summary>The password for the certificate store (if any).</summary>
   [Description("The password for the certificate store (if any)."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("SSL")]
   public string SSLCertStorePassword {
      get { 
         // Seeded with an empty string through obj.a8 in the constructor.
         string value = j2cs.ibp31d.a(obj.bn());
         return value; 
      }
      set {
         try { obj.a8(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>The type of certificate store for the client certificate.</summary>
   [Description("The type of certificate store for the client certificate."),
    DefaultValueAttribute(0),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public EcheckSSLCertStoreTypes SSLCertStoreType {
      get { 
         // Read back with the same unchecked enum cast; the setter uses the ibp31fj view, seeded
         // with 0.
         EcheckSSLCertStoreTypes value = (EcheckSSLCertStoreTypes) obj.bo();
         return value; 
      }
      set {
         try { ((ibp31fj)obj).u((int) value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>The subject of the certificate used for client authentication.</summary>
   [Description("The subject of the certificate used for client authentication."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("SSL")]
   public string SSLCertSubject {
      get { 
         // Seeded with an empty string through obj.bp in the constructor.
         string value = j2cs.ibp31d.a(obj.bq());
         return value; 
      }
      set {
         try { obj.bp(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>The server certificate for the last established connection.</summary>
   [Description("The server certificate for the last established connection."),
    BrowsableAttribute(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public byte[] SSLServerCertB {
      get { 
         // Read-only byte form; SSLServerCert below exposes the same obj.c5() value converted with
         // ibp31n.a.
         byte[] value = obj.c5();
         return value; 
      }
   }
   ///<summary>The server certificate for the last established connection.</summary>
   [Description("The server certificate for the last established connection."),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
   public string SSLServerCert {
      get { return j2cs.ibp31n.a(obj.c5()); }
   }

   ///<summary>The verification status of the server certificate for the last established connection.</summary>
   [Description("The verification status of the server certificate for the last established connection."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public string SSLServerCertStatus {
      get { 
         // Read-only text from obj, hidden from designer serialisation like the other result
         // values.
         string value = j2cs.ibp31d.a(obj.c1());
         return value; 
      }
   }

   ///<summary>A timeout for the component.</summary>
   [Description("A timeout for the component."),
    DefaultValueAttribute(30),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public int Timeout {
      get { 
         // obj.bs is seeded with 30 in the constructor, which matches this property's
         // DefaultValue.
         int value = obj.bt();
         return value; 
      }
      set {
         try { obj.bs(value); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Purchase amount for an authorization or retry transaction. Not used for reversals.</summary>
   [Description("Purchase amount for an authorization or retry transaction. Not used for reversals."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string TransactionAmount {
      get { 
         // Carried as a string, not a number: obj receives whatever text is set, passed through
         // ibp31d.a.
         string value = j2cs.ibp31d.a(obj.ag());
         return value; 
      }
      set {
         try { obj.j(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   ///<summary>Indicates the status of the last transaction.</summary>
   [Description("Indicates the status of the last transaction."),
    DefaultValueAttribute(false),
    BrowsableAttribute(true),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    CategoryAttribute("ECheck")]
   public bool TransactionApproved {
      get { 
         // Read-only bool from obj; it starts as false according to its DefaultValue, but nothing
         // in this class sets it.
         bool value = obj.s();
         return value; 
      }
   }

   ///<summary>Description of goods purchased.</summary>
   [Description("Description of goods purchased."),
    DefaultValueAttribute(""),
    BrowsableAttribute(true),
    CategoryAttribute("ECheck")]
   public string TransactionDesc {
      get { 
         string value = j2cs.ibp31d.a(obj.z());
         return value; 
      }
      set {
         try { obj.g(j2cs.ibp31d.a(value)); } 
         catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
      }
   }

   public string Config(string configurationString) {
      // Passes the configuration string through ibp31d.a to obj.bc and returns obj's answer
      // converted back, so the same call can both set and query settings depending on the string
      // obj is given.
      try { return j2cs.ibp31d.a(obj.bc(j2cs.ibp31d.a(configurationString))); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void AddSpecialField(string name, string val) {
      // Both the name and the value go through ibp31d.a before obj.d receives them.
      try { obj.d(j2cs.ibp31d.a(name), j2cs.ibp31d.a(val)); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void Authorize() {
      // Takes no arguments, so everything the request needs must already be set through the
      // properties on obj before it is called; failures surface as IBizPayEcheckException.
      try { obj.g(); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void Credit(string transactionId, string creditAmount) {
      // The transaction id and the credit amount are both strings, each passed through ibp31d.a;
      // the remaining data again comes from the properties already stored in obj.
      try { obj.a(j2cs.ibp31d.a(transactionId), j2cs.ibp31d.a(creditAmount)); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void Interrupt() {
      // Forwards to obj.bw with the same exception translation as the other operations.
      try { obj.bw(); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void ResetData() {
      // A single call on obj; which settings it clears is decided there, not in this class.
      try { obj.k(); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }
   public void ResetSpecialFields() {
      // Separate from ResetData; forwards to obj.ac, which governs what the two special field
      // indexers report afterwards.
      try { obj.ac(); } 
      catch (ibp31ez ex) { throw new IBizPayEcheckException(ex); }
   }




}
}
