/*
 * Holds one gateway's settings as public fields that each subclass constructor assigns; it has no
 * behavior.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class GatewaySpec {
  public int Id; public ibp31d Url; public ibp31d[] RequestFields; public ibp31d[] ResponseFields; public ibp31d[] ExtraParams; public int ExtraParamCount; public ibp31d[] TransactionTypes; public ibp31d[] CardTypes; public ibp31d[] Options;
}
}
