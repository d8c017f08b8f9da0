/*
 * Proxy fixed to one service path; it declares no calls of its own beyond the base.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Nvip.Proxy{
	public class VipSpXxSetInputServiceProxy:PageServiceProxy{
		public VipSpXxSetInputServiceProxy():base("CarpaServer/CarpaServer.Nvip.VipSpXxSetInputService.ajax"){}
	}
}
