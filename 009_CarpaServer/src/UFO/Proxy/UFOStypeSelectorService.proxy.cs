/*
 * Client proxy bound to one service path; it declares no calls of its own.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.UFO.Proxy
{
	public class UFOStypeSelectorServiceProxy : PageServiceProxy
	{
		public UFOStypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.UFO.UFOStypeSelectorService.ajax") { }
    
    }
}
