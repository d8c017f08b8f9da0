/*
 * Client proxy bound to the RepairItemsAnsiLineService ajax path, with no calls beyond
 * PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class RepairItemsAnsiLineServiceProxy : PageServiceProxy
	{
		public RepairItemsAnsiLineServiceProxy():
			base("CarpaServer/CarpaServer.QP.Repair.RepairItemsAnsiLineService.ajax")
		{
		}
	}
}
