/*
 * Points a page proxy at the VipTypeService ajax endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
	public class VipTypeServiceProxy : PageServiceProxy
	{
		public VipTypeServiceProxy() : base("CarpaServer/CarpaServer.Vip.VipTypeService.ajax"){}
	}
}
