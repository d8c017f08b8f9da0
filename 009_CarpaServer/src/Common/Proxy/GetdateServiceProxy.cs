/*
 * Binds a page service proxy to the GetdateService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
	public class GetdateServiceProxy : Carpa.Net.PageServiceProxy
	{
		public GetdateServiceProxy() : base("CarpaServer/CarpaServer.Common.GetdateService.ajax")
		{
		}
	}
}
