/*
 * Points a page service proxy at the BaseFilterPtypeItemService path; it adds no remote methods.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
	public class BaseFilterPtypeItemServiceProxy : PageServiceProxy
	{
		public BaseFilterPtypeItemServiceProxy()  : base("CarpaServer/CarpaServer.Common.BaseFilterPtypeItemService.ajax")
		{
		}

	}
}
