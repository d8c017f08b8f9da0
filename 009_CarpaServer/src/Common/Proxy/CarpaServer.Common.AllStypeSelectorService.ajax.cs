/*
 * Points a page service proxy at the AllStypeSelectorService path; it declares no methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class AllStypeSelectorServiceProxy : PageServiceProxy
	{
		public AllStypeSelectorServiceProxy()  : base("CarpaServer/CarpaServer.Common.AllStypeSelectorService.ajax")
		{
		}

	}
}
