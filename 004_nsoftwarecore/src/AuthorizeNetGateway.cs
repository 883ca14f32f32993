/*
 * Describes one payment gateway purely as data. The constructor fills the inherited GatewaySpec
 * fields with the endpoint, the parameter names for each request slot, the response entries, fixed
 * extra parameters, transaction type codes and options. Id 1 equals this object's index in
 * GatewayRegistry.Gateways.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class AuthorizeNetGateway : GatewaySpec {
  public  AuthorizeNetGateway() {
    this.Id = 1; this.Url = ibp31d.a("https://secure.authorize.net/gateway/transact.dll");
    // Slots line up across the gateway classes, for example slot 2 holds the card number and slot
    // 18 the amount; "NULL" sits where this gateway names no parameter.
    this.RequestFields = new ibp31d[] {
      ibp31d.a("x_Exp_Date"), ibp31d.a("NULL"), ibp31d.a("x_Card_Num"), ibp31d.a("x_Card_Code"), ibp31d.a("x_Address"), ibp31d.a("x_City"), ibp31d.a("x_Country"), ibp31d.a("x_Email"), ibp31d.a("x_Fax"), ibp31d.a("x_First_Name"), ibp31d.a("x_Cust_ID"), ibp31d.a("x_Last_Name"), ibp31d.a("x_Phone"), ibp31d.a("x_State"), ibp31d.a("x_Zip"), ibp31d.a("x_Invoice_Num"), ibp31d.a("x_Login"), ibp31d.a("x_Password"), ibp31d.a("x_Amount"), ibp31d.a("x_Description"), ibp31d.a("x_Type"), ibp31d.a("NULL"), ibp31d.a("x_Trans_ID") };
    this.ResponseFields = new ibp31d[] { ibp31d.a("0"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("6"), ibp31d.a("7"), ibp31d.a("38") };
    // Entries come as name/value pairs, so 14 entries give ExtraParamCount 7.
    this.ExtraParams = new ibp31d[] { ibp31d.a("x_Version"), ibp31d.a("3.1"), ibp31d.a("x_delim_data"), ibp31d.a("TRUE"), ibp31d.a("x_delim_char"), ibp31d.a("|"), ibp31d.a("x_relay_response"), ibp31d.a("FALSE"), ibp31d.a("x_Email_Customer"), ibp31d.a("FALSE"), ibp31d.a("x_Method"), ibp31d.a("cc"), ibp31d.a("x_Encap_Char"), ibp31d.a("\"") }; this.ExtraParamCount = 7;
    this.TransactionTypes = new ibp31d[]{ ibp31d.a("AUTH_CAPTURE"), ibp31d.a("AUTH_ONLY"), ibp31d.a("PRIOR_AUTH_CAPTURE"), ibp31d.a("CREDIT"), ibp31d.a("VOID"), ibp31d.a("CAPTURE_ONLY"), ibp31d.a("NULL") }; this.CardTypes = new ibp31d[1];
    this.Options = new ibp31d[] { ibp31d.a("1"), null, null };
  }
}
}
