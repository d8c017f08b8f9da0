/*
 * Declares a proxy for the RepairSaleCostFxInputService path with no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class RepairSaleCostFxInputServiceProxy:PageServiceProxy
    {
    	public RepairSaleCostFxInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.RepairSaleCostFxInputService.ajax") {}
    }
}
