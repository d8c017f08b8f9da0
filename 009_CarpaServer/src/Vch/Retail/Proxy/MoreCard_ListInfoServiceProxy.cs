/*
 * Points a page proxy at the MoreCard_ListInfoService ajax endpoint and declares no calls of its
 * own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Retail.Proxy
{
	public class MoreCard_ListInfoServiceProxy : PageServiceProxy
	{
		public MoreCard_ListInfoServiceProxy() : base("CarpaServer/CarpaServer.vch.Retail.MoreCard_ListInfoService.ajax"){}
	}
}
