/*
 * Binds a page service proxy to the SysGonggaoService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
	public class SysGonggaoServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SysGonggaoServiceProxy() : base("CarpaServer/CarpaServer.SysGonggaoService.ajax")
		{
		}
	}
}
