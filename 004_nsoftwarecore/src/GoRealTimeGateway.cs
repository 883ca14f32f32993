/*
 * Configures the gateway with Id 4, its index in GatewayRegistry.Gateways. Like the other gateway
 * classes, its constructor only assigns the inherited GatewaySpec fields; it differs in giving
 * names, not numeric strings, for responses and in filling CardTypes.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class GoRealTimeGateway : GatewaySpec {
  public  GoRealTimeGateway() {
    this.Id = 4; this.Url = ibp31d.a("https://secure.gorealtime.com/authorize.exe");
    // Expiry is split over slots 0 and 1, and slot 21 carries "CardType" where other gateways have
    // "NULL".
    this.RequestFields = new ibp31d[] {
      ibp31d.a("CardMonth"), ibp31d.a("CardYear"), ibp31d.a("CardNumber"), ibp31d.a("NULL"), ibp31d.a("BuyerAdd1"), ibp31d.a("BuyerCity"), ibp31d.a("NULL"), ibp31d.a("BuyerEmail"), ibp31d.a("NULL"), ibp31d.a("BuyerName"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("BuyerST"), ibp31d.a("BuyerZip"), ibp31d.a("InvoiceNum"), ibp31d.a("EPP_Id"), ibp31d.a("NULL"), ibp31d.a("Amount"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("CardType"), ibp31d.a("NULL") };
    // Response entries are parameter names; "NULL" marks the unnamed ones.
    this.ResponseFields = new ibp31d[] { ibp31d.a("Result"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("OrderNum"), ibp31d.a("InvoiceNum"), ibp31d.a("NULL") };
    this.ExtraParams = new ibp31d[] { ibp31d.a("STEP"), ibp31d.a("2"), ibp31d.a("TERSE"), ibp31d.a("1") }; this.ExtraParamCount = 2;
    // CardTypes has eight entries, "1" to "4" at positions 1 to 4, instead of the single null
    // element the other classes use.
    this.TransactionTypes = new ibp31d[]{ ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") }; this.CardTypes = new ibp31d[]{ ibp31d.a("NULL"), ibp31d.a("1"), ibp31d.a("2"), ibp31d.a("3"), ibp31d.a("4"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
    this.Options = new ibp31d[] { ibp31d.a("0"), null, null };
  }
}
}
