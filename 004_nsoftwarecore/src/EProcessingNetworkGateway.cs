/*
 * Configures the gateway stored at index 3 of GatewayRegistry.Gateways (Id 3). The constructor
 * assigns the inherited GatewaySpec fields directly, with no logic beyond building the arrays.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class EProcessingNetworkGateway : GatewaySpec {
  public  EProcessingNetworkGateway() {
    this.Id = 3; this.Url = ibp31d.a("https://www.eProcessingNetwork.Com/cgi-bin/tdbe/transact.pl");
    // Expiry is split: slot 0 takes the month and slot 1 the year, where single-field gateways put
    // "NULL" in slot 1.
    this.RequestFields = new ibp31d[] {
      ibp31d.a("ExpMonth"), ibp31d.a("ExpYear"), ibp31d.a("CardNo"), ibp31d.a("CVV2Data"), ibp31d.a("Address"), ibp31d.a("City"), ibp31d.a("Country"), ibp31d.a("EMailAddr"), ibp31d.a("NULL"), ibp31d.a("FirstName"), ibp31d.a("NULL"), ibp31d.a("LastName"), ibp31d.a("Phone"), ibp31d.a("State"), ibp31d.a("Zip"), ibp31d.a("NULL"), ibp31d.a("ePNAccount"), ibp31d.a("NULL"), ibp31d.a("Total"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") };
    // All seven response entries are "-1".
    this.ResponseFields = new ibp31d[] { ibp31d.a("-1"), ibp31d.a("-1"), ibp31d.a("-1"), ibp31d.a("-1"), ibp31d.a("-1"), ibp31d.a("-1"), ibp31d.a("-1") };
    // One pair, HTML=No, so ExtraParamCount is 1.
    this.ExtraParams = new ibp31d[] { ibp31d.a("HTML"), ibp31d.a("No") }; this.ExtraParamCount = 1;
    // No transaction code is named; all seven slots hold "NULL".
    this.TransactionTypes = new ibp31d[]{ ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL"), ibp31d.a("NULL") }; this.CardTypes = new ibp31d[1];
    this.Options = new ibp31d[] { ibp31d.a("0"), null, null };
  }
}
}
