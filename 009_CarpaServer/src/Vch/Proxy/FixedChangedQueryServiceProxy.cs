/*
 * Binds PageServiceProxy to one fixed .ajax service address through its constructor and adds no
 * methods of its own.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy {
	public class FixedChangedQueryServiceProxy : PageServiceProxy {
		public FixedChangedQueryServiceProxy() : base("CarpaServer/CarpaServer.Vch.FixedChangedQueryService.ajax") { }
	}
}
