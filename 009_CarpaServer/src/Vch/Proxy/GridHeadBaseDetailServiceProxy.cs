/*
 * Binds a page service proxy to its service path with no extra operations.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class GridHeadBaseDetailServiceProxy : PageServiceProxy
	{
		public GridHeadBaseDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.GridHeadBaseDetailService.ajax")
		{
		}
	}
}
