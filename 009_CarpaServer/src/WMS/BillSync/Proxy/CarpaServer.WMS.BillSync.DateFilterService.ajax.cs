/*
 * Binds PageServiceProxy to its service path, adding no methods of its own.
 */
using Carpa.Net;

namespace CarpaServer.WMS.BillSync.Proxy
{
	public class DateFilterServiceProxy : PageServiceProxy
	{
		public DateFilterServiceProxy()
			: base("CarpaServer/CarpaServer.WMS.BillSync.DateFilterService.ajax")
		{
		}
	}
}
