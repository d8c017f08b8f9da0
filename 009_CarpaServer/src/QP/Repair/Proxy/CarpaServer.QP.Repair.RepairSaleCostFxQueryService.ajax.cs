/*
 * Points a page service proxy at the RepairSaleCostFxQueryService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class RepairSaleCostFxQueryServiceProxy : PageServiceProxy
	{
		public RepairSaleCostFxQueryServiceProxy()  : base("CarpaServer/CarpaServer.QP.Repair.RepairSaleCostFxQueryService.ajax")
		{
		}

	}
}
