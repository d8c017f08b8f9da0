/*
 * Client proxy bound to one service path; it declares no calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Belvovel.Proxy
{
	public class UpLoadSTypeInputServiceProxy : PageServiceProxy
	{
		public UpLoadSTypeInputServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.UpLoadSTypeInputService.ajax") { }
    
    }
}
