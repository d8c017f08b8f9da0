/*
 * Binds a page service proxy to the ItemTypeSelectorService ajax path and adds no remote calls.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	public class ItemTypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ItemTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.ItemTypeSelectorService.ajax")
		{
		}
	}
}
