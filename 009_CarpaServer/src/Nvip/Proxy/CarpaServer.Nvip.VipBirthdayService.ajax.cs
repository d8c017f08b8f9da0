/*
 * Passes its service path to PageServiceProxy and declares nothing else.
 */
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy
{
	public class VipBirthdayServiceProxy : PageServiceProxy
	{
		public VipBirthdayServiceProxy()
			: base("CarpaServer/CarpaServer.Nvip.VipBirthdayService.ajax")
		{
		}
	}
}
