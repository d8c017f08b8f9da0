/*
 * Client-side proxy bound to the AboutUs service address, with no call methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class AboutUsServiceProxy : Carpa.Net.PageServiceProxy
	{
		public AboutUsServiceProxy() : base("CarpaServer/CarpaServer.Common.AboutUsService.ajax")
		{
		}
	}
}
