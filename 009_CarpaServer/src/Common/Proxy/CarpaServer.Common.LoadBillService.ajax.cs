/*
 * Only passes its service path to the base proxy constructor.
 */
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class LoadBillServiceProxy : PageServiceProxy
	{
		public LoadBillServiceProxy()
			: base("CarpaServer/CarpaServer.Common.LoadBillService.ajax")
		{
		}
	}
}
