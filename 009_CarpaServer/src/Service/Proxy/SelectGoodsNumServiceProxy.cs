/*
 * Proxy bound to the SelectGoodsNumService address, with no calls of its own beyond
 * PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.Service.Proxy
{
	using Carpa.Net;


	public class SelectGoodsNumServiceProxy : PageServiceProxy
	{
		public SelectGoodsNumServiceProxy() : base("CarpaServer/CarpaServer.Service.SelectGoodsNumService.ajax")
		{
		}
	}
}
