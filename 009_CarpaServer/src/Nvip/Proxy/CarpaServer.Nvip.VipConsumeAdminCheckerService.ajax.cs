/*
 * Creates a base page proxy for its service path without adding any calls.
 */
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
	public class VipConsumeAdminCheckerServiceProxy : PageServiceProxy
	{
		public VipConsumeAdminCheckerServiceProxy()
			: base("CarpaServer/CarpaServer.Nvip.VipConsumeAdminCheckerService.ajax")
		{
		}
	}
}
