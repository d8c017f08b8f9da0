/*
 * Binds PageServiceProxy to one fixed .ajax service address through its constructor and adds no
 * methods of its own.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy {
	public class DepYsCxDwListServiceProxy : PageServiceProxy {
		public DepYsCxDwListServiceProxy() : base("CarpaServer/CarpaServer.Account.DepYsCxDwListService.ajax") { }
	}
}
