/*
 * Declares a proxy for the PosStockInventoryToBillResultService path, adding nothing to
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Pose.Proxy
{
    public class PosStockInventoryToBillResultServiceProxy:PageServiceProxy
    {
    	public PosStockInventoryToBillResultServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryToBillResultService.ajax") {}
    }
}
