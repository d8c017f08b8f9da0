/*
 * Binds the base proxy to the Nvip VipStoredMoneyStatisticsInputService path; no operations are
 * declared here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	[IgnoreServiceProxy]
  public class VipStoredMoneyStatisticsInputServiceProxy : PageServiceProxy {
    public VipStoredMoneyStatisticsInputServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipStoredMoneyStatisticsInputService.ajax") { }
  }
}
