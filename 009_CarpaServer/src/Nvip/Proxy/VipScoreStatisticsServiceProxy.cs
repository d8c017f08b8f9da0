/*
 * Binds the base proxy to the Nvip VipScoreStatisticsService path; no operations are declared
 * here.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy {
	[IgnoreServiceProxy]
  public class VipScoreStatisticsServiceProxy : PageServiceProxy {
    public VipScoreStatisticsServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipScoreStatisticsService.ajax") { }
  }
}
