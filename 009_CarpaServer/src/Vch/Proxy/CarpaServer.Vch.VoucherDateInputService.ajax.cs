/*
 * Declares no calls and only passes its service path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
	public class VoucherDateInputServiceProxy : PageServiceProxy
	{
		public VoucherDateInputServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.VoucherDateInputService.ajax")
		{
		}
	}
}
