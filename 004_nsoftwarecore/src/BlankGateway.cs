/*
 * Fills the same fields as the gateway classes, but with placeholders: Id 0, "(null)" for the URL
 * and for every request and response entry, and empty or all-null arrays elsewhere. It derives
 * from ibp31ev, not GatewaySpec, and GatewayRegistry.Gateways holds null at index 0 rather than
 * this object.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class BlankGateway : ibp31ev {
  public  BlankGateway() {
    this.Id = 0; this.Url = ibp31d.a("(null)");
    this.RequestFields = new ibp31d[] {
      ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)") };
    this.ResponseFields = new ibp31d[] {
      ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)"), ibp31d.a("(null)") }; this.ExtraParams = new ibp31d[]{ }; this.ExtraParamCount = 0;
    // new ibp31d[1] is one null element, not an empty array.
    this.TransactionTypes = new ibp31d[1]; this.CardTypes = new ibp31d[1];
    this.Options = new ibp31d[3];
  }
}
}
