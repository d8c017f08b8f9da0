/*
 * Binds its service path in the base constructor and declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy
{
	public class StopItemsQueryInputServiceProxy : PageServiceProxy
	{
		public StopItemsQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.StopItemsQueryInputService.ajax")
		{
		}
	}
}
