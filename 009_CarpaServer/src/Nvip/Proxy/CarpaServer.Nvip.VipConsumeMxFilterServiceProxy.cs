/*
 * Proxy bound to a fixed service path that adds no operations beyond its base class.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy{
	public class VipConsumeMxFilterServiceProxy:PageServiceProxy{
		public VipConsumeMxFilterServiceProxy():base("CarpaServer/CarpaServer.Nvip.VipConsumeMxFilterService.ajax"){}
	}
}
