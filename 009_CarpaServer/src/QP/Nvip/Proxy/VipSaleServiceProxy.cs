/*
 * Declares a proxy for the VipSaleService path with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipSaleServiceProxy:PageServiceProxy
    {
    	public VipSaleServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipSaleService.ajax") {}
    }
}
