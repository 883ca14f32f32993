/*
 * Collects one instance of each gateway class into a static array, built when the type is first
 * initialized. The index matches each object's Id for the five named classes shown, so an Id can
 * select its spec by position.
 */
namespace nsoftware.core {
using System.Windows.Forms;
using nsoftware.core.j2cs;

internal class GatewayRegistry {
  /// <summary>
  /// Index 0 is null, so an Id of 0 yields no spec. The field is not readonly, and the same objects
  /// are shared by every user of the array.
  /// </summary>
  public static GatewaySpec[] Gateways = new GatewaySpec[] { null, new AuthorizeNetGateway(), new DpiLinkGateway(), new EProcessingNetworkGateway(), new GoRealTimeGateway(), new IBillGateway(), new ibp31f0(), new ibp31es(), new ibp31dm(), new ibp31ep(), new ibp31ah(), new ibp31dr(), new ibp31de(), new ibp31af(), new ibp31a1(), new ibp31m(), new ibp31bw(), new ibp31ay(), new ibp31fw(), new ibp31c5(), new ibp31cn(), new ibp31c2(), new ibp31fu(), new ibp31f(), new ibp31cu(), new ibp31bj(), new ibp31fy(), new ibp31aj(), new ibp31fn(), new ibp31f5(), new ibp31bq(), new ibp31fo(), new ibp31dn(), new ibp31b4(), new ibp31c1(), new ibp31be(), new ibp31b6(), new ibp31ad(), new ibp31bm(), new ibp31ct(), new ibp31cj(), new ibp31ft(), new ibp31g(), new ibp31at(), new ibp31d4(), new ibp31ba(), new ibp31c8(), new ibp31b0(), new ibp31bf(), new ibp31cq(), new ibp31ei(), new ibp31z(), new ibp31fr(), new ibp31t(), new ibp31aw(), new ibp31a5() };
}
}
