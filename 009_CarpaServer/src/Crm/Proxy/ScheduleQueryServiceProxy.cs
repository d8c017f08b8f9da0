/*
 * Client proxy bound to the ScheduleQueryService ajax path, with no calls beyond PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Crm.Proxy
{
	public class ScheduleQueryServiceProxy : PageServiceProxy
	{
		public ScheduleQueryServiceProxy():
			base("CarpaServer/CarpaServer.Crm.ScheduleQueryService.ajax")
		{
		}
	}
}
