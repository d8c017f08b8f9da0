/*
 * Binds a page service proxy to the RsTestService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.ReportSelectorBase.Proxy
{
	public class RsTestServiceProxy : Carpa.Net.PageServiceProxy
	{
		public RsTestServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.RsTestService.ajax")
		{
		}
	}
}
