/*
 * Six internal subclasses of ibp31dk each configure one HTTPS payment endpoint, entirely inside
 * their constructors, by assigning the inherited fields a through i. None defines a method, so any
 * use of these values happens in the base class. The arrays are positional and keep a fixed length
 * in every class here: c has 23 entries, d and g have 7, i has 3 and h has 1. An entry at a given
 * index carries the same kind of name in each class; for example, index 2 of c always names a
 * card-number field. Where a class has no name for a slot, it puts the text NULL or an empty
 * string there instead of dropping the entry, so later indexes stay aligned.
 */
using System.Web;
using System.Timers;

using nsoftware.core.j2cs;

namespace nsoftware.core {
internal class ViaKlixGateway : ibp31dk {     
  #region Constructor 
  public ViaKlixGateway() {
    // Each class in this file assigns a distinct value here, 12 through 17 in declaration order.
    this.a = 12;
    this.b = ibp31d.a("https://www.viaklix.com/process.asp");
    // Entries line up by index with the other classes' c arrays, so inserting or removing one
    // would shift every later slot out of step with them. Index 3, which holds a card-code name in
    // four other classes, is empty here.
    this.c = new ibp31d[] {ibp31d.a("ssl_exp_date"), ibp31d.a("NULL"), ibp31d.a("ssl_card_number"), ibp31d.a(""), ibp31d.a("ssl_address1"), ibp31d.a("ssl_city"), ibp31d.a("ssl_country"), ibp31d.a("ssl_email"), ibp31d.a("NULL"), ibp31d.a("ssl_first_name"), ibp31d.a("NULL"), ibp31d.a("ssl_last_name"), ibp31d.a("ssl_phone"), ibp31d.a("ssl_state"), ibp31d.a("ssl_zip"), ibp31d.a("ssl_invoice_number"), ibp31d.a("ssl_merchant_id"), ibp31d.a("ssl_pin"), ibp31d.a("ssl_amount"), ibp31d.a("ssl_description"), ibp31d.a("ssl_transaction_type"), ibp31d.a("NULL"), ibp31d.a("NULL")};
    // Empty strings sit at index 4 and 6, where another class puts UMrefNum and UMcvv2Result.
    this.d = new ibp31d[] {ibp31d.a("ssl_result"), ibp31d.a("ssl_result_message"), ibp31d.a("ssl_approval_code"), ibp31d.a("ssl_avs_response"), 
ibp31d.a(""), ibp31d.a("ssl_invoice_number"), ibp31d.a("")};
    // Holds two name/value pairs as consecutive elements: ssl_show_form with FALSE and
    // ssl_result_format with ASCII.
    this.e = new ibp31d[] {ibp31d.a("ssl_show_form"), ibp31d.a("FALSE"), ibp31d.a("ssl_result_format"), ibp31d.a("ASCII")};
    // In every class here, f equals half the length of e: 2 for these 4 entries, 0 for an empty e
    // and 7 for 14 entries.
    this.f = 2;
    // Only slots 0, 3 and 5 are named. In the last three classes those same slots hold
    // AUTH_CAPTURE, CREDIT and CAPTURE_ONLY.
    this.g = new ibp31d[] {ibp31d.a("SALE"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("CREDIT"), ibp31d.a("NULL"), ibp31d.a("FORCE"), ibp31d.a("NULL")};
    // A one-element array whose element is left null; every class here creates it the same way.
    this.h = new ibp31d[1];
    // Only the first of three slots is filled. The other two are real null references, unlike the
    // NULL text used in the other arrays.
    this.i = new ibp31d[] {ibp31d.a("0"), null, null};//match strings
  }
  #endregion
}

internal class UsaEPayGateway : ibp31dk {     
  #region Constructor 
  public UsaEPayGateway() {
    this.a = 13;
    this.b = ibp31d.a("https://www.usaepay.com/gate.php");
    this.c = new ibp31d[] {ibp31d.a("UMexpir"), ibp31d.a("NULL"), ibp31d.a("UMcard"), ibp31d.a(""), ibp31d.a("UMstreet"), ibp31d.a("UMbillcity"), ibp31d.a("UMbillcountry"), ibp31d.a("UMcustemail"), ibp31d.a("UMfax"), ibp31d.a("UMname"), ibp31d.a("UMcustid"), ibp31d.a("NULL"), ibp31d.a("UMbillphone"), ibp31d.a("UMbillstate"), ibp31d.a("UMzip"), ibp31d.a("UMinvoice"), ibp31d.a("UMkey"), ibp31d.a("NULL"), ibp31d.a("UMamount"), ibp31d.a("UMdescription"), ibp31d.a("UMcommand"), ibp31d.a("NULL"), ibp31d.a("UMrefNum")};
    this.d = new ibp31d[] {ibp31d.a("UMstatus"), ibp31d.a("UMerror"), ibp31d.a("UMauthCode"), ibp31d.a("UMavsResult"), 
ibp31d.a("UMrefNum"), ibp31d.a("NULL"), ibp31d.a("UMcvv2Result")};
    // The array is empty, so the next line sets f to 0 and no extra name/value pairs are given for
    // this class.
    this.e = new ibp31d[] {};
    this.f = 0;
    // Six of the seven slots are named, and only the last is NULL.
    this.g = new ibp31d[] {ibp31d.a("sale"), ibp31d.a("authonly"), ibp31d.a("capture"), ibp31d.a("credit"), ibp31d.a("void"), ibp31d.a("postauth"), ibp31d.a("NULL")};
    this.h = new ibp31d[1];
    this.i = new ibp31d[] {ibp31d.a("Approved"), null, null};//match strings
  }
  #endregion
}

internal class PlugNPayGateway : ibp31dk {     
  #region Constructor 
  public PlugNPayGateway() {
    this.a = 14;
    this.b = ibp31d.a("https://pay1.plugnpay.com/payment/pnpremote.cgi");
    // Index 6, which holds a country field name in most other classes, is card-prov here, and
    // indexes 10 through 12 are all NULL.
    this.c = new ibp31d[] {ibp31d.a("card-exp"), ibp31d.a("NULL"), ibp31d.a("card-number"), ibp31d.a("card-cvv"), ibp31d.a("card-address1"), ibp31d.a("card-city"), ibp31d.a("card-prov"), ibp31d.a("email"), ibp31d.a("NULL"), ibp31d.a("card-name"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("card-state"), ibp31d.a("card-zip"), ibp31d.a("order-id"), ibp31d.a("publisher-name"), ibp31d.a("publisher-password"), ibp31d.a("card-amount"), ibp31d.a("NULL"), ibp31d.a("authtype"), ibp31d.a("NULL"), ibp31d.a("orderID")};
    // The names at index 4 and 5, orderID and order-id, also appear in c at indexes 22 and 15.
    this.d = new ibp31d[] {ibp31d.a("FinalStatus"), ibp31d.a("auth-msg"), ibp31d.a("auth-code"), 
ibp31d.a("avs-code"), ibp31d.a("orderID"), ibp31d.a("order-id"), ibp31d.a("cvvresp")};
    this.e = new ibp31d[] {};
    this.f = 0;
    // Only the first two slots are named; the remaining five are NULL.
    this.g = new ibp31d[] {ibp31d.a("authpostauth"), ibp31d.a("authonly"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL")};
    this.h = new ibp31d[1];
    // This is the only class here that fills two of the three slots, with success and pending; the
    // third stays null.
    this.i = new ibp31d[] {ibp31d.a("success"), ibp31d.a("pending"), null};//match strings
  }
  #endregion
}

/// <summary>
/// This class and the two after it assign identical c, d, e, f, g, h and i values and differ only
/// in a and the endpoint string b. A change meant for all three must be repeated in each.
/// </summary>
internal class PlanetPaymentGateway : ibp31dk {     
  #region Constructor 
  public PlanetPaymentGateway() {
    this.a = 15;
    this.b = ibp31d.a("https://secure.planetpayment.com/gateway/transact.dll");
    this.c = new ibp31d[] {ibp31d.a("x_Exp_Date"), ibp31d.a("NULL"), ibp31d.a("x_Card_Num"), ibp31d.a("x_Card_Code"), ibp31d.a("x_Address"), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), ibp31d.a("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"), ibp31d.a("x_Phone"), ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), ibp31d.a("x_Amount"), ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("NULL"), ibp31d.a("x_Trans_ID")};
    // Unlike the name lists in the other classes, these seven entries are numeric strings. The
    // same seven values appear in the next two classes.
    this.d = new ibp31d[] {ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("38")};
    // Holds seven name/value pairs, matching f = 7 below. The last value is a single double-quote
    // character, written with the escape \".
    this.e = new ibp31d[] {ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a("x_delim_data"), ibp31d.a("TRUE"), ibp31d.a("x_delim_char"), ibp31d.a("|"), ibp31d.a("x_relay_response"), ibp31d.a("FALSE"), 
ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), ibp31d.a("x_Method"), ibp31d.a("cc"), ibp31d.a("x_Encap_Char"), ibp31d.a("\"")};
    this.f = 7;
    // Every slot except the last is named.
    this.g = new ibp31d[] {ibp31d.a("AUTH_CAPTURE"), ibp31d.a("AUTH_ONLY"), ibp31d.a("PRIOR_AUTH_CAPTURE"), ibp31d.a("CREDIT"), ibp31d.a("VOID"), ibp31d.a("CAPTURE_ONLY"), ibp31d.a("NULL")};
    this.h = new ibp31d[1];
    // Only the first slot is set, to the string 1.
    this.i = new ibp31d[] {ibp31d.a("1"), null, null};//match strings
  }
  #endregion
}

internal class MerchantCommerceGateway : ibp31dk {     
  #region Constructor 
  public MerchantCommerceGateway() {
    // Apart from this value and b, every assignment matches the preceding class.
    this.a = 16;
    this.b = ibp31d.a("https://secure.merchantcommerce.net/gateway/transact.dll");
    this.c = new ibp31d[] {ibp31d.a("x_Exp_Date"), ibp31d.a("NULL"), ibp31d.a("x_Card_Num"), ibp31d.a("x_Card_Code"), ibp31d.a("x_Address"), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), ibp31d.a("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"), ibp31d.a("x_Phone"), ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), ibp31d.a("x_Amount"), 
ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("NULL"), ibp31d.a("x_Trans_ID")};
    this.d = new ibp31d[] {ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("38")};
    this.e = new ibp31d[] {ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a("x_delim_data"), ibp31d.a("TRUE"), ibp31d.a("x_delim_char"), ibp31d.a("|"), ibp31d.a("x_relay_response"), ibp31d.a("FALSE"), ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), ibp31d.a("x_Method"), ibp31d.a("cc"), ibp31d.a("x_Encap_Char"), 
ibp31d.a("\"")};
    this.f = 7;
    this.g = new ibp31d[] {ibp31d.a("AUTH_CAPTURE"), ibp31d.a("AUTH_ONLY"), ibp31d.a("PRIOR_AUTH_CAPTURE"), ibp31d.a("CREDIT"), ibp31d.a("VOID"), ibp31d.a("CAPTURE_ONLY"), ibp31d.a("NULL")};
    this.h = new ibp31d[1];
    this.i = new ibp31d[] {ibp31d.a("1"), null, null};//match strings
  }
  #endregion
}

internal class RTWareGateway : ibp31dk {     
  #region Constructor 
  public RTWareGateway() {
    // This is the last value in the 12-to-17 sequence. Apart from it and b, every assignment
    // matches the two preceding classes.
    this.a = 17;
    this.b = ibp31d.a("https://secure.rtware.net/gateway/transact.dll");
    this.c = new ibp31d[] {ibp31d.a("x_Exp_Date"), ibp31d.a("NULL"), ibp31d.a("x_Card_Num"), ibp31d.a("x_Card_Code"), ibp31d.a("x_Address"), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), ibp31d.a("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"), ibp31d.a("x_Phone"), ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), ibp31d.a("x_Amount"), 
ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("NULL"), ibp31d.a("x_Trans_ID")};
    this.d = new ibp31d[] {ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("38")};
    this.e = new ibp31d[] {ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a("x_delim_data"), ibp31d.a("TRUE"), ibp31d.a("x_delim_char"), ibp31d.a("|"), ibp31d.a("x_relay_response"), ibp31d.a("FALSE"), ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), ibp31d.a("x_Method"), ibp31d.a("cc"), ibp31d.a("x_Encap_Char"), 
ibp31d.a("\"")};
    this.f = 7;
    this.g = new ibp31d[] {ibp31d.a("AUTH_CAPTURE"), ibp31d.a("AUTH_ONLY"), ibp31d.a("PRIOR_AUTH_CAPTURE"), ibp31d.a("CREDIT"), ibp31d.a("VOID"), ibp31d.a("CAPTURE_ONLY"), ibp31d.a("NULL")};
    this.h = new ibp31d[1];
    this.i = new ibp31d[] {ibp31d.a("1"), null, null};//match strings
  }
  #endregion
}
}
