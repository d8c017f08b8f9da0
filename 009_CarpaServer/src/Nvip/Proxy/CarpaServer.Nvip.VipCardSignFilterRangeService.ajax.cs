/*
 * A VipCardSignFilterRange proxy that declares no calls; it only hands its service path to
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy {
	public class VipCardSignFilterRangeServiceProxy : PageServiceProxy {
		public VipCardSignFilterRangeServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCardSignFilterRangeService.ajax") { }
	}
}
