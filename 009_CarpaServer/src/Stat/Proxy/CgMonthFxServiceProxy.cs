using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy
{
	/// <summary>
	/// Client-side proxy bound to the CgMonthFx service address, with no call methods.
	/// </summary>
	public class CgMonthFxServiceProxy : Carpa.Net.PageServiceProxy
	{
		public CgMonthFxServiceProxy() : base("CarpaServer/CarpaServer.Stat.CgMonthFxService.ajax")
		{
		}
	}
}
