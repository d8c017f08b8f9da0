using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Repair.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the WxDzInput service address, with no call methods.
	/// </summary>
	public class WxDzInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public WxDzInputServiceProxy() : base("CarpaServer/CarpaServer.Repair.WxDzInputService.ajax")
		{
		}
	}
}
