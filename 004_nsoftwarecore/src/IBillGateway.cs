/*
 * Configures the gateway with Id 5, its index in GatewayRegistry.Gateways. The constructor assigns
 * the inherited GatewaySpec fields; as in every gateway class, only the first of the three Options
 * entries is set.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class IBillGateway : GatewaySpec {
  public  IBillGateway() {
    this.Id = 5; this.Url = ibp31d.a("https://secure.ibill.com/cgi-win/ccard/tpcard.exe");
    // Slot 9 uses "noc" as the one name field; slot 20 names the sale type and slot 22 the
    // transaction number.
    this.RequestFields = new ibp31d[] {
      ibp31d.a("cardexp"), ibp31d.a("NULL"), ibp31d.a("cardnum"), ibp31d.a("NULL"), ibp31d.a("address1"), ibp31d.a("city"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("noc"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("phone"), ibp31d.a("state"), ibp31d.a("zipcode"), ibp31d.a("crefnum"), ibp31d.a("account"), ibp31d.a("password"), ibp31d.a("amount"), ibp31d.a("NULL"), ibp31d.a("saletype"), ibp31d.a("NULL"), ibp31d.a("transnum") };
    // Response entries mix "-1" with numeric strings.
    this.ResponseFields = new ibp31d[] { ibp31d.a("-1"), ibp31d.a("0"), ibp31d.a("1"), ibp31d.a("6"), ibp31d.a("4"), ibp31d.a("5"), ibp31d.a("-1") };
    // One pair, reqtype=authorize, so ExtraParamCount is 1.
    this.ExtraParams = new ibp31d[] { ibp31d.a("reqtype"), ibp31d.a("authorize") }; this.ExtraParamCount = 1;
    // Four transaction codes fill the first slots; the remaining three are "NULL".
    this.TransactionTypes = new ibp31d[]{ ibp31d.a("sale"), ibp31d.a("preauth"), ibp31d.a("ticket"), ibp31d.a("refund"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") }; this.CardTypes = new ibp31d[1];
    this.Options = new ibp31d[] { ibp31d.a("0"), null, null };
  }
}
}
