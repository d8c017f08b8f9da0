/*
 * Client proxy bound to one service path; it adds no calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Advantage.Proxy
{
	public class FlHlCxMxServiceProxy : PageServiceProxy
	{
		public FlHlCxMxServiceProxy() : base("CarpaServer/CarpaServer.Advantage.FlHlCxMxService.ajax") { }
    
    }
}
