/*
 * Configures the gateway with Id 2, which is also its index in GatewayRegistry.Gateways. Its
 * constructor sets the endpoint, the request parameter names, the response entries, fixed extra
 * pairs, transaction codes and options on the inherited GatewaySpec fields.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class DpiLinkGateway : GatewaySpec {
  public  DpiLinkGateway() {
    this.Id = 2; this.Url = ibp31d.a("https://www.dpisecure.com/dpilink/authPD.asp");
    // cardHolderName fills slot 9 alone, while slot 11, the last name in AuthorizeNetGateway, is
    // "NULL".
    this.RequestFields = new ibp31d[] {
      ibp31d.a("expirationDate"), ibp31d.a("NULL"), ibp31d.a("cardAccountNum"), ibp31d.a("CVV2"), ibp31d.a("cardHolderAddress"), ibp31d.a("cardHolderCity"), ibp31d.a("NULL"), ibp31d.a("cardHolderEmail"), ibp31d.a("NULL"), ibp31d.a("cardHolderName"), ibp31d.a("customerNum"), ibp31d.a("NULL"), ibp31d.a("cardHolderPhone"), ibp31d.a("cardHolderState"), ibp31d.a("cardHolderZip"), ibp31d.a("orderNum"), ibp31d.a("DPIAccountNum"), ibp31d.a("password"), ibp31d.a("transactionAmount"), ibp31d.a("NULL"), ibp31d.a("transactioncode"), ibp31d.a("NULL"), ibp31d.a("NULL") };
    this.ResponseFields = new ibp31d[] { ibp31d.a("10"), ibp31d.a("-1"), ibp31d.a("14"), ibp31d.a("21"), ibp31d.a("13"), ibp31d.a("12"), ibp31d.a("23") };
    // Two pairs, eCommerce=Y and testTransaction=N, hence ExtraParamCount 2.
    this.ExtraParams = new ibp31d[] { ibp31d.a("eCommerce"), ibp31d.a("Y"), ibp31d.a("testTransaction"), ibp31d.a("N") }; this.ExtraParamCount = 2;
    // Only the first two of the seven transaction slots carry codes; the rest hold "NULL".
    this.TransactionTypes = new ibp31d[]{ ibp31d.a("32"), ibp31d.a("30"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") }; this.CardTypes = new ibp31d[1];
    this.Options = new ibp31d[] { ibp31d.a("00"), null, null };
  }
}
}
