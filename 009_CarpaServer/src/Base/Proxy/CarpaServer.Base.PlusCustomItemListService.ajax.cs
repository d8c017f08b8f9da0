/*
 * Points a page service proxy at the PlusCustomItemListService path; it declares no remote methods
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class PlusCustomItemListServiceProxy : PageServiceProxy
	{
		public PlusCustomItemListServiceProxy()  : base("CarpaServer/CarpaServer.Base.PlusCustomItemListService.ajax")
		{
		}

	}
}
