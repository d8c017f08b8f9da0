/*
 * Binds the base proxy to the Nvip VipConsumptionStatisticsInputService path; no operations are
 * declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	[IgnoreServiceProxy]
  public class VipConsumptionStatisticsInputServiceProxy : PageServiceProxy {
    public VipConsumptionStatisticsInputServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumptionStatisticsInputService.ajax") { }
  }
}
