/*
 * Client proxy bound to one service path; it adds no calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.WdShop.Proxy
{
	public class PreorderServiceProxy : PageServiceProxy
	{
		public PreorderServiceProxy() : base("CarpaServer/CarpaServer.WdShop.PreorderService.ajax") { }
    
    }
}
