/*
 * Fixes PageServiceProxy to its service path and declares no calls.
 */
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
	public class PosSaleCashMainServiceProxy : PageServiceProxy
	{
		public PosSaleCashMainServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Pose.PosSaleCashMainService.ajax")
		{
		}
	}
}
