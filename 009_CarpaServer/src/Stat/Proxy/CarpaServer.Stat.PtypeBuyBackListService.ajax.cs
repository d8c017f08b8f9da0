/*
 * Hands its service path to PageServiceProxy and adds no calls.
 */
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	public class PtypeBuyBackListServiceProxy : PageServiceProxy
	{
		public PtypeBuyBackListServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.PtypeBuyBackListService.ajax")
		{
		}
	}
}
