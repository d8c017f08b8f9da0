/*
 * Binds a page service proxy to the SelectCustomItemService ajax path and adds no calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Selector.Proxy
{
	public class SelectCustomItemServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SelectCustomItemServiceProxy() : base("CarpaServer/CarpaServer.Selector.SelectCustomItemService.ajax")
		{
		}
	}
}
