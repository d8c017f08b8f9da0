/*
 * Client proxy bound to the RepairOperationQueryService ajax path, adding nothing but that path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class RepairOperationQueryServiceProxy : PageServiceProxy
	{
		public RepairOperationQueryServiceProxy():
			base("CarpaServer/CarpaServer.QP.Repair.RepairOperationQueryService.ajax")
		{
		}
	}
}
