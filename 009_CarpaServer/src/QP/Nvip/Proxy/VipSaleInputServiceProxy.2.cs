/*
 * Proxy for the VipSaleInputService endpoint path, holding only a constructor.
 */
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy {
public class VipSaleInputServiceProxy : PageServiceProxy {
	public VipSaleInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipSaleInputService.ajax") {
	}
}
}
